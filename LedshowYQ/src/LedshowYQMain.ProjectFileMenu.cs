/*
 * Handles the main form's project-file menu: importing and exporting a whole project or only the
 * screen parameters, saving, Save As, emptying a screen's programs and opening a saved project.
 * The import, export and Save As handlers only check the user's choice and then pass an object
 * array to bgWorker, and only when it is not already busy. Slot 0 of that array names the
 * LedCommThreadType, and the later slots carry paths and options for the worker. The screen.xml in
 * a chosen folder, or the chosen XML file, is loaded through GroupHelper, and its flag decides
 * which command accepts it: 1 for project import, 3 for screen parameters, 2 for opening. Clearing
 * and opening keep three things in step: the GobalData model nodes, the tree view nodes and the
 * programs registered with LedScreen. programSaved is set true by a successful save and false by a
 * failed save or a clear, and Open reads it to decide whether to offer saving.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.IO;
using log4net;
using Aspose.Words;
using Alrerel.DynamicallyPre;

using System.Web.Services.Description;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using Alrerel.Xml;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form,IMessageFilter
    {
        #region 菜单事件读取文件保存设置参数

        #region 导入导出配置参数

        /// <summary>
        /// Imports a project folder on the background worker. If the tree holds any nodes, the user
        /// may save first: Yes saves, No goes on without saving, and Cancel aborts the import. The
        /// folder is then checked and the choice of overwriting or creating new is gathered before
        /// the worker starts.
        /// </summary>
        private void OnImportToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if(LeftView.treePanelView.programTreeView.Nodes.Count>0)
                {
                    string promptCaption = GobalData.allcatalog.GetString("Prompt");
                    string promptInfo = GobalData.allcatalog.GetString("Save project file!");
                    DialogResult result = System.Windows.Forms.MessageBox.Show(promptInfo, promptCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes)
                    {
                        OnSaveConfigSettingsXmlDoc();
                    }
                    else if(result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();//打开文件夹对话框
                folderBrowserDialog.ShowNewFolderButton = false;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Four slots: operation kind, chosen source folder, current project folder,
                    // and the overwrite-or-new choice filled in below.
                    object[] paramObj = new object[4];
                    paramObj[0] = LedCommThreadType.ImportProject;
                    paramObj[1] = folderBrowserDialog.SelectedPath;
                    // ProjectPath and projectPath are joined to give the current project folder.
                    // After a project has been opened through Open, projectPath is empty, so this
                    // is just ProjectPath.
                    paramObj[2] = GobalData.ProjectPath+GobalData.projectPath;
                    string xmlFile1 = folderBrowserDialog.SelectedPath + @"\" + @"screen.xml";
                    // A folder without screen.xml is rejected before anything is parsed, so
                    // GroupHelper.Load is only called on a file that exists.
                    if (!File.Exists(xmlFile1))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Not compatible with this project file!"));
                        return;
                    }
                    RootGroup rg = GroupHelper.Load(xmlFile1);
                    // Flag 1 marks a full project export. Parameter folders (flag 3) and files
                    // meant for Open (flag 2) are refused with the same message.
                    if(rg.flag != 1)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Not compatible with this project file!"));
                        return;
                    }
                    // The scan checks the project already loaded in GobalData.ScreenNodes, not the
                    // folder being imported. It becomes true when any screen in any group has a
                    // non-empty seq_id or barcode, and groups with no children are skipped.
                    bool isExistSerialOrCode = false;
                    for (int n = 0; n < GobalData.ScreenNodes[0].Children.Count(); n++)
                    {
                        GroupNode groupItem = (GroupNode)GobalData.ScreenNodes[0].Children[n];
                        TreeNode newTreeNode1 = new TreeNode(groupItem.Name);
                        if (groupItem.Children.Count <= 0)
                            continue;
                        foreach (object item in groupItem.Children)
                        {
                            if (item is ScreenNode)//判断是否为节目显示窗口
                            {
                                ScreenNode pItem = (ScreenNode)item;
                                if (!string.IsNullOrEmpty(pItem.Obj.seq_id)
                                    || !string.IsNullOrEmpty(pItem.Obj.barcode))
                                {
                                    isExistSerialOrCode = true;
                                }
                            }
                        }
                    }
                    if (isExistSerialOrCode)
                    {
                        string interactiveCaption = GobalData.allcatalog.GetString("Choose");
                        string interactiveInfo = GobalData.allcatalog.GetString("Yes to overwrite, No to create new one.");
                        // Yes stores false in slot 3 (overwrite) and No stores true (create new).
                        // When no loaded screen has a serial or barcode, the question is not asked
                        // and slot 3 is false, the same value as choosing overwrite.
                        if (MessageBox.Show(interactiveInfo, interactiveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            paramObj[3] = false;
                        }
                        else
                            paramObj[3] = true;
                    }
                    else
                        paramObj[3] = false;
                    // If the worker is already running, the click ends here: playback is not
                    // stopped and the buttons stay as they were.
                    if(!bgWorker.IsBusy)
                    {
                    // Playing object 0 is the same call Open uses to stop the current display. The
                    // buttons are then disabled before the worker starts.
                    LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                        OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                    bgWorker.RunWorkerAsync(paramObj);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. No message is shown and no button is re-enabled here.
                logger.ErrorFormat("OnImportToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Exports the whole project to a folder chosen in a save dialog that opens on the desktop.
        /// An empty tree refuses the export. Unlike the import, there is no prompt to save first.
        /// </summary>
        private void OnExportToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                int nodeCount = LeftView.treePanelView.programTreeView.Nodes.Count;
                if(nodeCount == 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("You can't export project file!"));
                    return;
                }
                FileDialog fileDialog = new SaveFileDialog();
                fileDialog.Title = GobalData.allcatalog.GetString("Export");
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The suggested folder name is worked out from the desktop folder; the worker gets
                // the name of the folder chosen in slot 2.
                string exportProjectName = OnGetExportProjectFolderName(fileDialog.InitialDirectory);
                fileDialog.FileName = exportProjectName;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string xmlFileName = fileDialog.FileName;
                    // Only the last segment of the chosen path is checked, so a dot after its first
                    // character is rejected. For example, a folder named "proj.v2" is rejected.
                    // An empty name is also rejected.
                    if (Path.GetFileName(xmlFileName).IndexOf('.') > 0 || xmlFileName == "")
                    {
                        FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Please enter the correct folder name!"), MessageBoxIcon.Hand);
                    }
                    else
                    {
                        object[] paramObj = new object[3];
                        paramObj[0] = LedCommThreadType.ExportProject;
                        paramObj[1] = xmlFileName;
                        // Slot 1 is the full accepted path and slot 2 is only its last segment,
                        // the folder name.
                        paramObj[2] = Path.GetFileName(xmlFileName);
                        if (!bgWorker.IsBusy)
                        {
                            // Both the general buttons and the program-editing buttons are
                            // disabled, and only when the worker actually starts.
                            OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                            OnResetEditProgramButtonEnable(false, ScreenNode.Obj.potocol_version);
                            bgWorker.RunWorkerAsync(paramObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnExportToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
                // On failure both button sets are enabled again and the error is logged but not
                // shown.
                OnResetButtonEnable(true, ScreenNode.Obj.potocol_version, false);
                OnResetEditProgramButtonEnable(true, ScreenNode.Obj.potocol_version);
            }
        }
        //导入显示屏参数
        private void OnImportingScreenParameterToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Imports only the screen parameters, after the user confirms that the program
            // information will be cleared. The folder's screen.xml must exist and carry flag 3. A
            // missing file is reported in the status bar instead of a message box. paramObj then
            // carries the operation kind, the source folder and the current project folder.
            try
            {
                string strCaption = GobalData.allcatalog.GetString("Prompt");
                string strInfo = GobalData.allcatalog.GetString("After the import screen parameter functions in the software program information will be cleared! Continue?");
                if (MessageBox.Show(strInfo, strCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();//打开文件夹对话框
                    folderBrowserDialog.ShowNewFolderButton = false;
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        string FolderName = folderBrowserDialog.SelectedPath;
                        int n = FolderName.LastIndexOf('\\');
                        string projectName = FolderName.Substring(n + 1);
                        string xmlFile1 = FolderName + @"\" + @"screen.xml";
                        string strInfo3 = "";
                        if (File.Exists(xmlFile1))
                        {
                            RootGroup rg = GroupHelper.Load(xmlFile1);
                            // Flag 3 marks a screen-parameter export. A full project export (flag
                            // 1) is refused here.
                            if (rg.flag != 3)
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Not compatible with this project file!"));
                                return;
                            }
                            OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                            object[] paramObj = new object[3];
                            paramObj[0] = LedCommThreadType.ImportParameters;
                            paramObj[1] = FolderName;
                            paramObj[2] = GobalData.ProjectPath + GobalData.projectPath;
                            if (!bgWorker.IsBusy)
                            {
                                bgWorker.RunWorkerAsync(paramObj);
                            }
                        }
                        else
                        {
                            strInfo3 = GobalData.allcatalog.GetString("Screen parameter file is incomplete!");
                            statusInfoLabel.Text = strInfo3;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnImportingScreenParameterToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Exports the screen parameters to a folder chosen in a save dialog that opens on the
        /// desktop. Unlike the project export, it does not check whether the tree has nodes.
        /// </summary>
        private void OnExportingScreenParameterToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                FileDialog fileDialog = new SaveFileDialog();
                fileDialog.Title = GobalData.allcatalog.GetString("Export screen parameter");
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The suggested folder name is worked out from the desktop folder before the
                // dialog opens.
                string exportScreenName = OnExportScreenParametersFolderName(fileDialog.InitialDirectory);
                fileDialog.FileName = exportScreenName;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string xmlFileName = fileDialog.FileName;
                    // This dot test runs on the whole returned path, not just its last segment. A
                    // dot in any parent folder therefore also rejects it; for example, a path
                    // under C:\my.files\ is refused.
                    if (xmlFileName.IndexOf('.') > 0 || xmlFileName=="")
                    {
                        FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Please enter the correct folder name!"), MessageBoxIcon.Hand);
                    }
                    else
                    {
                        OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                        object[] paramObj = new object[3];
                        paramObj[0] = LedCommThreadType.ExportParameters;
                        paramObj[1] = xmlFileName;
                        // Slot 2 is the name suggested before the dialog opened, whatever name the
                        // user then typed. Slot 1 holds the path the user accepted.
                        paramObj[2] = exportScreenName;

                        if (!bgWorker.IsBusy)
                        {
                            bgWorker.RunWorkerAsync(paramObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnExportingScreenParameterToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Writes the current project and records the outcome in programSaved, which Open checks
        /// before offering to save. A failure is logged and reported in the status bar.
        /// </summary>
        public void OnSavePorgramXml(object sender, EventArgs e)
        {
            try
            {
                OnSaveConfigSettingsXmlDoc();
                programSaved = true;
                statusInfoLabel.Text = GobalData.allcatalog.GetString("Save") + GobalData.allcatalog.GetString(" successed!");
            }
            catch (Exception ex)
            {
                programSaved = false;
                logger.ErrorFormat("OnSavePorgramXml >> ERROR>{0:s}", ex.Message);
                statusInfoLabel.Text = GobalData.allcatalog.GetString("Save") + GobalData.allcatalog.GetString(" failed!");
            }
        }

        /// <summary>
        /// Save As: saves the current project, asks for a new folder on the desktop, and gives the
        /// worker only the operation kind and the accepted path.
        /// </summary>
        private void OnProgramFileSaveAsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The save runs before the dialog, so it takes place even if the user then cancels
                // the dialog.
                OnSaveConfigSettingsXmlDoc();

                FileDialog fileDialog = new SaveFileDialog();
                fileDialog.Title = GobalData.allcatalog.GetString("Save As");
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                string saveAsProjectName = OnGetSaveAsProjectFolderName(fileDialog.InitialDirectory);
                fileDialog.FileName = saveAsProjectName;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string xmlFileName = fileDialog.FileName;
                    // As in the screen-parameter export, the dot test covers the whole path, so a
                    // dot in any parent folder also rejects it.
                    if (xmlFileName.IndexOf('.') > 0 || xmlFileName == "")
                    {
                        FormPublicMethod.OnMessageShow(GobalData.allcatalog.GetString("Please enter the correct folder name!"), MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // Two slots only: the operation kind and the full target path.
                        object[] paramObj = new object[2];
                        paramObj[0] = LedCommThreadType.SaveAS;
                        paramObj[1] = xmlFileName;

                        if (!bgWorker.IsBusy)
                        {
                            OnResetButtonEnable(false, ScreenNode.Obj.potocol_version, false);
                            OnResetEditProgramButtonEnable(false, ScreenNode.Obj.potocol_version);
                            bgWorker.RunWorkerAsync(paramObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnProgramFileSaveAsToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
                statusInfoLabel.Text = GobalData.allcatalog.GetString("Save As") + GobalData.allcatalog.GetString(" failed!");
            }
        }

        /// <summary>
        /// Empties a screen's programs after the user confirms a prompt that names the current
        /// screen. With no current ScreenNode, the command does nothing.
        /// </summary>
        private void OnNewToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (ScreenNode != null)
                {
                    string promptCaption = GobalData.allcatalog.GetString("Prompt");
                    string promptInfo = GobalData.allcatalog.GetString("This operation empties all programs!") + GobalData.allcatalog.GetString("Be sure to ") + ScreenNode.Obj.name + GobalData.allcatalog.GetString(" New play file?");
                    DialogResult result = System.Windows.Forms.MessageBox.Show(promptInfo, promptCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.OK)
                    {
                        // The tree's selected node decides which tree branch is rebuilt;
                        // OnClearAllProgram walks up from it to the screen.
                        OnClearAllProgram(LeftView.treePanelView.programTreeView.SelectedNode);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNewToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Removes every program of a screen and leaves one new program, updating the tree, the
        /// model and LedScreen. The tree node and the ScreenNode that receives the new program come
        /// from the passed node. Clearing, preview deletion and LedScreen registration use the
        /// form's current ScreenNode, so both refer to the same screen only when the passed node
        /// lies under it.
        /// </summary>
        public void OnClearAllProgram(TreeNode temp_selected_node)
        {
            try
            {
                TreeNode parentNode = null;
                ScreenNode temp_screenNode = null;

                // Level 0 is a group and changes nothing. Levels 1, 2 and 3 are a screen, a
                // program and a program element, each resolved up to its screen. A deeper node
                // leaves parentNode null, so its first use below throws into the catch before
                // anything is removed.
                if (temp_selected_node.Level == 0)
                {
                    return;
                }
                else if (temp_selected_node.Level == 1)
                {
                    temp_screenNode = (ScreenNode)temp_selected_node.Tag;
                    parentNode = temp_selected_node;
                }
                else if (temp_selected_node.Level == 2)
                {
                    temp_screenNode = (ScreenNode)temp_selected_node.Parent.Tag;
                    parentNode = temp_selected_node.Parent;
                }
                else if (temp_selected_node.Level == 3)
                {
                    temp_screenNode = (ScreenNode)temp_selected_node.Parent.Parent.Tag;
                    parentNode = temp_selected_node.Parent.Parent;
                }

                //清除所有节目
                parentNode.Nodes.Clear();
                // LedScreen's programs for the current screen are cleared before the model lists,
                // matching the tree nodes cleared just before.
                LedScreen.ClearProgram(ScreenNode.DisplayKey);

                // Preview files are deleted while the children are still present, because the
                // model lists are emptied right after. Only picture and video elements are
                // handled; null is passed as the second argument for pictures.
                foreach (AbstractTreeNode temp_abstractNode in ScreenNode.Children)
                {
                    if (temp_abstractNode is ProgramInfoNode)
                    {
                        ProgramInfoNode temp_programeNode = (ProgramInfoNode)temp_abstractNode;

                        foreach (AbstractTreeNode tempAbstractNode in temp_programeNode.Children)
                        {
                            if (tempAbstractNode is PictureNode)
                            {
                                PictureNode temp_pictureNode = (PictureNode)tempAbstractNode;
                                OnDeletePicturePreviewFile(temp_pictureNode, null);
                            }
                            else if (tempAbstractNode is VideoNode)
                            {
                                VideoNode temp_videoNode = (VideoNode)tempAbstractNode;
                                OnDeleteVideoPreviewFile(temp_videoNode);
                            }
                        }
                    }
                }

                // Both the node children and Obj.Items are emptied; the new program is added back
                // to each below.
                ScreenNode.Children.Clear();
                ScreenNode.Obj.Items.Clear();
                // A video property view from an earlier selection may still be polling progress.
                // Its timer is stopped and OnQueryRate unhooked, so it no longer ticks for a video
                // that was just removed.
                if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView != null)
                {
                    PopView.VideoView1 videoPropView = GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView;
                    if (videoPropView.queryProgressTimer!=null)
                    {
                        videoPropView.queryProgressTimer.Stop();
                        videoPropView.queryProgressTimer.Tick -= new EventHandler(videoPropView.OnQueryRate);
                    }
                }
                
                // A program is created for the screen with index 0. OnInsertProgram attaches its
                // node to temp_screenNode by ref and returns it, and the program is also added to
                // the emptied Obj.Items.
                ScreenProgramType program = GobalData.xmlHelper.OnCreateProgram(ScreenNode.Obj, 0);
                ProgramInfoNode newProgramNode = GobalData.xmlHelper.OnInsertProgram(ref temp_screenNode, program);
                ScreenNode.Obj.Items.Add(program);

                // LedScreen was cleared above, so the new program is registered again, together
                // with its play mode, play time and play seconds.
                LedScreen.AddProgram(GobalData.MainForm.ScreenNode.DisplayKey, newProgramNode.Obj.unique_identifier);
                LedScreen.SetProgramPlayMode(GobalData.MainForm.ScreenNode.DisplayKey, newProgramNode.Obj.unique_identifier, newProgramNode.Obj.play_mode, newProgramNode.Obj.play_time, newProgramNode.Obj.play_second);

                // The tree node mirrors the new program node: program icons, a screen state icon,
                // and the ProgramInfoNode stored in Tag.
                TreeNode parentListNode = new TreeNode(newProgramNode.Obj.name);
                parentListNode.ImageIndex = (int)ImageType.Program; //定义图标
                parentListNode.SelectedImageIndex = (int)ImageType.Program;
                parentListNode.StateImageIndex = (int)ImageType.Screen;
                parentListNode.Tag = newProgramNode;

                parentNode.Nodes.Add(parentListNode);

                // The tree is left on the fresh program. programSaved becomes false, so the next
                // Open offers to save first.
                LeftView.treePanelView.programTreeView.SelectedNode = parentListNode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClearAllProgram >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Reuses the Open handler, passing null for sender and arguments, which that handler does
        /// not read.
        /// </summary>
        private void OnOpenSaveAsProjectClick(object sender, System.EventArgs e)
        {
            OnOpenToolStripMenuItemClick(null, null);
        }

        /// <summary>
        /// Opens a saved project file. If programSaved is false and the tree has nodes, OK saves
        /// first while Cancel only skips the save, and the open continues either way. The chosen
        /// XML must carry flag 2. The global paths are then reset to the file's folder, the project
        /// is loaded, and every program is registered with LedScreen.
        /// </summary>
        private void OnOpenToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                //程序未保存，提示是否保存节目信息。
                if (!programSaved)
                {
                    if (LeftView.treePanelView.programTreeView.Nodes.Count > 0)
                    {
                        string promptCaption = GobalData.allcatalog.GetString("Prompt");
                        string promptInfo = GobalData.allcatalog.GetString("Save project file!");
                        DialogResult result = System.Windows.Forms.MessageBox.Show(promptInfo, promptCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (result == DialogResult.OK)
                        {
                            OnSaveConfigSettingsXmlDoc();
                        }
                    }
                }

                FileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = GobalData.allcatalog.GetString("Open project file");
                // Only .xml files are listed, starting in the folder held by projectPath.
                fileDialog.Filter = "XML文档(*.xml)|*.xml";
                fileDialog.InitialDirectory = GobalData.projectPath;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string xmlFile1 = fileDialog.FileName;
                    if (!File.Exists(xmlFile1))
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Not compatible with this project file!"));
                        return;
                    }
                    RootGroup rg = GroupHelper.Load(xmlFile1);
                    // Flag 2 marks a file that can be opened directly. Import folders (flag 1) and
                    // parameter folders (flag 3) are refused.
                    if (rg.flag != 2)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Not compatible with this project file!"));
                        return;
                    }

                    //先停止当前显示
                    LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");

                    // n is the last separator and i is the one before it. For
                    // C:\a\proj\screen.xml, projectName is "proj" and folderPath is "C:\a\proj\".
                    // A file in a drive root makes n - 1 point before the only separator.
                    int n = xmlFile1.LastIndexOf(Path.DirectorySeparatorChar);
                    int i = xmlFile1.LastIndexOf(Path.DirectorySeparatorChar, n - 1);
                    string projectName = fileDialog.FileName.Substring(i + 1, n - i - 1);
                    string folderPath = fileDialog.FileName.Substring(0, n + 1);
                    GobalData.ProjectPath = folderPath;
                    // projectPath becomes empty, so ProjectPath alone holds the base folder.
                    // Program paths keep the \<project>\program_list\ form Save As writes (with
                    // an empty project name): a save drops the first two parts of a new program's path.
                    GobalData.projectPath = "";
                    // With projectPath empty, these become the fragments ftp_temp\, resource\,
                    // resource\scan\ and resource\preview_pic\.
                    GobalData.projectFtpPath = GobalData.projectPath + @"ftp_temp\";
                    GobalData.projectProgramListPath = GobalData.projectPath + @"\\program_list\";
                    GobalData.projectResourcePath = GobalData.projectPath + @"resource\";
                    GobalData.projectResourceScanPath = GobalData.projectResourcePath + @"scan\";
                    GobalData.projectResourcePicPath = GobalData.projectResourcePath + @"preview_pic\";
                    GobalData.StartUpXmlPath = xmlFile1;
                    // LoadAreaFinish stays false for the whole load and is set true only at the
                    // end. If anything throws on the way, it stays false.
                    LoadAreaFinish = false;
                    GobalData.LoadXml(GobalData.StartUpXmlPath, true, true, true, "");//第一次打开，也需要读取素材

                    // Every screen in every group gets its design form initialised, and each of
                    // its programs is registered with LedScreen along with its play mode, as
                    // OnClearAllProgram does for a single program.
                    for (int n1 = 0; n1 < GobalData.ScreenNodes[0].Children.Count(); n1++)
                    {
                        GroupNode groupItem = (GroupNode)GobalData.ScreenNodes[0].Children[n1];
                        foreach (object item in groupItem.Children)
                        {
                            if (item is ScreenNode)//判断是否为节目显示窗口
                            {
                                ScreenNode pItem = (ScreenNode)item;
                                GobalData.MainForm.TopView.OnInitDesignForm(pItem);

                                foreach (object item2 in pItem.Children)
                                {
                                    if (item2 is ProgramInfoNode)
                                    {
                                        ProgramInfoNode program = (ProgramInfoNode)item2;
                                        LedScreen.AddProgram(pItem.DisplayKey, program.Obj.unique_identifier);
                                        LedScreen.SetProgramPlayMode(pItem.DisplayKey, program.Obj.unique_identifier, program.Obj.play_mode, program.Obj.play_time, program.Obj.play_second);
                                    }
                                }
                            }
                        }
                    }
                    // The tree node of the form's current ScreenNode is found by unique_identifier
                    // and selected. If none is found, the Level check throws, the error is logged
                    // and LoadAreaFinish stays false.
                    TreeNode selectedNode = GobalData.MainForm.LeftView.treePanelView.OnGetTreeNodeByCsguid(ScreenNode.Obj.unique_identifier, "");
                    LeftView.treePanelView.programTreeView.SelectedNode = selectedNode;
                    // Only when that node is a screen (level 1) are previews loaded for every
                    // program of every screen and playback started. Otherwise the display stays
                    // stopped from the earlier PlayObj call.
                    if(selectedNode.Level == 1)
                    {
                        foreach(TreeNode groupNode in GobalData.MainForm.LeftView.treePanelView.programTreeView.Nodes)
                        {
                            foreach(TreeNode tempScreenNode in groupNode.Nodes)
                            {
                                //没有节目，不填充节目
                                if (tempScreenNode.Level != 1)
                                    continue;

                                foreach (TreeNode tempProgramNode in tempScreenNode.Nodes)
                                {
                                    //没有素材，不填充素材
                                    if (tempProgramNode.Level != 2)
                                        continue;
                                    GobalData.MainForm.LeftView.treePanelView.LoadAllPreviewOfProgram(tempProgramNode);
                                }
                            }
                            
                        }
                        // Playback restarts with the current screen's DisplayKey only after all
                        // previews have been loaded.
                        LedScreen.PlayObj(GobalData.ScreenHandle, ScreenNode.DisplayKey, "", "");
                    }
                    LoadAreaFinish = true;
                }
                else
                    return;

            }
            catch (Exception ex)
            {
                // Errors are only logged. The global paths already changed above keep their new
                // values.
                logger.ErrorFormat("OnOpenToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
