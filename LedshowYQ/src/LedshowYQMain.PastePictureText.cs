/*
 * Copies picture, text and weather panels of a program to the clipboard and pastes them back as
 * new panels under the program selected in the tree. Copying serializes the node with
 * BinaryFormatter, keeps the bytes in copiedClipboardBytes and puts the stream on the clipboard.
 * Reading back succeeds only when the clipboard's audio stream holds exactly those bytes, and it
 * then deserializes a fresh copy from the field. Pasting gives the copy and its items new GUIDs,
 * duplicates text-type files and clones any border tied to the old panel. It then links the copy
 * into the program model and the tree view and registers it and its items with LedScreen. The
 * picture and text paste paths end by selecting the new tree node and clearing programSaved,
 * unless an early return or a caught exception stops them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Alrerel.DynamicallyPre;
using System.Runtime.InteropServices;
using Ledshow.Controller;

using Alrerel.Utils.Helper;
using System.Windows.Forms;
using GNU.Gettext.WinForms;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using GNU.Gettext;
using Alrerel.Utils;

using LedshowYQ.Utils;

using Alrerel.Xml;
using log4net;
using static Alrerel.DynamicallyPre.LedAreaInfo;

namespace LedshowYQ {
    public partial class LedshowYQMain : Form,IMessageFilter {

        /// <summary>
        /// Serializes the whole node graph with BinaryFormatter. The byte copy kept in
        /// copiedClipboardBytes is what OnGetPictureFromClipboard compares the clipboard against,
        /// and it is also what that method deserializes from.
        /// </summary>
        private void OnCopyPictureToClipboard(PictureNode picArea) {

            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, picArea);
            copiedClipboardBytes = ms.ToArray();

            // Clears the clipboard, then stores the same stream twice: once as a
            // Serializable-format object and once as audio data. The paste side reads only the
            // audio stream.
            Clipboard.Clear();
            Clipboard.SetData(DataFormats.Serializable, ms);
            Clipboard.SetAudio(ms); //复制


            // CopyType keeps a reference to the copied node itself, alongside the serialized
            // bytes.
            CopyType = picArea;
        }

        /// <summary>
        /// Pastes the panel last copied by this form, choosing the routine from window_type.
        /// Picture panels go to OnPasterPicturePanel, both plain and extension string panels go to
        /// OnPasterTextPanel, and any other type is ignored.
        /// </summary>
        public void OnPasterPictureClick(object sender, EventArgs e) {

            try {

                // This returns null when the clipboard no longer holds this form's bytes. The
                // window_type access then throws, and the catch below only logs it, so nothing is
                // pasted.
                PictureNode typeNode = OnGetPictureFromClipboard();
                if (typeNode.Obj.window_type == (int)EnumParaWinType.WinTypePic) {
                    OnPasterPicturePanel(typeNode);
                } else if (typeNode.Obj.window_type == (int)EnumParaWinType.WinTypeString) {
                    OnPasterTextPanel(typeNode); 
                } else if (typeNode.Obj.window_type == (int)EnumParaWinType.WinTypeExtensionString) {//扩展弹性文本
                    OnPasterTextPanel(typeNode);
                }

            }catch(Exception ex){
                logger.ErrorFormat("OnPasterPictureClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 把剪切板中的数据转为PictureNode
        /// </summary>
        /// <returns></returns>
        public PictureNode OnGetPictureFromClipboard() {

            PictureNode node = null;

            // The result is null when no audio data is present or the stream is not a
            // MemoryStream, because the as cast yields null.
            MemoryStream ms = Clipboard.GetAudioStream() as MemoryStream;
            // Clipboard content that differs from copiedClipboardBytes in any byte is rejected.
            // Deserializing from the field rather than from the clipboard stream builds a new,
            // independent object graph on each call, so pasting twice yields two separate copies.
            if (ms != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(ms.ToArray(), copiedClipboardBytes)) {
                BinaryFormatter bf = new BinaryFormatter();
                ms = new MemoryStream(copiedClipboardBytes);
                // The as cast yields null when the stored object is not a PictureNode.
                node = bf.Deserialize(ms) as PictureNode;
            }
            return node;
        }

        /// <summary>
        /// Adds a copy of a picture panel to the program that owns the selected tree node. The node
        /// passed in is already a private deserialized copy, so its fields are rewritten in place
        /// rather than cloned again.
        /// </summary>
        private void OnPasterPicturePanel(PictureNode panelPicture) {

            try {
                ProgramInfoNode parentNode = null;
                TreeNode ptreeNode = LeftView.treePanelView.programTreeView.SelectedNode;

                // The old id is kept so that the border belonging to the source panel can still be
                // found below, after the copy gets a new GUID.
                string old_unique_identifier = panelPicture.Obj.unique_identifier;
                //复制一个图片区域
                string picName = "";
                int iIndex = 0;

                // The new GUID is set before the OnCheckAddPanel check. If that check fails, the
                // change remains only on this deserialized copy.
                panelPicture.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                int nameIndex;

                // Level 2 is a program node, so the copy goes under it. At level 3 a panel is
                // selected, and the copy goes under that panel's program. Any other level leaves
                // parentNode null and picName empty.
                if (ptreeNode.Level == 2) { //节目
                    parentNode = (ProgramInfoNode)ptreeNode.Tag;
                    // The return value becomes the copy's z_order, and the out value becomes the
                    // name suffix. For example, nameIndex 3 gives the localized Image/Text label
                    // followed by -3.
                    iIndex = OnGetTreeNodeName(ptreeNode, 3, "Image/Text", out nameIndex);
                    picName = GobalData.allcatalog.GetString("Image/Text") + "-" + nameIndex;
                } else if (ptreeNode.Level == 3) {
                    parentNode = (ProgramInfoNode)ptreeNode.Parent.Tag;
                    iIndex = OnGetTreeNodeName(ptreeNode.Parent, 3, "Image/Text", out nameIndex);
                    picName = GobalData.allcatalog.GetString("Image/Text") + "-" + nameIndex;
                }


                // OnCheckAddPanel can refuse the paste for this program and device type. Returning
                // here leaves the model and the tree unchanged.
                if (!OnCheckAddPanel(parentNode, ScreenNode.Obj.device_type, false)) {
                    return;
                }

                panelPicture.Obj.name = picName;
                panelPicture.Obj.z_order = iIndex;


                // Each item gets a new GUID, and its file is resolved through OnCopyFile.
                // Text-type files are duplicated so the two panels do not share one file. A file
                // that cannot be found leaves file_path as an empty string.
                if (panelPicture.Obj.Items != null) {

                    // The count is read once. The loop only rewrites existing items, so the count
                    // cannot change during it.
                    int listCount = panelPicture.Obj.Items.Count;

                    for (int i = 0; i < listCount; i++) {
                        PictureUnitType pic = panelPicture.Obj.Items[i];
                        pic.unique_identifier = GlobalHelper.OnCreateGuid();

                        //拷贝文件  
                        string imagePath = OnCopyFile(pic.file_path);
                        pic.file_path =imagePath;
                    }
                }


                //拷贝边框
                BroderType newBroder = new BroderType();
                //查找是否边框信息

                ProgramInfoNode panelNode = (ProgramInfoNode)panelPicture.Parent;


                // panelPicture.Parent still refers to the program the panel was copied from, as
                // restored by deserialization. Its item list is searched for the border tied to
                // the old panel id.
                List<object> listObject = panelNode.Obj.Items;

                // Only the first BroderType whose association_panel matches is cloned, after which
                // the loop breaks. If none matches, newBroder stays empty and no border is added.
                for (int i = 0; i < listObject.Count; i++) {
                    if (listObject[i] is BroderType) {
                        var broder = (BroderType)listObject[i];

                        if (broder.association_panel == old_unique_identifier) {

                            // The clone is linked to the new panel id and gets a fresh id. Its
                            // transparency is set to 100 whatever the source had.
                            newBroder.association_panel = panelPicture.Obj.unique_identifier;
                            newBroder.name = "Broder";
                            newBroder.unique_identifier = GlobalHelper.OnCreateGuid();
                            newBroder.transparency = 100;

                            //拷贝边框

                            for (int j = 0; j < broder.broder_unit.Count; j++) {
                                BroderUnitType broderTmp = broder.broder_unit[j];

                                BroderUnitType broderNew = new BroderUnitType();
                                broderNew.unique_identifier = GlobalHelper.OnCreateGuid();//uuid
                                broderNew.texture_w = broderTmp.texture_w;//边框宽相似值
                                // Units get new ids, and order is renumbered from 0 by position in
                                // the source list.
                                broderNew.order = j;
                                broderNew.flickerfile_path = broderTmp.flickerfile_path;
                                broderNew.flicker_grade = broderTmp.flicker_grade;
                                broderNew.flicker_file = broderTmp.flicker_file;
                                broderNew.file_path = broderTmp.file_path;
                                broderNew.@file = broderTmp.@file;
                                broderNew.duration = broderTmp.duration;
                                broderNew.display_speed = broderTmp.display_speed;
                                broderNew.display_effects = broderTmp.display_effects;
                                broderNew.border_w = broderTmp.border_w;
                                newBroder.broder_unit.Add(broderNew);
                            }
                            // broder_key ties the pasted panel to the cloned border's id.
                            panelPicture.Obj.broder_key = newBroder.unique_identifier;
                            break;
                        }
                    }
                }

                // A BroderNode is always built. It gets a child unit node and a parent, and is
                // inserted below, only when the clone has at least one unit. Only the first unit
                // gets a BroderUnitNode.
                BroderNode broderNode = new BroderNode(newBroder);
                if (newBroder.broder_unit != null && newBroder.broder_unit.Count > 0) {
                    BroderUnitNode broderUnitNode = new BroderUnitNode(newBroder.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);

                    broderNode.Parent = parentNode;
                }


                // The panel is appended both to the node children and to the program's item list,
                // so the two lists stay in step.
                panelPicture.Parent = parentNode;
                parentNode.Children.Add(panelPicture);
                parentNode.Obj.Items.Add(panelPicture.Obj);


                // The border goes to index 0 of both lists, ahead of every other entry.
                if (newBroder.broder_unit != null && newBroder.broder_unit.Count > 0) {
                    parentNode.Children.Insert(0, broderNode);
                    parentNode.Obj.Items.Insert(0, broderNode.Obj);
                }

                // The new tree node carries the panel as its Tag. It is placed under the same
                // program as the selection, next to the selected panel at level 3.
                TreeNode panelNodeNew = new TreeNode();
                panelNodeNew.Text = panelPicture.Obj.name;

                panelNodeNew.Tag = panelPicture;
                panelNodeNew.ImageIndex = 6;
                panelNodeNew.SelectedImageIndex = 6;
                if (ptreeNode.Level == 2) {
                    ptreeNode.Nodes.Add(panelNodeNew);
                } else if (ptreeNode.Level == 3) {
                    ptreeNode.Parent.Nodes.Add(panelNodeNew);
                }

                // Registers the panel area as a rectangle from (x, y) to (x + w, y + h), with
                // transparency divided by 100. For example, x 10, w 64 and transparency 80 give a
                // right edge of 74 and 0.8f.
                LedScreen.AddPicObj( ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, panelPicture.Obj.x, panelPicture.Obj.y, panelPicture.Obj.x + panelPicture.Obj.w, panelPicture.Obj.y + panelPicture.Obj.h, (float)(panelPicture.Obj.transparency / 100.0), panelPicture.Obj.z_order, picName);
                

                if (panelPicture.Obj.Items.Count > 0) {
                    foreach (PictureUnitType pic in panelPicture.Obj.Items) {
                        //接收卡版本=2另外处理
                        string szExt = Path.GetExtension(pic.file_path);
                        // Protocols other than Protocol_Second get display_speed offset by 15, so
                        // speed 2 is sent as 17. Text-type files go through AddTxtItem with 1
                        // after stay_time; all other files go through AddPicItem. The extension
                        // match is case-sensitive.
                        if (ScreenNode.Obj.potocol_version != (int)Protocol_G2.Protocol_Second) {
                            if(szExt.Equals(".txf")||szExt.Equals(".txs")|| szExt.Equals(".rtxt")|| szExt.Equals(".grd")||szExt.Equals(".doc")||szExt.Equals(".rtf")|| szExt.Equals(".docx") || szExt.Equals(".rtfx")) {
                                //位图生成文件
                                LedScreen.AddTxtItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, (15 + pic.display_speed), pic.stay_time, 1, pic.bg_transparency , 0, 0, 0, 0);
                            } else {
                                LedScreen.AddPicItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, (15 + pic.display_speed), pic.stay_time);
                            }
                        } else {
                            // Under Protocol_Second the speed is passed unchanged, except for
                            // effects 3 to 6 and 44 to 47. For those, speeds 1 to 4 map to 14 to
                            // 17, so effect 5 at speed 2 sends 15.
                            int newDisplaySpeed = pic.display_speed;
                            if ((pic.display_effects >= 3 && pic.display_effects <= 6) || ((pic.display_effects) >= 44 && (pic.display_effects <= 47))) {
                                if (pic.display_speed == 1) {
                                    newDisplaySpeed = 14;
                                } else if (pic.display_speed == 2) {
                                    newDisplaySpeed = 15;
                                } else if (pic.display_speed == 3) {
                                    newDisplaySpeed = 16;
                                } else if (pic.display_speed == 4) {
                                    newDisplaySpeed = 17;
                                }
                            }
                            // A .gif always sends speed 1 under Protocol_Second, overriding the
                            // mapping above.
                            if (szExt == ".gif") {
                                newDisplaySpeed = 1;
                            }
                            //位图生成文件
                            if (szExt.Equals(".txf") || szExt.Equals(".txs") || szExt.Equals(".rtxt") || szExt.Equals(".grd") || szExt.Equals(".doc") || szExt.Equals(".rtf") || szExt.Equals(".docx") || szExt.Equals(".rtfx")) {
                                LedScreen.AddTxtItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, newDisplaySpeed, pic.stay_time, 1, pic.bg_transparency, 0, 0, 0, 0);
                            } else {
                                LedScreen.AddPicItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, newDisplaySpeed, pic.stay_time);
                            }
                        }

                        
                    }
                }

                // Only the first border unit is sent to the screen, with its speed offset by 8, so
                // speed 3 sends 11. The other cloned units are kept in the model only.
                if (newBroder.broder_unit != null && newBroder.broder_unit.Count > 0) {

                    LedScreen.AddBolderObj( ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, newBroder.broder_unit[0].file_path, "", newBroder.broder_unit[0].display_effects, newBroder.broder_unit[0].display_speed + 8, 4, panelPicture.Obj.broder_enable);
                }

                // Selection and the unsaved flag come last, so an exception earlier in the paste
                // leaves the old selection and the programSaved value as they were.
                LeftView.treePanelView.programTreeView.SelectedNode = panelNodeNew;

                programSaved = false;
            }catch(Exception ex){
                logger.ErrorFormat("OnPasterPicturePanel >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 复制文件，如果 rtx格式，需要另起一个文件名称，粘帖的文件和复制的文件，不能是统一个文件名
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string OnCopyFile(string file) {

            // Resolves the stored path by trying, in order: the path as given, ProjectPath + path,
            // ProjectPath + projectPath + path, and ProjectPath + projectResourcePicPath + path.
            // The first one that exists wins.
            string imagePath = file;

            if (!File.Exists(imagePath)) {
                imagePath = GobalData.ProjectPath + file;
            }
            if (!File.Exists(imagePath)) {
                imagePath = GobalData.ProjectPath + GobalData.projectPath + file;
            }
            if (!File.Exists(imagePath)) {
                imagePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + file;
            }

            // When nothing is found the result is an empty string, not an exception, and
            // OnPasterPicturePanel stores it as the item's path.
            if (!File.Exists(imagePath)) {
                return "";
            }

            // The result is the resolved path, or a new duplicate for text-type files. For
            // example, "a.png" found only under ProjectPath comes back as ProjectPath + "a.png".
            return OnCopyTxsTxfFile(imagePath);
        }

        /// <summary>
        /// 拷贝txf,txs,rtxt等文本文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string OnCopyTxsTxfFile(string file) {

            string outFile = "";
            // An empty input returns empty without touching the disk.
            if (file == "") {
                return "";
            }

            //图片名称的后缀
            string fileExt = Path.GetExtension(file);

            // Only these eight extensions are duplicated, under a name from
            // OnGetCopyTxsTxfFullName. The comparison is case-sensitive, so ".TXF" is returned
            // unchanged. File.Copy without overwrite throws if the target exists, and the
            // exception reaches the paste method's catch.
            if (fileExt.Equals(".txf") || fileExt.Equals(".txs") || fileExt.Equals(".rtxt")|| fileExt.Equals(".grd") || fileExt.Equals(".doc") || fileExt.Equals(".rtf") || fileExt.Equals(".docx") || fileExt.Equals(".rtfx")) {
                outFile = OnGetCopyTxsTxfFullName(file);
                File.Copy(file, outFile);
            } else {
                // Other files, such as images, are not copied; both panels refer to the same file.
                outFile = file;
            }

            return outFile;
        }

        /// <summary>
        /// Pastes a copied string panel, either plain (WinTypeString) or extension
        /// (WinTypeExtensionString). It follows the picture paste's steps but uses its own naming,
        /// icons and screen registration calls.
        /// </summary>
        private void OnPasterTextPanel(PictureNode panelPicture) {

            try {
                ProgramInfoNode parentNode = null;
                TreeNode ptreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                string picName = "";
                int iIndex = 0;

                //复制一个图片区域
                string old_unique_identifier = panelPicture.Obj.unique_identifier;

                panelPicture.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                int nameIndex;

                if (ptreeNode.Level == 2) { //节目
                    parentNode = (ProgramInfoNode)ptreeNode.Tag;
                    // The extension string type is named from the "Weather" catalog key, and the
                    // plain string type from "Subtitle". Any other window type leaves picName
                    // empty and z_order 0.
                    if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeExtensionString) {//天气预报
                        iIndex = OnGetTreeNodeName(ptreeNode, 3, "Weather", out nameIndex);
                        picName = GobalData.allcatalog.GetString("Weather") + "-" + nameIndex;
                    } else if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeString) {
                        iIndex = OnGetTreeNodeName(ptreeNode, 3, "Subtitle", out nameIndex);
                        picName = GobalData.allcatalog.GetString("Subtitle") + "-" + nameIndex;
                    }
                } else if (ptreeNode.Level == 3) {
                    parentNode = (ProgramInfoNode)ptreeNode.Parent.Tag;

                    if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeExtensionString) {//天气预报
                        iIndex = OnGetTreeNodeName(ptreeNode.Parent, 3, "Weather", out nameIndex);
                        picName = GobalData.allcatalog.GetString("Weather") + "-" + nameIndex;
                    } else if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeString) {
                        iIndex = OnGetTreeNodeName(ptreeNode.Parent, 3, "Subtitle", out nameIndex);
                        picName = GobalData.allcatalog.GetString("Subtitle") + "-" + nameIndex;
                    }
                }

                if (!OnCheckAddPanel(parentNode, ScreenNode.Obj.device_type, false)) {
                    return;
                }

                panelPicture.Obj.name = picName;
                panelPicture.Obj.z_order = iIndex;


                if (panelPicture.Obj.Items != null) {

                    int listCount = panelPicture.Obj.Items.Count;

                    for (int i = 0; i < listCount; i++) {
                        PictureUnitType pic = panelPicture.Obj.Items[i];
                        pic.unique_identifier = GlobalHelper.OnCreateGuid();


                        // This search tries the given path, ProjectPath + path, and ProjectPath +
                        // projectResourcePicPath + path, without the projectPath step used in
                        // OnCopyFile. An item whose file is not found is skipped and keeps its old
                        // path instead of being set to empty.
                        string recName = pic.file_path;
                        if (!File.Exists(recName)) {
                            recName = GobalData.ProjectPath + pic.file_path;
                        }
                        if (!File.Exists(recName)) {
                            recName = GobalData.ProjectPath + GobalData.projectResourcePicPath + pic.file_path;
                        }
                        if (!File.Exists(recName)) {
                            continue;
                        }
                        //拷贝文件
                        string outFile = OnCopyTxsTxfFile(recName);
                        pic.file_path = outFile;
                    }
                }


                //拷贝边框
                BroderType newBroder = new BroderType();
                //查找是否边框信息

                ProgramInfoNode panelNode = (ProgramInfoNode)panelPicture.Parent;


                // This is the same border lookup as the picture paste. The source program's list
                // is searched for the first border tied to the old id, and that border is cloned
                // under fresh ids.
                List<object> listObject = panelNode.Obj.Items;

                for (int i = 0; i < listObject.Count; i++) {
                    if (listObject[i] is BroderType) {
                        var broder = (BroderType)listObject[i];

                        if (broder.association_panel == old_unique_identifier) {

                            newBroder.@association_panel = panelPicture.Obj.unique_identifier;
                            newBroder.@name = "Broder";
                            newBroder.@unique_identifier = GlobalHelper.OnCreateGuid();

                            newBroder.transparency = 100;

                            //拷贝边框

                            for (int j = 0; j < broder.broder_unit.Count; j++) {
                                BroderUnitType broderTmp = broder.broder_unit[j];

                                BroderUnitType broderNew = new BroderUnitType();
                                broderNew.unique_identifier = GlobalHelper.OnCreateGuid();//uuid
                                broderNew.texture_w = broderTmp.texture_w;//边框宽相似值
                                broderNew.order = j;
                                broderNew.flickerfile_path = broderTmp.flickerfile_path;
                                broderNew.flicker_grade = broderTmp.flicker_grade;
                                broderNew.flicker_file = broderTmp.flicker_file;
                                broderNew.file_path = broderTmp.file_path;
                                broderNew.@file = broderTmp.@file;
                                broderNew.duration = broderTmp.duration;
                                broderNew.display_speed = broderTmp.display_speed;
                                broderNew.display_effects = broderTmp.display_effects;
                                broderNew.border_w = broderTmp.border_w;
                                newBroder.broder_unit.Add(broderNew);
                            }

                            panelPicture.Obj.broder_key = newBroder.unique_identifier;

                            break;
                        }
                    }
                }

                BroderNode broderNode = new BroderNode(newBroder);
                // hasBroder is computed once. It controls the unit node, the parent link and the
                // index-0 insertion below.
                bool hasBroder = newBroder.broder_unit != null && newBroder.broder_unit.Count > 0;
                if (hasBroder) {
                    BroderUnitNode broderUnitNode = new BroderUnitNode(newBroder.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);

                    broderNode.Parent = parentNode;
                }

                panelPicture.Parent = parentNode;
                parentNode.Children.Add(panelPicture);
                parentNode.Obj.Items.Add(panelPicture.Obj);

                if (hasBroder) {
                    parentNode.Children.Insert(0, broderNode);
                    parentNode.Obj.Items.Insert(0, broderNode.Obj);
                }

                TreeNode panelNodeNew = new TreeNode();
                panelNodeNew.Text = panelPicture.Obj.name;
                // Icon 7 is used for the plain string type and 18 for the extension type. Any
                // other window type keeps the TreeNode default icon.
                if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeString) {
                    panelNodeNew.ImageIndex = 7;
                    panelNodeNew.SelectedImageIndex = 7;
                } else if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeExtensionString) {
                    panelNodeNew.ImageIndex = 18;
                    panelNodeNew.SelectedImageIndex = 18;
                }
                panelNodeNew.Tag = panelPicture;
                if (ptreeNode.Level == 2) {
                    ptreeNode.Nodes.Add(panelNodeNew);
                } else if (ptreeNode.Level == 3) {
                    ptreeNode.Parent.Nodes.Add(panelNodeNew);
                }

                if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeExtensionString) { //天气预报
                    // A weather panel with no items returns here after the model and tree already
                    // hold it. No screen object or border is registered, the new node is not
                    // selected, and programSaved is not cleared.
                    if (panelPicture.Obj.Items.Count <= 0) {
                        return;
                    }
                    // Only the first item supplies the effect, speed and stay time for the whole
                    // weather object.
                    PictureUnitType pic = panelPicture.Obj.Items[0];

                    bool bText = false;
                    // bText is false only when the interface language is Simplified or Traditional
                    // Chinese and data_source is "China" or "中国". Every other combination sets it
                    // true before the weather struct is built.
                    if ((GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese ||
                           GobalData.languageTypeEnum == Language.LanguageTypeEnum.TraditionalChinese) &&
                           (panelPicture.Obj.data_source.Equals("China") || panelPicture.Obj.data_source.Equals("中国"))) {
                        //旧路径
                        bText = false;
                    } else {
                        //新路径
                        bText = true;
                    }
                    WeathterAreaData weatherData = UtiltsHelper.OnCreateWeaterStruct(panelPicture.Obj, bText, false);
                    // The struct is copied into unmanaged memory of its marshalled size so
                    // AddWeatherObj can receive a pointer. The block is freed right after that
                    // call returns.
                    IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WeathterAreaData)));
                    Marshal.StructureToPtr(weatherData, intPtr, false);

                    int newDisplaySpeed = pic.display_speed;
                    // Weather speed follows the picture rule: old protocols add 15, and
                    // Protocol_Second maps speeds 1 to 4 onto 14 to 17 for effects 3 to 6 and 44
                    // to 47.
                    if (ScreenNode.Obj.potocol_version != (int)Protocol_G2.Protocol_Second) { //old ver 
                        newDisplaySpeed = 15 + pic.display_speed;
                    }else { 
                        if ((pic.display_effects >= 3 && pic.display_effects <= 6) || ((pic.display_effects) >= 44 && (pic.display_effects <= 47))) {
                            if (pic.display_speed == 1) {
                                newDisplaySpeed = 14;
                            } else if (pic.display_speed == 2) {
                                newDisplaySpeed = 15;
                            } else if (pic.display_speed == 3) {
                                newDisplaySpeed = 16;
                            } else if (pic.display_speed == 4) {
                                newDisplaySpeed = 17;
                            }
                        }
                    }

                    LedScreen.AddWeatherObj(GobalData.MainForm.ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, panelPicture.Obj.x, panelPicture.Obj.y, panelPicture.Obj.x + panelPicture.Obj.w, panelPicture.Obj.y + panelPicture.Obj.h, (float)(panelPicture.Obj.transparency / 100.0), panelPicture.Obj.z_order, intPtr,
                        pic.display_effects, newDisplaySpeed, pic.stay_time);

                    // 释放空间
                    Marshal.FreeHGlobal(intPtr);
                } else if (panelPicture.Obj.window_type == (int)EnumParaWinType.WinTypeString) {
                    // A plain string panel is registered as a text object under the panel name.
                    // Each item is then added through AddTxtItem with 0 after stay_time, where
                    // picture panels pass 1.
                    LedScreen.AddTxtObj(GobalData.MainForm.ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, panelPicture.Obj.x, panelPicture.Obj.y, panelPicture.Obj.x + panelPicture.Obj.w, panelPicture.Obj.y + panelPicture.Obj.h, (float)(panelPicture.Obj.transparency / 100.0), panelPicture.Obj.z_order, panelPicture.Obj.name);
                    if (panelPicture.Obj.Items.Count > 0) {
                        foreach (PictureUnitType pic in panelPicture.Obj.Items) {
                            if (ScreenNode.Obj.potocol_version != (int)Protocol_G2.Protocol_Second) {
                                LedScreen.AddTxtItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, (15 + pic.display_speed), pic.stay_time, 0, pic.bg_transparency, 0, 0, 0, 0);
                            } else {
                                int newDisplaySpeed = pic.display_speed;
                                // This mapping starts at effect 2, not 3, so effect 2 at speed 4
                                // sends 17. Old protocols add 15, as elsewhere.
                                if ((pic.display_effects >= 2 && pic.display_effects <= 6) || ((pic.display_effects) >= 44 && (pic.display_effects <= 47))) {
                                    if (pic.display_speed == 1) {
                                        newDisplaySpeed = 14;
                                    } else if (pic.display_speed == 2) {
                                        newDisplaySpeed = 15;
                                    } else if (pic.display_speed == 3) {
                                        newDisplaySpeed = 16;
                                    } else if (pic.display_speed == 4) {
                                        newDisplaySpeed = 17;
                                    }
                                }
                                LedScreen.AddTxtItem(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, pic.file_path, pic.display_effects, newDisplaySpeed, pic.stay_time, 0, pic.bg_transparency, 0, 0, 0, 0);
                            }
                        }
                    }
                }

                // Border registration matches the picture paste: only the first unit is sent, with
                // its speed plus 8.
                if (newBroder.broder_unit != null && newBroder.broder_unit.Count > 0) {
                    LedScreen.AddBolderObj(ScreenNode.DisplayKey, parentNode.Obj.unique_identifier, panelPicture.Obj.unique_identifier, newBroder.broder_unit[0].file_path, "", newBroder.broder_unit[0].display_effects, newBroder.broder_unit[0].display_speed + 8, 4, panelPicture.Obj.broder_enable);
                }

                LeftView.treePanelView.programTreeView.SelectedNode = panelNodeNew;

                programSaved = false;
            }catch(Exception ex){
                logger.ErrorFormat("OnPasterTextPanel >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the weather panel attached to the selected tree node. A Tag that is not a
        /// WeatherNode throws InvalidCastException, which is only logged.
        /// </summary>
        public void OnCopyWeatherClick(object sender, EventArgs e) {

            try {
                TreeNode ptreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                WeatherNode yb_countdownpanel = (WeatherNode)ptreeNode.Tag;

                OnCopyWeatherPanelToClipboard(yb_countdownpanel);
            }catch(Exception ex){
                logger.ErrorFormat("OnCopyWeatherClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Works the same way as the picture copy. Because copiedClipboardBytes is shared, a
        /// weather copy replaces any earlier picture copy, and the reverse also holds.
        /// </summary>
        private void OnCopyWeatherPanelToClipboard(WeatherNode yb_countdownpanel) {

            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, yb_countdownpanel);
            copiedClipboardBytes = ms.ToArray();

            Clipboard.Clear();
            Clipboard.SetData(DataFormats.Serializable, ms);
            Clipboard.SetAudio(ms); //复制


            CopyType = yb_countdownpanel;
        }

        /// <summary>
        /// 把剪切板中的数据转为WeatherNode
        /// </summary>
        /// <returns></returns>
        public WeatherNode OnGetWeatherPanelFromClipboard() {

            WeatherNode node = null;

            // Accepts the clipboard only when its audio stream matches copiedClipboardBytes, then
            // deserializes a fresh WeatherNode from the field. A stored object of another type
            // yields null.
            MemoryStream ms = Clipboard.GetAudioStream() as MemoryStream;
            if (ms != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(ms.ToArray(), copiedClipboardBytes)) {
                BinaryFormatter bf = new BinaryFormatter();
                ms = new MemoryStream(copiedClipboardBytes);
                node = bf.Deserialize(ms) as WeatherNode;
            }
            return node;
        }

        /// <summary>
        /// Pastes the last copied weather panel relative to the selected tree node through
        /// OnPasterWeatherPanel, then marks the program unsaved. Without matching clipboard data,
        /// panelWeather is null, the Parent access throws, and the catch only logs it.
        /// </summary>
        public void OnPasterWeatherClick(object sender, EventArgs e) {
            try {
                TreeNode ptreeNode = LeftView.treePanelView.programTreeView.SelectedNode;

                WeatherNode panelWeather = OnGetWeatherPanelFromClipboard();

                ProgramInfoNode parentNode = (ProgramInfoNode)panelWeather.Parent;

                OnPasterWeatherPanel(ptreeNode, panelWeather);

                programSaved = false;
            }catch(Exception ex){
                logger.ErrorFormat("OnPasterWeatherClick >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
