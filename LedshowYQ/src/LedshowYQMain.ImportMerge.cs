/*
 * Imports the screens of an exported folder into the workspace tree, and handles quitting and
 * closing the main form. The import reads screen.xml, walks each group and screen, and looks for a
 * workspace screen with the same serial, barcode, identifier or IP. On a match it asks whether to
 * overwrite. It then clones the screen, rewrites each stored file path to sit under the project
 * folder, and copies the files there. IsInsideProjectPath is checked before every copy that uses a
 * rewritten path. The quit menu item and FormClosing prompt according to video conversion state
 * and the programSaved flag, then end the process with Kill. OnFormClosed releases native handles,
 * images and unmanaged buffers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using DALLANO.SerialComm;
using YBObjectPreview;

namespace LedshowYQ {
    public partial class LedshowYQMain : Form, IMessageFilter {
        /// <summary>
        /// 节目导入
        /// </summary>
        /// <param name="srcPath"></param>
        /// <param name="aimPath"></param>
        /// <returns></returns>
        bool OnImportInsertDirSourceFile(string srcPath, string aimPath, LedCommThreadType type, out IDictionary<string, IList<ScreenNode>> mesgs) {
            // mesgs is assigned before the try, so the caller always gets a dictionary. Its two
            // entries are only added after the whole walk succeeds, so on a false result it is
            // empty.
            mesgs = new Dictionary<string, IList<ScreenNode>>();
            // Any exception in the walk lands in the bare catch at the end and becomes false: a
            // bad cast, a missing copy source or destination folder, or an IOException thrown
            // below. Groups and screens already added to the workspace before the failure stay
            // there.
            try {
                // IPList collects the workspace screens matched by unique identifier or by IP. A
                // serial or barcode match is not added here.
                IList<ScreenNode> IPList = new List<ScreenNode>();
                IList<ScreenNode> PIDList = new List<ScreenNode>();
                // Makes sure aimPath ends with a separator. An empty aimPath throws an index
                // exception here, which the catch turns into false.
                if (aimPath[aimPath.Length - 1] != Path.DirectorySeparatorChar) {
                    aimPath += Path.DirectorySeparatorChar;
                }
                if (!Directory.Exists(aimPath)) {
                    Directory.CreateDirectory(aimPath);
                }
                // screen.xml is read from srcPath itself, and srcPath is then cut back to its
                // parent folder. That parent is the root that every relative path below is tried
                // against. Example: "D:\exp\pkg" gives the file "D:\exp\pkg\screen.xml" and
                // srcPath "D:\exp". A srcPath without any separator makes Substring throw.
                string selectFilePath = srcPath + "\\screen.xml";
                srcPath = srcPath.Substring(0, srcPath.LastIndexOf(Path.DirectorySeparatorChar));
                ObservableCollection<AbstractTreeNode> screens = GobalData.NodeHelpers.ReadScreenProgramFromFile(selectFilePath, srcPath);
                // screens[0] is the root, and each of its children is cast to GroupNode, so any
                // other node type there throws and ends the import.
                for (int i = 0; i < screens[0].Children.Count; i++) {
                    GroupNode group = (GroupNode)screens[0].Children[i];
                    // Source groups with no children add nothing and are skipped.
                    if (group.Children.Count <= 0) {
                        continue;
                    }
                    // The new group copies the source group's name, checked state, lock state and
                    // identifier. Only screens that do not overwrite an existing one are put into
                    // it.
                    GroupNode tempGroup = new GroupNode();
                    GroupType tempGroupType = new GroupType();
                    tempGroupType.name = group.Obj.name;
                    tempGroupType.is_checked = group.Obj.is_checked;
                    tempGroupType.locked = group.Obj.locked;
                    tempGroupType.unique_identifier = group.Obj.unique_identifier;
                    tempGroup.Obj = tempGroupType;
                    // After the search, temp_screen holds the matched workspace screen. If nothing
                    // matched, it holds the last workspace screen visited, or null when the
                    // workspace has no screens.
                    ScreenNode temp_screen = null;
                    foreach (object item in group.Children) {
                        if (item is ScreenNode) {
                            // Reset for each imported screen so a match from the previous screen
                            // is not carried over.
                            temp_screen = null;
                            bool isMatch = false;
                            bool matchIP = false;
                            ScreenNode screenNode = (ScreenNode)item;
                            for (int j = 0; j < GobalData.ScreenNodes[0].Children.Count; j++) {
                                GroupNode group1 = (GroupNode)GobalData.ScreenNodes[0].Children[j];
                                foreach (object iten_child in group1.Children) {
                                    if (iten_child is ScreenNode) {
                                        temp_screen = (ScreenNode)iten_child;
                                        // The match rule depends on the imported screen. Without a
                                        // seq_id and barcode, each workspace screen is compared
                                        // first by unique_identifier and then by ip. Otherwise a
                                        // workspace screen matches when its non-empty seq_id or
                                        // its non-empty barcode equals the imported one.
                                        if ((string.IsNullOrEmpty(screenNode.Obj.seq_id) && string.IsNullOrEmpty(screenNode.Obj.barcode)))
                                        {
                                            if (temp_screen.Obj.unique_identifier.Equals(screenNode.Obj.unique_identifier)) {
                                                IPList.Add(temp_screen);
                                                isMatch = true;
                                                // The break leaves the inner foreach and the check
                                                // after it ends the group loop, so temp_screen
                                                // holds the matched screen.
                                                break;
                                            }
                                            // An IP-only match sets matchIP, not isMatch. It
                                            // therefore never triggers the overwrite prompt, and
                                            // the imported screen is added as a new screen with
                                            // its binding locked further down.
                                            if (temp_screen.Obj.ip.Equals(screenNode.Obj.ip)) {
                                                IPList.Add(temp_screen);
                                                matchIP = true;
                                                break;
                                            }
                                        } else if (!string.IsNullOrEmpty(temp_screen.Obj.seq_id) && temp_screen.Obj.seq_id.Equals(screenNode.Obj.seq_id) || !string.IsNullOrEmpty(temp_screen.Obj.barcode) && temp_screen.Obj.barcode.Equals(screenNode.Obj.barcode)) {
                                            isMatch = true;
                                            break;
                                        }
                                    }
                                }
                                // Stops scanning further workspace groups once either kind of
                                // match has been found.
                                if (isMatch || matchIP) {
                                    break;
                                }
                            }
                            // needDelete becomes true only when a match asks and the user answers
                            // Yes. Answering No skips this imported screen entirely and moves to
                            // the next child of the source group.
                            bool needDelete = false;
                            if (isMatch) {
                                string caption = GobalData.allcatalog.GetString("Choose");
                                string question = GobalData.allcatalog.GetString("Yes to overwrite, No to continue.");
                                DialogResult dialog = MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                                if (dialog == DialogResult.Yes) {
                                    needDelete = true;
                                } else {
                                    continue;
                                }
                            }
                            // The later steps read paths from screenNode's children and write
                            // results to the same positions in the clone. This relies on the clone
                            // keeping its child and Items order identical to the source.
                            ScreenNode temp_screen1 = (ScreenNode)screenNode.Clone();
                            // An imported screen without an identifier gets a fresh GUID so it can
                            // be told apart from existing screens.
                            if (string.IsNullOrEmpty(temp_screen1.Obj.unique_identifier)) {
                                temp_screen1.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            // Lookup order for the scan file: srcPath plus scan_path, then srcPath
                            // with projectPath, projectResourcePath and projectResourceScanPath in
                            // between. After that it tries the current ProjectPath, ProjectPath
                            // plus projectPath, and ProjectPath plus projectProgramListPath. If
                            // none exists, the screen is skipped.
                            string srcScreenPath = srcPath + screenNode.Obj.scan_path;
                            if (!File.Exists(srcScreenPath)) {
                                srcScreenPath = srcPath + GobalData.projectPath + screenNode.Obj.scan_path;
                                if (!File.Exists(srcScreenPath)) {
                                    srcScreenPath = srcPath + GobalData.projectResourcePath + screenNode.Obj.scan_path;
                                    if (!File.Exists(srcScreenPath)) {
                                        srcScreenPath = srcPath + GobalData.projectResourceScanPath + screenNode.Obj.scan_path;
                                    }
                                }
                                if (!File.Exists(srcScreenPath)) {
                                    srcScreenPath = GobalData.ProjectPath + screenNode.Obj.scan_path;
                                    if (!File.Exists(srcScreenPath)) {
                                        srcScreenPath = GobalData.ProjectPath + GobalData.projectPath + screenNode.Obj.scan_path;
                                    }
                                    if (!File.Exists(srcScreenPath)) {
                                        srcScreenPath = GobalData.ProjectPath + GobalData.projectProgramListPath + screenNode.Obj.scan_path;
                                    }
                                }
                                if (!File.Exists(srcScreenPath)) {
                                    continue;
                                }
                            }
                            string aimScanPath = temp_screen1.Obj.scan_path;
                            // Rewrites the path by dropping its first two backslash-separated
                            // segments and putting projectPath in front. Example:
                            // "\pkg\scan\a.scan" splits into "", "pkg", "scan" and "a.scan", so aa
                            // becomes "\scan\a.scan". A path with two or fewer segments leaves aa
                            // empty.
                            string[] result = temp_screen1.Obj.scan_path.Split('\\');
                            string aa = "";
                            for (int p = 2; p < result.Length; p++) {
                                aa = aa + "\\" + result[p];
                            }
                            temp_screen1.Obj.scan_path = GobalData.projectPath + aa;
                            // A rewritten path that resolves outside ProjectPath skips this screen
                            // before any file is copied for it.
                            if (!IsInsideProjectPath(temp_screen1.Obj.scan_path)) {
                                continue;
                            }
                            // The copy overwrites an existing file. If the destination folder does
                            // not exist, File.Copy throws and the whole import returns false.
                            File.Copy(srcScreenPath, GobalData.ProjectPath + temp_screen1.Obj.scan_path, true);
                            // A screen with no programs gets one new program. It is created from
                            // the clone's settings, added to its Items, inserted as a tree node
                            // and marked checked.
                            if (screenNode.Children == null || screenNode.Children.Count <= 0) {
                                ScreenProgramType programType = GobalData.xmlHelper.OnCreateProgram(temp_screen1.Obj, 0);
                                temp_screen1.Obj.Items.Add(programType);
                                ProgramInfoNode programNode = GobalData.xmlHelper.OnInsertProgram(ref temp_screen1, programType);
                                programNode.Obj.is_checked = 1;
                            } else {
                                // The index k is used for screenNode.Children,
                                // temp_screen1.Obj.Items and temp_screen1.Children alike, so those
                                // three lists must line up position by position.
                                for (int k = 0; k < screenNode.Children.Count; k++) {
                                    if (screenNode.Children[k] is ProgramInfoNode) {
                                        ProgramInfoNode tempProgram = (ProgramInfoNode)screenNode.Children[k];
                                        // The original path is kept for the file lookup, while the
                                        // rewritten one is written back onto the source program
                                        // node and then onto the clone's item.
                                        string srcProgramPath = tempProgram.Obj.path;
                                        string[] result1 = tempProgram.Obj.path.Split('\\');
                                        string result2 = "";
                                        for (int p = 2; p < result1.Length; p++) {
                                            result2 = result2 + "\\" + result1[p];
                                        }
                                        tempProgram.Obj.path = GobalData.projectPath + result2;
                                        // Lookup order for the program file: srcPath, srcPath plus
                                        // projectPath, srcPath plus projectProgramListPath, and
                                        // then the same three under ProjectPath. Unlike the scan
                                        // file, a program file found nowhere is not skipped.
                                        // File.Copy throws instead, and the import returns false.
                                        string oldPath = srcPath + srcProgramPath;
                                        if (!File.Exists(oldPath)) {
                                            oldPath = srcPath + GobalData.projectPath + srcProgramPath;
                                            if (!File.Exists(oldPath)) {
                                                oldPath = srcPath + GobalData.projectProgramListPath + srcProgramPath;
                                            }
                                        }
                                        if (!File.Exists(oldPath)) {
                                            oldPath = GobalData.ProjectPath + srcProgramPath;
                                            if (!File.Exists(oldPath)) {
                                                oldPath = GobalData.ProjectPath + GobalData.projectPath + srcProgramPath;
                                            }
                                            if (!File.Exists(oldPath)) {
                                                oldPath = GobalData.ProjectPath + GobalData.projectProgramListPath + srcProgramPath;
                                            }
                                        }
                                        // Here a path outside the project folder throws rather
                                        // than skipping, so the whole import returns false.
                                        // Screens already merged stay.
                                        if (!IsInsideProjectPath(tempProgram.Obj.path)) {
                                            throw new IOException("Program path is outside the project folder.");
                                        }
                                        File.Copy(oldPath, GobalData.ProjectPath + tempProgram.Obj.path, true);
                                        // Carries the rewritten program path into the clone's item
                                        // at the same index k.
                                        temp_screen1.Obj.Items[k].path = tempProgram.Obj.path;
                                        // The GUID fallback for a program is applied to the source
                                        // program node, not to the clone's.
                                        if (string.IsNullOrEmpty(tempProgram.Obj.unique_identifier)) {
                                            tempProgram.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                        }
                                        if (tempProgram.Children != null && tempProgram.Children.Count > 0) {
                                            for (int a = 0; a < tempProgram.Children.Count; a++) {
                                                // Picture, video, clock and database windows take
                                                // the clone's node at the same position [k][a] and
                                                // work on it. Time, countdown, sensor and border
                                                // windows only receive a GUID on the source node.
                                                if (tempProgram.Children[a] is PictureNode) {
                                                    PictureNode picNode = (PictureNode)tempProgram.Children[a];
                                                    PictureNode temp_node = (PictureNode)temp_screen1.Children[k].Children[a];
                                                    if (string.IsNullOrEmpty(temp_node.Obj.unique_identifier)) {
                                                        temp_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                    // For a BMP window no file is copied, and the first
                                                    // unit's file_path is cleared. This assumes the
                                                    // clone's node has at least one unit.
                                                    if (picNode.Obj.window_type == (int)WindowType.BMP) {
                                                        PictureUnitType unitType = temp_node.Obj.Items[0];
                                                        unitType.file_path = "";
                                                    } else {
                                                        for (int b = 0; b < temp_node.Obj.Items.Count; b++) {
                                                            PictureUnitType picUnitType = temp_node.Obj.Items[b];
                                                            // Lookup order for each picture unit: the stored
                                                            // path as it is, then srcPath plus the path, srcPath
                                                            // plus projectPath, and srcPath plus
                                                            // projectResourcePath. A unit found nowhere is
                                                            // removed from the clone.
                                                            string srcPicPath = picUnitType.file_path;
                                                            if (!File.Exists(srcPicPath)) {
                                                                srcPicPath = srcPath + picUnitType.file_path;
                                                                if (!File.Exists(srcPicPath)) {
                                                                    srcPicPath = srcPath + GobalData.projectPath + picUnitType.file_path;
                                                                    if (!File.Exists(srcPicPath)) {
                                                                        srcPicPath = srcPath + GobalData.projectResourcePath + picUnitType.file_path;
                                                                    }
                                                                    if (!File.Exists(srcPicPath)) {
                                                                        // Removing the item steps b back so the unit that
                                                                        // slides into slot b is still visited.
                                                                        temp_node.Obj.Items.Remove(temp_node.Obj.Items[b]);
                                                                        b--;
                                                                        continue;
                                                                    }
                                                                }
                                                            }
                                                            // The rewrite is applied to the stored file_path
                                                            // even when the file was found at that path
                                                            // directly. Example: "C:\a\b\c.png" becomes
                                                            // projectPath + "\b\c.png".
                                                            string[] result3 = picUnitType.file_path.Split('\\');
                                                            string result4 = "";
                                                            for (int p = 2; p < result3.Length; p++) {
                                                                result4 = result4 + "\\" + result3[p];
                                                            }
                                                            picUnitType.file_path = GobalData.projectPath + result4;
                                                            // A unit whose rewritten path resolves outside the
                                                            // project folder is dropped, and b is stepped back
                                                            // the same way as for a missing file.
                                                            if (!IsInsideProjectPath(picUnitType.file_path)) {
                                                                temp_node.Obj.Items.Remove(temp_node.Obj.Items[b]);
                                                                b--;
                                                                continue;
                                                            }
                                                            File.Copy(srcPicPath, GobalData.ProjectPath + picUnitType.file_path, true);
                                                        }
                                                    }
                                                } else if (tempProgram.Children[a] is VideoNode) {
                                                    VideoNode video = (VideoNode)tempProgram.Children[a];
                                                    VideoNode temp_node = (VideoNode)temp_screen1.Children[k].Children[a];
                                                    if (string.IsNullOrEmpty(temp_node.Obj.unique_identifier)) {
                                                        temp_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                    // The loop bound, the removals and the paths all
                                                    // use the clone's video_unit list.
                                                    for (int b = 0; b < temp_node.Obj.video_unit.Count; b++) {
                                                        // Uses the same four-step lookup as the picture
                                                        // units, and removes a video unit when no candidate
                                                        // exists.
                                                        string srcPicPath = temp_node.Obj.video_unit[b].file_path;
                                                        if (!File.Exists(srcPicPath)) {
                                                            srcPicPath = srcPath + temp_node.Obj.video_unit[b].file_path;
                                                            if (!File.Exists(srcPicPath)) {
                                                                srcPicPath = srcPath + GobalData.projectPath + temp_node.Obj.video_unit[b].file_path;
                                                                if (!File.Exists(srcPicPath)) {
                                                                    srcPicPath = srcPath + GobalData.projectResourcePath + temp_node.Obj.video_unit[b].file_path;
                                                                }
                                                                if (!File.Exists(srcPicPath)) {
                                                                    temp_node.Obj.video_unit.Remove(temp_node.Obj.video_unit[b]);
                                                                    b--;
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                        string[] result5 = temp_node.Obj.video_unit[b].file_path.Split('\\');
                                                        string result6 = "";
                                                        for (int p = 2; p < result5.Length; p++) {
                                                            result6 = result6 + "\\" + result5[p];
                                                        }
                                                        // The rewritten video path is stored on the clone's
                                                        // unit before the containment check, so the check
                                                        // and the copy both see the new value.
                                                        temp_node.Obj.video_unit[b].file_path = GobalData.projectPath + result6;
                                                        if (!IsInsideProjectPath(temp_node.Obj.video_unit[b].file_path)) {
                                                            temp_node.Obj.video_unit.Remove(temp_node.Obj.video_unit[b]);
                                                            b--;
                                                            continue;
                                                        }
                                                        File.Copy(srcPicPath, GobalData.ProjectPath + temp_node.Obj.video_unit[b].file_path, true);
                                                    }
                                                } else if (tempProgram.Children[a] is TimeNode) {
                                                    TimeNode time = (TimeNode)tempProgram.Children[a];
                                                    if (string.IsNullOrEmpty(time.Obj.unique_identifier)) {
                                                        time.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                } else if (tempProgram.Children[a] is ClockNode) {
                                                    ClockNode clock = (ClockNode)tempProgram.Children[a];
                                                    ClockNode temp_node = (ClockNode)temp_screen1.Children[k].Children[a];
                                                    if (string.IsNullOrEmpty(temp_node.Obj.unique_identifier)) {
                                                        temp_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                    // A positive clock_style points the background at
                                                    // "<style>.png" in the image\clock folder of the
                                                    // application base directory. Example: style 3 gives
                                                    // BaseDirectory + "image\clock\3.png". A style of
                                                    // zero or below clears bg_pic. The file's existence
                                                    // is not checked.
                                                    if (temp_node.Obj.clock_style > 0) {
                                                        string file = Convert.ToString(temp_node.Obj.clock_style) + ".png";
                                                        string path = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\";
                                                        file = path + file;
                                                        temp_node.Obj.bg_pic = file;
                                                    } else {
                                                        temp_node.Obj.bg_pic = "";
                                                    }
                                                } else if (tempProgram.Children[a] is CountDownNode) {
                                                    CountDownNode countDown = (CountDownNode)tempProgram.Children[a];
                                                    if (string.IsNullOrEmpty(countDown.Obj.unique_identifier)) {
                                                        countDown.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                } else if (tempProgram.Children[a] is SensorNode) {
                                                    SensorNode sensor = (SensorNode)tempProgram.Children[a];
                                                    if (string.IsNullOrEmpty(sensor.Obj.unique_identifier)) {
                                                        sensor.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                } else if (tempProgram.Children[a] is DatabaseNode) {
                                                    DatabaseNode database = (DatabaseNode)tempProgram.Children[a];
                                                    DatabaseNode temp_node = (DatabaseNode)temp_screen1.Children[k].Children[a];
                                                    if (string.IsNullOrEmpty(temp_node.Obj.unique_identifier)) {
                                                        temp_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                    // If the spreadsheet is not found at its stored path
                                                    // or under the source parent, its path is cleared.
                                                    // A cleared path, or one rooted at a drive or share,
                                                    // is not copied.
                                                    string srcExcelPath = temp_node.Obj.path;
                                                    if (!File.Exists(srcExcelPath)) {
                                                        srcExcelPath = srcPath + temp_node.Obj.path;
                                                        if (!File.Exists(srcExcelPath)) {
                                                            temp_node.Obj.path = "";
                                                        }
                                                    }
                                                    // Unlike the other media, the spreadsheet path is
                                                    // not rewritten. It is copied to ProjectPath plus
                                                    // its stored path. Example: "\data\t.xls" has root
                                                    // "\", which trims to empty, so it is copied.
                                                    // "C:\t.xls" has root "C:\", which trims to "C:", so
                                                    // it is not copied.
                                                    if (!string.IsNullOrEmpty(temp_node.Obj.path) && Path.GetPathRoot(temp_node.Obj.path).Trim('\\', '/').Length == 0) {
                                                        if (!IsInsideProjectPath(temp_node.Obj.path)) {
                                                            // A spreadsheet path that escapes the project folder
                                                            // throws, and the import returns false.
                                                            throw new IOException("Spreadsheet path is outside the project folder.");
                                                        }
                                                        File.Copy(srcExcelPath, GobalData.ProjectPath + temp_node.Obj.path, true);
                                                    }
                                                } else if (tempProgram.Children[a] is BroderNode) {
                                                    BroderNode broder = (BroderNode)tempProgram.Children[a];
                                                    if (string.IsNullOrEmpty(broder.Obj.unique_identifier)) {
                                                        broder.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // An IP match locks the binding of both the imported screen and the
                            // matched workspace screen.
                            temp_screen1.Obj.binding_status = matchIP ? (int)BindingStatus.LockAll : temp_screen1.Obj.binding_status;
                            // When nothing matched by IP, both assignments write back the screen's
                            // existing status, so nothing changes.
                            if (temp_screen != null) {
                                temp_screen.Obj.binding_status = matchIP ? (int)BindingStatus.LockAll : temp_screen.Obj.binding_status;
                            }
                            // For an overwrite, temp_screen1 replaces the matched workspace screen
                            // in its group instead of being added to tempGroup.
                            if (needDelete) {
                                for (int j = 0; j < GobalData.ScreenNodes[0].Children.Count; j++) {
                                    GroupNode group1 = (GroupNode)GobalData.ScreenNodes[0].Children[j];
                                    // IndexOf compares by reference, so only the group that
                                    // actually holds the matched workspace screen gets the
                                    // replacement, at the same position.
                                    int index = group1.Children.IndexOf(temp_screen);
                                    if (index >= 0) {
                                        group1.Children[index] = temp_screen1;
                                        break;
                                    }
                                }
                                temp_screen = temp_screen1;
                            } else {
                                // Screens that did not match, and screens that matched only by IP,
                                // go into the new group as additional screens.
                                tempGroup.Children.Add(temp_screen1);
                            }
                        }
                    }
                    // A group whose screens were all skipped or all used as overwrites is not
                    // added.
                    if (tempGroup.Children.Count <= 0) {
                        continue;
                    }
                    // The group is appended as a new top-level group even if a workspace group
                    // with the same name or identifier already exists.
                    GobalData.ScreenNodes[0].Children.Add(tempGroup);
                }
                // The caller reads the matched screens under the "IP" key and a second list under
                // the "PID" key.
                mesgs.Add("IP", IPList);
                mesgs.Add("PID", PIDList);
                // Marks the workspace as unsaved so quitting or closing asks whether to save.
                programSaved = false;
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Resolves ProjectPath plus the relative path to a full path and requires it to start with
        /// the project folder plus a separator, ignoring case. Example: with ProjectPath "D:\proj",
        /// "\scan\a" gives "D:\proj\scan\a", which is inside, while "\..\x" gives "D:\x", which is
        /// not. The project folder itself is outside, because "D:\proj" lacks the trailing
        /// separator. A path with invalid characters throws to the caller.
        /// </summary>
        private static bool IsInsideProjectPath(string relativePath) {
            // An empty ProjectPath falls back to the current directory as the base.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(GobalData.ProjectPath) ? "." : GobalData.ProjectPath);
            // Trimming and re-adding exactly one separator keeps a sibling folder such as
            // "D:\project2" from passing as inside "D:\proj".
            basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(GobalData.ProjectPath + relativePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        void OnQuitToolStripMenuItemClick(object sender, EventArgs e) {
            try {
                string hostexePath = Application.ExecutablePath;
                string appPath = Application.StartupPath + "\\DogForm\\appPath.txt";
                // On the first run the flag is cleared and the workspace is treated as unsaved, so
                // the save prompt appears.
                if (GobalData.AppSoftConfigInfo.FirstRun) {
                    GobalData.AppSoftConfigInfo.FirstRun = false;
                    this.programSaved = false;
                }
                DialogResult result;
                // While a video conversion is running or files are still queued, OK stops media
                // playback, deletes the partial output file, saves the settings and exits. Cancel
                // returns without quitting. Any other answer falls through to the save prompts
                // below.
                if (GobalData.Poem.converting || GobalData.Poem.FileInfos.Count > 0) {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Video is converting ,weather to quit?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK) {
                        int stpmedia = YBLedContentData.stopMediaFile();
                        if (File.Exists(GobalData.Poem.convertDestName)) {
                            File.Delete(GobalData.Poem.convertDestName);
                        }
                        OnSaveConfigSettingsXmlDoc();
                        if (GobalData.RestartApp) {
                            // The launcher file is truncated and then receives the executable
                            // path, which the watchdog is also started with.
                            using (StreamWriter writer = new StreamWriter(appPath)) {
                                writer.Write("");
                                writer.Write(hostexePath);
                            }
                            // The executable path is passed to the launched program. This process
                            // is then killed.
                            Process.Start(GobalData.appPath + "\\DogForm\\WatchdogForm.exe", hostexePath);
                            // Kill ends the process at once, so nothing after this call runs.
                            Process.GetCurrentProcess().Kill();
                        } else {
                            Process.GetCurrentProcess().Kill();
                        }
                    } else if (result == DialogResult.Cancel) {
                        return;
                    }
                }
                // With saved work only a confirmation is asked. Otherwise Yes saves and exits, No
                // exits without saving, and Cancel keeps the program open.
                if (this.programSaved) {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Are you sure you exit the program?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK) {
                        if (GobalData.RestartApp) {
                            using (StreamWriter writer = new StreamWriter(appPath)) {
                                writer.Write("");
                                writer.Write(hostexePath);
                            }
                            Process.Start(GobalData.appPath + "\\DogForm\\WatchdogForm.exe", hostexePath);
                            Process.GetCurrentProcess().Kill();
                        } else {
                            Process.GetCurrentProcess().Kill();
                        }
                    } else if (result == DialogResult.Cancel) {
                        return;
                    }
                } else {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Save the program before exist?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes) {
                        OnSaveConfigSettingsXmlDoc();
                        if (GobalData.RestartApp) {
                            using (StreamWriter writer = new StreamWriter(appPath)) {
                                writer.Write("");
                                writer.Write(hostexePath);
                            }
                            Process.Start(GobalData.appPath + "\\DogForm\\WatchdogForm.exe", hostexePath);
                            Process.GetCurrentProcess().Kill();
                        } else {
                            Process.GetCurrentProcess().Kill();
                        }
                    } else if (result == DialogResult.No) {
                        if (GobalData.RestartApp) {
                            using (StreamWriter writer = new StreamWriter(appPath)) {
                                writer.Write("");
                                writer.Write(hostexePath);
                            }
                            Process.Start(GobalData.appPath + "\\DogForm\\WatchdogForm.exe", hostexePath);
                            Process.GetCurrentProcess().Kill();
                        } else {
                            Process.GetCurrentProcess().Kill();
                        }
                    } else if (result == DialogResult.Cancel) {
                        return;
                    }
                }
            } catch (Exception ex) {
                // Any exception while quitting is logged and still ends the process.
                logger.ErrorFormat("OnQuitToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
                Process.GetCurrentProcess().Kill();
            }
        }

        void OnFormClosing(object sender, FormClosingEventArgs e) {
            try {
                if (GobalData.AppSoftConfigInfo.FirstRun) {
                    GobalData.AppSoftConfigInfo.FirstRun = false;
                    this.programSaved = false;
                }
                DialogResult result;
                // Unlike the quit menu item, OK here saves the settings first and then stops the
                // media, deletes the partial output and makes the YBConvert call before killing
                // the process.
                if (GobalData.Poem.converting || GobalData.Poem.FileInfos.Count > 0) {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Video is converting ,weather to quit?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK) {
                        OnSaveConfigSettingsXmlDoc();
                        int ret = YBLedContentData.stopMediaFile();
                        if (File.Exists(GobalData.Poem.convertDestName)) {
                            File.Delete(GobalData.Poem.convertDestName);
                        }
                        YBConvert.com_excel_Free_thread(GobalData.ExcelIndex);
                        Process.GetCurrentProcess().Kill();
                    } else if (result == DialogResult.Cancel) {
                        // Setting e.Cancel keeps the form open. The return skips the save prompts.
                        e.Cancel = true;
                        return;
                    }
                }
                // Unsaved work includes a pending change in the design view. The else-if below is
                // the exact negation, so exactly one of the two prompts is shown.
                if (this.programSaved && !this.TopView.designCtrlChanged) {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Are you sure you exit the program?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.OK) {
                        YBConvert.com_excel_Free_thread(GobalData.ExcelIndex);
                        Process.GetCurrentProcess().Kill();
                    } else if (result == DialogResult.Cancel) {
                        e.Cancel = true;
                    }
                } else if (!this.programSaved || this.TopView.designCtrlChanged) {
                    result = MessageBox.Show(GobalData.allcatalog.GetString("Save the program before exist?"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes) {
                        // On Yes, the program files queued in deleteProgramFilePath are deleted
                        // under ProjectPath before the settings are saved. Entries whose file is
                        // missing are passed over.
                        if (this.deleteProgramFilePath.Count > 0) {
                            foreach (string pathfile in this.deleteProgramFilePath) {
                                if (File.Exists(GobalData.ProjectPath + pathfile)) {
                                    File.Delete(GobalData.ProjectPath + pathfile);
                                }
                            }
                        }
                        OnSaveConfigSettingsXmlDoc();
                        YBConvert.com_excel_Free_thread(GobalData.ExcelIndex);
                        Process.GetCurrentProcess().Kill();
                    } else if (result == DialogResult.No) {
                        YBConvert.com_excel_Free_thread(GobalData.ExcelIndex);
                        Process.GetCurrentProcess().Kill();
                    } else if (result == DialogResult.Cancel) {
                        // Cancel keeps the form open. The other answers end the process through
                        // Kill rather than returning.
                        e.Cancel = true;
                    }
                }
            } catch (Exception ex) {
                // On an exception the server status flag is cleared and the error is logged before
                // the process is killed.
                GobalData.g_bServerStatus = false;
                logger.ErrorFormat("OnFormClosing >> ERROR>{0:s}", ex.Message);
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// 在关闭时释放图片控件，以免网络断开不能再继续访问
        /// </summary>
        void OnFormClosed(object sender, FormClosedEventArgs e) {
            // Releases the native libraries' resources first, then the socket, the search handle
            // and the screen handle, and finally the screen library itself.
            YBLedContentData.freeotherfile();
            YBLedContentData.freetxteditfile();
            YBConvert.com_excel_Free_thread(GobalData.ExcelIndex);
            LedshowCommand.LedNetServerLibAPI.ReleaseSock();
            LeshowSecondCommand.NetCommSecondGeneration.destroy_radio(this.SecondSearchHandle);
            Alrerel.DynamicallyPre.LedScreen.DestroyScreen(GobalData.ScreenHandle);
            Alrerel.DynamicallyPre.LedScreen.ScreenLibRelease();
            // Each preview image is disposed, so none of these fields may be used after the form
            // has closed.
            this.YQ3Image.Dispose();
            this.YQ3AEImage.Dispose();
            this.YQ3AImage.Dispose();
            this.YQ1G75Image.Dispose();
            this.YQ1Image.Dispose();
            this.YQ2Image.Dispose();
            this.YQ2AEImage.Dispose();
            this.YQ2AImage.Dispose();
            this.YQ2XImage.Dispose();
            this.YQ5EImage.Dispose();
            this.OVP5EImage.Dispose();
            this.Y04Image.Dispose();
            this.Y08Image.Dispose();
            this.Y2Image.Dispose();
            this.Y2LImage.Dispose();
            this.Y3Image.Dispose();
            this.JTY1ENImage.Dispose();
            this.JTY1Image.Dispose();
            this.JTY1YYENImage.Dispose();
            this.JTY1YYImage.Dispose();
            this.JTY2ENImage.Dispose();
            this.JTY2Image.Dispose();
            this.JTY2YYENImage.Dispose();
            this.JTY2YYImage.Dispose();
            // These buffers are unmanaged memory. FreeHGlobal may be applied only once to each
            // pointer, and only to memory from AllocHGlobal, so nothing may read these pointers
            // afterwards.
            Marshal.FreeHGlobal(GobalData.UDPSearchData);
            Marshal.FreeHGlobal(GobalData.UDPSearchSecondData);
            Marshal.FreeHGlobal(GobalData.OneServerOnlineInfo);
        }
    }
}
