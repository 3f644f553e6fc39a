/*
 * Exports the loaded screen tree into a folder other code can load. It works on clones of the
 * top-level nodes in GobalData.ScreenNodes and creates resource, scan and program-list folders
 * under the export path. It walks root group, groups, screens and programs, copying each
 * referenced file through OnCopyFile and rewriting the node's path to a form relative to the
 * export folder. Each program is then written to its own XML file, and the whole cloned tree is
 * written to screen.xml. The remaining helpers pick unused folder names by adding a counter, and
 * copy a directory tree for USB playback while posting progress to the status bar on the UI
 * thread.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Reflection;
using Aspose.Words;
using Newtonsoft.Json;
using Alrerel.Utils.Helper;
using Alrerel.TextEdit;
using log4net;
using Alrerel.Xml;
using LedshowYQ.Model;
using System.Data.SqlClient;
using Alrerel.DBUtils;
using Microsoft.Win32;
using Alrerel.Utils;

namespace LedshowYQ
{
    public partial class LedshowYQMain
    {
        #region 导出
        /// <summary>
        /// 导出节目列表
        /// </summary>
        /// <param name="ieStyle">导出方式</param>
        /// <param name="exportPath">导出路径</param>
        /// <param name="panrentFolderName">导出文件夹名称</param>
        /// <param name="flag">0、默认；1、屏卡；2、本地机导出包含节目单；3、本地机导出不包含节目单</param>
        /// <returns></returns>
        private bool OnExportProgram(ImportExportStyle ieStyle, string exportPath, string panrentFolderName, int flag)
        {
            // Holds the name returned by the most recent OnCopyFile call, in the form "\name.ext",
            // or "" when that copy failed. It is reused for every copy in the method, so it must
            // be read before the next call replaces it.
            string reName = "";
            try
            {
                // These folder names do two jobs: they name the folders created on disk, and they
                // are built into the relative paths stored in the exported nodes. Changing one
                // here changes both, so the folders and the paths in the XML stay in step.
                string newSourceFileName = "ftp_temp";
                string newProgramFileName = "program_list";
                string newResourceFileName = "resource";
                string newPicFileName = "preview_pic";
                string newScanFileName = "scan";

                string sourcePath = Path.Combine(exportPath, newSourceFileName);
                string programPath = Path.Combine(exportPath, newProgramFileName);
                string resourcePath = Path.Combine(exportPath, newResourceFileName);
                string sourcePicPath = Path.Combine(resourcePath, newPicFileName);
                string sourceScanPath = Path.Combine(resourcePath, newScanFileName);

                // Each folder is created only when it is missing, so an export into a folder that
                // already has content adds to it rather than clearing it. The scan and preview_pic
                // folders sit inside resource, which is created first.
                if (!Directory.Exists(sourcePath))
                {
                    Directory.CreateDirectory(sourcePath);
                }
                if (!Directory.Exists(programPath))
                {
                    Directory.CreateDirectory(programPath);
                }
                if (!Directory.Exists(resourcePath))
                {
                    Directory.CreateDirectory(resourcePath);
                }
                if (!Directory.Exists(sourcePicPath))
                {
                    Directory.CreateDirectory(sourcePicPath);
                }
                if (!Directory.Exists(sourceScanPath))
                {
                    Directory.CreateDirectory(sourceScanPath);
                }

                // All changes below (new identifiers, rewritten paths, cleared children) are made
                // on nodes reached through these clones. The clones are what end up in screen.xml.
                ObservableCollection<AbstractTreeNode> copyScreenNodes = new ObservableCollection<AbstractTreeNode>();
                foreach (var item in GobalData.ScreenNodes)
                {
                    AbstractTreeNode aItem = (AbstractTreeNode)item.Clone();
                    copyScreenNodes.Add(aItem);
                }
                // Only the first top-level node is processed, and it is cast to RootGroupNode with
                // children cast to GroupNode. If ScreenNodes is empty, index 0 throws, and the
                // catch below returns false.
                for (int a = 0; a < copyScreenNodes[0].Children.Count; a++)
                {
                    // The flag and a fresh root identifier are set again on each pass of the loop,
                    // so the root keeps the GUID from the last group. If the root has no groups,
                    // the loop body never runs and the root is left unchanged.
                    RootGroupNode rootGN = (RootGroupNode)copyScreenNodes[0];
                    rootGN.Obj.flag = flag;
                    rootGN.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    GroupNode gn = (GroupNode)rootGN.Children[a];
                    #region 屏幕
                    // Only ScreenNode children of a group are exported. Any other child kind is
                    // passed over and keeps its original paths.
                    foreach (AbstractTreeNode item in gn.Children)
                    {
                        if (item is ScreenNode)
                        {
                            ScreenNode zn = (ScreenNode)item;
                            zn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                            //拷贝scan文件
                            string filePath = GobalData.ProjectPath + zn.Obj.scan_path;
                            // Finds the scan file by trying candidates in order: ProjectPath plus
                            // scan_path, then with projectPath, then with projectResourcePath,
                            // then with projectResourceScanPath. If none of them exists, filePath
                            // holds the last candidate and the copy below fails.
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectPath + zn.Obj.scan_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + zn.Obj.scan_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourceScanPath + zn.Obj.scan_path;
                                }
                            }
                            // A non-empty fixName makes OnCopyFile keep the source base name
                            // instead of the MD5 name, and the suffix itself is not appended. For
                            // example, a source "...\s1.dat" comes back as "\s1.dat".
                            reName = OnCopyFile(filePath, sourceScanPath, "_scan");
                            // The scan file is required. If it cannot be copied, the whole export
                            // stops with false, and any folders and files already written stay on
                            // disk.
                            if (string.IsNullOrEmpty(reName)) return false;
                            // Builds a path relative to the export location. With folder "Demo"
                            // and reName "\s1.dat", this gives "\Demo\resource\scan\s1.dat".
                            zn.Obj.scan_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newScanFileName + reName;

                            //拷贝背景图片
                            filePath = GobalData.ProjectPath + zn.Obj.bg_pic;
                            // Uses the same fallback search for the screen background, except that
                            // the last candidate is under projectResourcePicPath.
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectPath + zn.Obj.bg_pic;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + zn.Obj.bg_pic;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + zn.Obj.bg_pic;
                                }
                            }
                            reName = OnCopyFile(filePath, sourcePicPath, "");
                            // The background is optional. When it cannot be copied, bg_pic keeps
                            // its old value instead of stopping the export.
                            if (!string.IsNullOrEmpty(reName))
                            {
                                zn.Obj.bg_pic = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                            }
                            // In screen-parameters-only mode, the screen's programs are thrown
                            // away and replaced by one program made by OnCreateProgram. No
                            // program_list files are written for that screen.
                            if (ieStyle == ImportExportStyle.OnlyScreenParam)
                            {
                                //仅导出屏幕参数文件，不保存节目列表，不需要循环保存节目列表文件
                                zn.Children.Clear();
                                zn.Obj.Items.Clear();
                                // The new program entry goes into zn.Obj.Items, and through
                                // OnInsertProgram into the node tree as well, so the two lists
                                // describe the same single program.
                                var tr = GobalData.xmlHelper.OnCreateProgram(zn.Obj, 0);
                                zn.Obj.Items.Add(tr);
                                GobalData.xmlHelper.OnInsertProgram(ref zn, tr);
                            }
                            else
                            {
                                #region 节目列表
                                int i = 0;
                                foreach (var node in zn.Children)
                                {
                                    if (node is ProgramInfoNode)
                                    {
                                        #region 播放列表偏移量
                                        ProgramInfoNode pin = (ProgramInfoNode)node;
                                        // The program background is found with the same fallback
                                        // search as the screen background. As there, it is
                                        // optional: on failure it keeps its old value.
                                        filePath = GobalData.ProjectPath + pin.Obj.bg_pic;
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectPath + pin.Obj.bg_pic;
                                            if (!File.Exists(filePath))
                                            {
                                                filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pin.Obj.bg_pic;
                                            }
                                            if (!File.Exists(filePath))
                                            {
                                                filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pin.Obj.bg_pic;
                                            }
                                        }
                                        reName = OnCopyFile(filePath, sourcePicPath, "");
                                        if (!string.IsNullOrEmpty(reName))
                                        {
                                            pin.Obj.bg_pic = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                        }

                                        foreach (var pNode in pin.Children)
                                        {
                                            #region 图文
                                            if (pNode is PictureNode)
                                            {
                                                PictureNode pn = (PictureNode)pNode;
                                                // Each picture unit first tries file_path as given,
                                                // which covers absolute paths. Only then does it try
                                                // the project-relative candidates.
                                                foreach (PictureUnitType pt in pn.Obj.Items)
                                                {
                                                    filePath = pt.file_path; ;
                                                    if (!File.Exists(filePath))
                                                    {
                                                        filePath = GobalData.ProjectPath + pt.file_path;
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectPath + pt.file_path;
                                                        }
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pt.file_path;
                                                        }
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pt.file_path;
                                                        }
                                                    }
                                                    // The result of this copy is not checked here. Every
                                                    // branch below builds the unit's new path from
                                                    // whatever reName holds.
                                                    reName = OnCopyFile(filePath, sourcePicPath, "");
                                                    // Window type 3 units, marked in the code as history
                                                    // records, have their copied file renamed to a new
                                                    // GUID with the same extension. For example,
                                                    // "\<md5>.png" becomes "\<guid>.png", and file_path
                                                    // becomes "\Demo\resource\preview_pic\<guid>.png".
                                                    // This gives the unit a file name of its own instead
                                                    // of the content-hash name.
                                                    if (pn.Obj.window_type == 3)//历史记录
                                                    {
                                                        string fileExtension = Path.GetExtension(reName);
                                                        string newReName = GlobalHelper.OnCreateGuid();
                                                        pt.file_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + @"\" + newReName + fileExtension;
                                                        //由于历史记录中文件名固定，需要修改文件名
                                                        File.Move(sourcePicPath + reName, sourcePicPath + "\\" + newReName + fileExtension);
                                                    }
                                                    else
                                                    {
                                                        string fileExtension = Path.GetExtension(reName);
                                                        // Files with these four text or grid extensions are
                                                        // also moved to a GUID name. Any other extension
                                                        // keeps the MD5 name, so units with identical
                                                        // content end up sharing one file in preview_pic.
                                                        if (fileExtension == ".txf" || fileExtension == ".txs" || fileExtension == ".grd" || fileExtension == ".rtxt")
                                                        {
                                                            //TXF文件文件名需要修改
                                                            string newReName = GlobalHelper.OnCreateGuid();
                                                            pt.file_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + @"\" + newReName + fileExtension;
                                                            File.Move(sourcePicPath + reName, sourcePicPath + "\\" + newReName + fileExtension);
                                                        }
                                                        else
                                                        {
                                                            pt.file_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region 视频
                                            else if (pNode is VideoNode)
                                            {
                                                VideoNode vn = (VideoNode)pNode;
                                                // Each video unit is found with the same search as
                                                // pictures and is copied into preview_pic too. A new
                                                // node identifier is set on every pass, so the node
                                                // keeps the one made for its last unit. A failed
                                                // copy leaves file_path ending at the preview_pic
                                                // folder with no file name.
                                                foreach (VideoUnitType vt in vn.Obj.video_unit)
                                                {
                                                    //拷贝视频文件
                                                    vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    filePath = vt.file_path; ;
                                                    if (!File.Exists(filePath))
                                                    {
                                                        filePath = GobalData.ProjectPath + vt.file_path;
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectPath + vt.file_path;
                                                        }
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePath + vt.file_path;
                                                        }
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + vt.file_path;
                                                        }
                                                    }
                                                    reName = OnCopyFile(filePath, sourcePicPath, "");
                                                    vt.file_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                }
                                            }
                                            #endregion
                                            #region 音频
                                            else if (pNode is AudioNode)
                                            {
                                                AudioNode vn = (AudioNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                // Audio paths are given to OnCopyFile as they are,
                                                // with no project-relative fallback search. A
                                                // relative file_path is therefore resolved by
                                                // File.OpenRead against the process's current
                                                // directory.
                                                foreach (AudioUnitType at in vn.Obj.audio_unit)
                                                {
                                                    //拷贝音频文件
                                                    reName = OnCopyFile(at.file_path, sourcePicPath, "");
                                                    at.file_path = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                }
                                            }
                                            #endregion
                                            #region 计时
                                            else if (pNode is TimeNode)
                                            {
                                                TimeNode vn = (TimeNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                // If bg_pic is empty or the copy fails, reName is ""
                                                // and the exported timer has no background.
                                                // Otherwise bg_pic is rewritten to its export path.
                                                reName = OnCopyFile(vn.Obj.bg_pic, sourcePicPath, "");
                                                if (string.IsNullOrEmpty(reName))
                                                {
                                                    vn.Obj.bg_pic = reName;
                                                }
                                                else
                                                {
                                                    vn.Obj.bg_pic = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                }
                                            }
                                            #endregion
                                            #region 时钟
                                            else if (pNode is ClockNode)
                                            {
                                                ClockNode vn = (ClockNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                // The clock background is always cleared, and no
                                                // file is copied for it.
                                                vn.Obj.bg_pic = "";
                                            }
                                            #endregion
                                            #region 倒计时
                                            else if (pNode is CountDownNode)
                                            {
                                                CountDownNode vn = (CountDownNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                // Uses the same rule as the timer: an empty or
                                                // failed copy clears bg_pic, and a successful one
                                                // rewrites it.
                                                reName = OnCopyFile(vn.Obj.bg_pic, sourcePicPath, "");
                                                if (string.IsNullOrEmpty(reName))
                                                {
                                                    vn.Obj.bg_pic = reName;
                                                }
                                                else
                                                {
                                                    vn.Obj.bg_pic = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                }
                                            }
                                            #endregion
                                            #region 传感
                                            else if (pNode is SensorNode)
                                            {
                                                SensorNode vn = (SensorNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                // Uses the same rule as the timer: an empty or
                                                // failed copy clears bg_pic, and a successful one
                                                // rewrites it.
                                                reName = OnCopyFile(vn.Obj.bg_pic, sourcePicPath, "");
                                                if (string.IsNullOrEmpty(reName))
                                                {
                                                    vn.Obj.bg_pic = reName;
                                                }
                                                else
                                                {
                                                    vn.Obj.bg_pic = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                }
                                            }
                                            #endregion
                                            #region 动态标签
                                            else if (pNode is DatabaseNode)
                                            {
                                                DatabaseNode pnode = (DatabaseNode)pNode;
                                                DatabaseType dtype = pnode.Obj;
                                                // Dynamic-label nodes have no files to copy. They
                                                // only get an identifier when they lack one, so an
                                                // existing identifier is kept. Most other kinds
                                                // above always get a new one.
                                                if (string.IsNullOrEmpty(dtype.unique_identifier))
                                                {
                                                    dtype.unique_identifier = GlobalHelper.OnCreateGuid();
                                                }
                                            }
                                            #endregion
                                            #region 动画
                                            else if (pNode is AnimationNode)
                                            {
                                                AnimationNode pnode = (AnimationNode)pNode;
                                                AnimationType dtype = pnode.Obj;
                                                // Animation nodes only get an identifier when they
                                                // have none. No file is copied for them here.
                                                if (string.IsNullOrEmpty(dtype.unique_identifier))
                                                {
                                                    dtype.unique_identifier = GlobalHelper.OnCreateGuid();
                                                }
                                            }
                                            #endregion
                                            #region 治疗倒计时
                                            else if (pNode is DynamicNode)
                                            {
                                                DynamicNode pnode = (DynamicNode)pNode;
                                                DynamicType dtype = pnode.Obj;
                                                if (string.IsNullOrEmpty(dtype.unique_identifier))
                                                {
                                                    dtype.unique_identifier = GlobalHelper.OnCreateGuid();
                                                }
                                                // Each dynamic unit gets a fresh identifier, whether
                                                // or not it already had one. This differs from the
                                                // node itself, which keeps an existing identifier.
                                                for (int ix = 0; ix < dtype.Items.Count; ix++)
                                                {
                                                    DynamicUnitType unitType = dtype.Items[ix];
                                                    unitType.unique_identifier = GlobalHelper.OnCreateGuid();
                                                }
                                            }
                                            #endregion
                                            #region TTS
                                            else if (pNode is TTSNode)
                                            {
                                                TTSNode pnode = (TTSNode)pNode;
                                                TTSType dtype = pnode.Obj;
                                                // TTS nodes only get an identifier when they have
                                                // none. No file is copied for them here.
                                                if (string.IsNullOrEmpty(dtype.unique_identifier))
                                                {
                                                    dtype.unique_identifier = GlobalHelper.OnCreateGuid();
                                                }
                                            }
                                            #endregion
                                            #region 彩色文字
                                            else if (pNode is ColorTextNode)
                                            {
                                                ColorTextNode vn = (ColorTextNode)pNode;
                                                vn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                //拷贝文件
                                                for (int px = 0; px < vn.Obj.Items.Count; px++)
                                                {
                                                    //拷贝文本与图片资源
                                                    if (vn.Obj.Items[px] is PictureColorfulUnitType)
                                                    {
                                                        PictureColorfulUnitType pcut = (PictureColorfulUnitType)vn.Obj.Items[px];
                                                        pcut.unique_identifier = GlobalHelper.OnCreateGuid();
                                                        // Uses the same fallback search as picture units,
                                                        // trying the stored path as given first.
                                                        filePath = pcut.file; ;
                                                        if (!File.Exists(filePath))
                                                        {
                                                            filePath = GobalData.ProjectPath + pcut.file;
                                                            if (!File.Exists(filePath))
                                                            {
                                                                filePath = GobalData.ProjectPath + GobalData.projectPath + pcut.file;
                                                            }
                                                            if (!File.Exists(filePath))
                                                            {
                                                                filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pcut.file;
                                                            }
                                                            if (!File.Exists(filePath))
                                                            {
                                                                filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pcut.file;
                                                            }
                                                        }
                                                        reName = OnCopyFile(filePath, sourcePicPath, "");
                                                        string fileExtension = Path.GetExtension(reName);
                                                        // Uses the same renaming rule as plain pictures: the
                                                        // four text or grid extensions move to a GUID name,
                                                        // and other extensions keep the MD5 name.
                                                        if (fileExtension == ".txf" || fileExtension == ".txs" || fileExtension == ".grd" || fileExtension == ".rtxt")
                                                        {
                                                            //TXF文件文件名需要修改
                                                            string newReName = GlobalHelper.OnCreateGuid();
                                                            pcut.file = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + @"\" + newReName + fileExtension;
                                                            File.Move(sourcePicPath + reName, sourcePicPath + "\\" + newReName + fileExtension);
                                                        }
                                                        else
                                                        {
                                                            pcut.file = @"\" + panrentFolderName + @"\" + newResourceFileName + @"\" + newPicFileName + reName;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        // The program file name is the screen GUID, a dash, the
                                        // program name and ".xml", for example
                                        // "<guid>-Morning.xml". Two programs with the same name
                                        // under one screen therefore map to the same file.
                                        string str_time = zn.Obj.unique_identifier + "-" + pin.Obj.name + ".xml";
                                        // The program is written after all its children's paths
                                        // have been rewritten, so the XML refers to files inside
                                        // the export folder.
                                        GobalData.NodeHelpers.WriteSingleProgramToFile(programPath + "\\" + str_time, pin);
                                        pin.Obj.path = @"\" + panrentFolderName + @"\" + newProgramFileName + @"\" + str_time;
                                        // The matching entry in the screen's item list gets the
                                        // same relative path, so screen.xml points at the program
                                        // file just written.
                                        zn.Obj.Items[i].path = pin.Obj.path;
                                        #endregion
                                    }
                                    i++;
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
                // The whole cloned tree is written last, so it includes every identifier and path
                // changed above. This point is reached only if no exception occurred and every
                // scan file was copied.
                GobalData.NodeHelpers.WriteRootGroupToFile(exportPath + "\\screen.xml", copyScreenNodes);

                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. Folders and files created before the
                // failure are not removed.
                logger.ErrorFormat("OnExportProgram >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 复制文件到目标目录，返回目标文件名
        /// </summary>
        /// <param name="srcPath">源文件路径</param>
        /// <param name="destPath">目标目录</param>
        /// <param name="fixName">不为空时使用源文件名，否则使用文件哈希值作为文件名</param>
        /// <param name="bw">进度通知</param>
        /// <returns></returns>
        private string OnCopyFile(string srcPath, string destPath, string fixName, BackgroundWorker bw = null)
        {
            // An empty source or target returns "". Callers read that result as "no file copied".
            if (string.IsNullOrEmpty(srcPath) || string.IsNullOrEmpty(destPath)) return "";
            #region 复制文件
            try
            {
                // Backslashes are turned into forward slashes before hashing and opening. Windows
                // file APIs accept either separator.
                srcPath = srcPath.Replace('\\', '/');

                // This base name is used only in the progress text shown through bw.
                string typeString = Path.GetFileNameWithoutExtension(srcPath);

                long fileSize = 0;
                // The MD5 of the file's content becomes the default target name, so two sources
                // with equal content map to one target file. The size output is not used
                // afterwards.
                string strHashName = FormPublicMethod.OnGetMD5HashFromFile(srcPath, out fileSize);//获取文件名
                string fileExtension = Path.GetExtension(srcPath);//获取文件后缀名
                string reName = strHashName;
                // When fixName is given, the source base name is used instead, and fixName is
                // emptied so nothing is appended. The result is then the plain base name plus
                // extension.
                if (!string.IsNullOrEmpty(fixName))
                {
                    reName = Path.GetFileNameWithoutExtension(srcPath);
                    fixName = "";
                }
                // The target is opened with FileMode.Create, which truncates any existing file to
                // zero length. This means the length comparison below only matches when the source
                // is empty, and an empty source leaves an empty target.
                using (FileStream fs = File.OpenRead(srcPath))
                {
                    //创建下载文件 
                    using (FileStream fileStream = new FileStream(destPath + "\\" + reName + fixName + fileExtension, FileMode.Create))
                    {
                        //实际长度与文件的长度不同时 重传                            
                        if (fileStream.Length != fs.Length)
                        {
                            // The buffer holds 1024 times GobalData.USBBuffer bytes, and total is
                            // the number of whole buffers in the file. For example, a USBBuffer of
                            // 64 gives a 65536-byte buffer, and a 200000-byte file gives a total
                            // of 3.
                            byte[] buffer = new byte[1024 * GobalData.USBBuffer];
                            long total = fs.Length / buffer.Length;
                            int completed = 0;
                            int progressPercentage = 0;
                            while (true)
                            {
                                //将读取的文件，写入内存缓冲  
                                int contentLength = fs.Read(buffer, 0, buffer.Length);
                                if (contentLength <= 0) { break; }
                                //下载进度
                                if (bw != null)
                                {
                                    // The percentage is taken before completed is incremented.
                                    // With a total of 3, the four reads report 0, 33, 66 and 100.
                                    // When the file is smaller than one buffer, total is 0 and
                                    // every report shows 0.
                                    if (total > 0)
                                    {
                                        progressPercentage = (int)((completed * 100) / total);
                                        completed += 1;
                                    }
                                    // The progress label joins the localized "Upload file" text,
                                    // the source base name and the percentage.
                                    bw.ReportProgress(progressPercentage, GobalData.allcatalog.GetString("Upload file") + typeString + " " + progressPercentage + "%");
                                }
                                fileStream.Write(buffer, 0, contentLength);
                            }
                            //置空缓冲区 关闭文件  
                            fileStream.Flush();
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                    }
                    fs.Close();
                    fs.Dispose();
                }
                // The returned name starts with a backslash, so callers can append it straight to
                // a folder path, for example "\<md5>.png".
                return "\\" + reName + fixName + fileExtension;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing source or a locked target, is logged and returns
                // "". A target file created before the failure is left in place.
                logger.ErrorFormat("OnCopyFile >> ERROR>{0:s}", ex.Message);
                return "";
            }
            #endregion
        }
        /// <summary>
        /// Returns the project name if no directory by that name exists under path. Otherwise it
        /// appends 1, 2 and so on. For example, if "Demo" and "Demo1" exist, it returns "Demo2".
        /// Only directories are checked, and nothing is created here.
        /// </summary>
        private string OnGetExportProjectFolderName(string path)
        {
            string folderName = GobalData.LoadProjectName;
            int i = 1;
            string exportScreenPath = Path.Combine(path, folderName);

            if (!Directory.Exists(exportScreenPath))
            {
                return folderName;
            }
            else
            {
                //如果存在则循环查找
                string forderName = "";
                // The loop rebuilds the candidate before testing it again, and it ends as soon as
                // a free name is found.
                while (Directory.Exists(exportScreenPath))
                {
                    forderName = folderName + i.ToString();
                    exportScreenPath = Path.Combine(path, forderName);
                    i++;
                }
                return forderName;
            }
        }
        /// <summary>
        /// Starts at "prj_1". If that exists, the loop tests prj_1 again and then continues with
        /// prj_2, prj_3 and so on, returning the first free one. For example, if only prj_1 exists,
        /// it returns "prj_2".
        /// </summary>
        private string OnGetSaveAsProjectFolderName(string path)
        {
            string folderName = "prj_";
            int i = 1;
            string saveAsScreenPath = Path.Combine(path, folderName + i.ToString());

            if (!Directory.Exists(saveAsScreenPath))
            {
                return folderName + i.ToString();
            }
            else
            {
                //如果存在则循环查找
                string forderName = "";
                while (Directory.Exists(saveAsScreenPath))
                {
                    forderName = folderName + i.ToString();
                    saveAsScreenPath = Path.Combine(path, forderName);
                    i++;
                }
                return forderName;
            }
        }
        /// <summary>
        /// Works the same way as the project folder name, using the "_Config" suffix. For example,
        /// if "Demo_Config" exists, it tries "Demo_Config1" next.
        /// </summary>
        private string OnExportScreenParametersFolderName(string path)
        {
            string folderName = GobalData.LoadProjectName + "_Config";
            int i = 1;
            string exportScreenPath = Path.Combine(path, folderName);

            if (!Directory.Exists(exportScreenPath))
            {
                return folderName;
            }
            else
            {
                //如果存在则循环查找
                string forderName = "";
                while (Directory.Exists(exportScreenPath))
                {
                    forderName = folderName + i.ToString();
                    exportScreenPath = Path.Combine(path, forderName);
                    i++;
                }
                return forderName;
            }
        }
        #endregion
        #region USB播放节目单
        /// <summary>
        /// 复制文件夹下文件
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="aimPath"></param>
        private bool OnUSBPlayProgramCopyDirSourceFile(string srcPath, string aimPath)
        {
            // An empty aimPath makes the index below throw, and the catch returns false. The
            // trailing separator added here lets later code add a file or folder name straight
            // onto the end.
            try
            {
                // 检查目标目录是否以目录分割符结束，如果不是则添加之
                if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar)
                    aimPath += Path.DirectorySeparatorChar;
                // 判断目标目录是否存在，如果不存在则新建之
                if (!Directory.Exists(aimPath))
                    Directory.CreateDirectory(aimPath);

                // 递归复制文件
                string[] fileList = Directory.GetFileSystemEntries(srcPath);
                // Subfolders are copied by calling this method again with a matching target
                // subfolder. The first failure at any depth stops the whole copy with false, and
                // files copied before it stay in place.
                foreach (string file in fileList)
                {
                    // 判断是否为文件夹
                    if (Directory.Exists(file))
                    {
                        bool re = OnUSBPlayProgramCopyDirSourceFile(file, aimPath + Path.GetFileName(file));
                        if (!re)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //复制文件
                        FileInfo info = new FileInfo(file);
                        // Files over 10 × 1048576 = 10485760 bytes are copied with
                        // FormPublicMethod.OnCopyBigFile. Smaller ones use File.Copy, which
                        // overwrites any existing target.
                        if (info.Length > 10 * 1048576)//大于10M需要使用大文件拷贝
                        {
                            bool re = FormPublicMethod.OnCopyBigFile(file, aimPath + Path.GetFileName(file));
                            if (!re)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            File.Copy(file, aimPath + Path.GetFileName(file), true);
                        }
                        // Only files are counted. Because the count is a field, it keeps
                        // increasing across the recursive calls. usbUploadFileTotal is not set in
                        // this method and must be set before the copy starts. For example, 3 of 12
                        // files gives 25.
                        usbUploadFileCount++;
                        int val = (int)(((double)usbUploadFileCount / usbUploadFileTotal) * 100);
                        OnStatusProgressShow(val);
                    }
                }
                return true;
            }
            catch
            {
                // Any exception ends the copy with false, without logging.
                return false;
            }
        }
        #region 跨线程控制USB状态栏进度条
        /// <summary>
        /// 状态栏进度条
        /// </summary>
        /// <param name="val">进度条值</param>
        private void OnStatusProgressShow(int val)
        {
            // This may be called from a worker thread. BeginInvoke posts the progress-bar update
            // to the form's UI thread and returns without waiting for it. It needs the form's
            // window handle to exist.
            MethodInvoker ani = delegate
            {
                TSE_Down.ProgressBarContent = val;
            };
            this.BeginInvoke(ani);
        }
        #endregion
        #endregion
    }
}
