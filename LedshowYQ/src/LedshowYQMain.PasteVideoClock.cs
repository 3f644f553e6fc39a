/*
 * Copies, pastes and clones weather, video, clock and time panels inside the program tree through
 * the Windows clipboard. Each copy serializes the panel node with BinaryFormatter, keeps the bytes
 * in copiedClipboardBytes and puts them on the clipboard. Each get method deserializes a fresh
 * node only while the clipboard's audio stream still holds exactly those bytes. Each paste gives
 * the node new identifiers and a name, runs OnCheckAddPanel, then updates three parallel views in
 * turn: the model (ProgramInfoNode.Children plus Obj.Items), the WinForms TreeView and the
 * LedScreen preview. The click handlers catch and log every exception, so a failed paste only
 * writes a log line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using Alrerel.Utils.Helper;
using LedshowYQ.Language;
using Ledshow.Controller;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// Attaches a deserialized weather panel to the program that owns selectTN, with a fresh
        /// copy of any border the panel had in its source program, and registers both with
        /// LedScreen. selectTN must be a program node (level 2) or a panel under one (level 3). For
        /// any other level programInfoNode stays null and panelName stays empty before
        /// OnCheckAddPanel runs.
        /// </summary>
        private void OnPasterWeatherPanel(TreeNode selectTN, WeatherNode panelWeather)
        {
            try
            {
                ProgramInfoNode programInfoNode = null;
                string panelName = "";
                int zOrder = 0;
                // The old identifier is kept because border items point at their panel through
                // association_panel. It is the only key for finding the border to copy once the
                // panel has its new GUID.
                string oldIdentifier = panelWeather.Obj.unique_identifier;
                panelWeather.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                // At level 2 the selected node is the program itself. At level 3 it is a sibling
                // panel, so the program comes from its parent. OnGetTreeNodeName's return value
                // becomes the z-order, and its out index becomes the numeric part of the name,
                // e.g. index 2 gives "<localized Weather>-2".
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    zOrder = OnGetTreeNodeName(selectTN, 3, "Weather", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Weather") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Weather", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Weather") + "-" + nameIndex;
                }
                // OnCheckAddPanel runs after the naming but before anything is attached, so a
                // refusal leaves the model, the tree and LedScreen untouched. Only the
                // unique_identifier set above has changed by then.
                if (!OnCheckAddPanel(programInfoNode, ScreenNode.Obj.device_type, false))
                {
                    return;
                }
                panelWeather.Obj.name = panelName;
                panelWeather.Obj.z_order = zOrder;
                // Starts as an empty border. If no matching border is found below, this empty
                // BroderType is still inserted into the program, but it gets no BroderUnitNode and
                // no AddBolderObj call.
                BroderType broderItemType = new BroderType();
                // The source program is reached through the Parent that came with the deserialized
                // node. Its Items are scanned for the border tied to the copied panel.
                ProgramInfoNode sourceProgram = (ProgramInfoNode)panelWeather.Parent;
                IList<object> items = sourceProgram.Obj.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    BroderType broderType;
                    // Only the first BroderType whose association_panel equals the old identifier
                    // is copied, because of the break below.
                    if (items[i] is BroderType && (broderType = (BroderType)items[i]).association_panel == oldIdentifier)
                    {
                        // The new border points at the pasted panel's new identifier and gets its
                        // own GUID. This keeps it separate from the source border, which still
                        // belongs to the original panel.
                        broderItemType.association_panel = panelWeather.Obj.unique_identifier;
                        broderItemType.name = "Broder";
                        broderItemType.unique_identifier = GlobalHelper.OnCreateGuid();
                        broderItemType.transparency = 100;
                        // Each unit is rebuilt field by field with a new GUID, and order is
                        // renumbered from 0 in list position. For example, source units at
                        // positions 0 and 1 become orders 0 and 1 whatever their old order values
                        // were.
                        for (int j = 0; j < broderType.broder_unit.Count; j++)
                        {
                            BroderUnitType broderUnitType = broderType.broder_unit[j];
                            BroderUnitType unitCopy = new BroderUnitType();
                            unitCopy.unique_identifier = GlobalHelper.OnCreateGuid();
                            unitCopy.texture_w = broderUnitType.texture_w;
                            unitCopy.order = j;
                            unitCopy.flickerfile_path = broderUnitType.flickerfile_path;
                            unitCopy.flicker_grade = broderUnitType.flicker_grade;
                            unitCopy.flicker_file = broderUnitType.flicker_file;
                            unitCopy.file_path = broderUnitType.file_path;
                            unitCopy.file = broderUnitType.file;
                            unitCopy.duration = broderUnitType.duration;
                            unitCopy.display_speed = broderUnitType.display_speed;
                            unitCopy.display_effects = broderUnitType.display_effects;
                            unitCopy.border_w = broderUnitType.border_w;
                            broderItemType.broder_unit.Add(unitCopy);
                        }
                        // broder_key links the panel back to its copied border through the
                        // border's new identifier.
                        panelWeather.Obj.broder_key = broderItemType.unique_identifier;
                        break;
                    }
                }
                // Only the first border unit gets a tree-model child node, even when the border
                // has several units.
                BroderNode broderNode = new BroderNode(broderItemType);
                if (broderItemType.broder_unit != null && broderItemType.broder_unit.Count > 0)
                {
                    BroderUnitNode broderUnitNode = new BroderUnitNode(broderItemType.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);
                }
                // The panel is appended to both Children and Obj.Items, and the border is inserted
                // at index 0 of both. The two lists therefore change in step, and the new border
                // sits ahead of all existing items.
                broderNode.Parent = programInfoNode;
                panelWeather.Parent = programInfoNode;
                programInfoNode.Children.Add(panelWeather);
                programInfoNode.Obj.Items.Add(panelWeather.Obj);
                programInfoNode.Children.Insert(0, broderNode);
                programInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                // Tree node image 18 is the weather icon index. Tag holds the model node so later
                // handlers can cast SelectedNode.Tag back to it.
                TreeNode treeNode = new TreeNode();
                treeNode.Text = panelWeather.Obj.name;
                treeNode.ImageIndex = 18;
                treeNode.SelectedImageIndex = 18;
                treeNode.Tag = panelWeather;
                // The visible tree node goes under the program node, whether the user selected the
                // program or one of its panels.
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }

                // addgb is false only when the UI language is Simplified or Traditional Chinese
                // and data_source is "China" or "中国". Every other combination gives true. The flag
                // is passed straight to OnCreateWeaterStruct.
                bool addgb = false;
                if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ||
                   GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese) &&
                   (panelWeather.Obj.data_source.Equals("China") ||
                   panelWeather.Obj.data_source.Equals("中国")))
                {
                    addgb = false;
                }
                else
                {
                    addgb = true;
                }

                LedAreaInfo.WeathterAreaData weathterAreaData = UtiltsHelper.OnCreateWeaterStruct(panelWeather.Obj, addgb, false);
                // The weather struct is marshalled into unmanaged memory sized by Marshal.SizeOf.
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure.
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.WeathterAreaData)));
                Marshal.StructureToPtr(weathterAreaData, intPtr, fDeleteOld: false);
                //发送给控件的速度
                int display_speed_control = panelWeather.Obj.display_speed;
                // The speed sent to the control depends on protocol. For anything other than
                // Protocol_Second it is offset by 15, e.g. speed 3 becomes 18.
                if (ScreenNode.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    display_speed_control = 15 + panelWeather.Obj.display_speed;
                }
                else
                {
                    // Under Protocol_Second, effects 3–6 and 44–47 map speeds 1–4 to 14–17, e.g.
                    // effect 5 with speed 2 sends 15. Other effects, and speeds outside 1–4, are
                    // sent unchanged.
                    if ((panelWeather.Obj.display_effects >= 3 && panelWeather.Obj.display_effects <= 6) ||
                          (panelWeather.Obj.display_effects >= 44 && panelWeather.Obj.display_effects <= 47))
                    {
                        if (panelWeather.Obj.display_speed == 1)
                        {
                            display_speed_control = 14;
                        }
                        else if (panelWeather.Obj.display_speed == 2)
                        {
                            display_speed_control = 15;
                        }
                        else if (panelWeather.Obj.display_speed == 3)
                        {
                            display_speed_control = 16;
                        }
                        else if (panelWeather.Obj.display_speed == 4)
                        {
                            display_speed_control = 17;
                        }
                    }
                }
                // LedScreen takes corner coordinates, so right is x + w and bottom is y + h.
                // Transparency goes from a percent to a 0–1 float, e.g. 80 becomes 0.8.
                LedScreen.AddWeatherObj(LedshowYQ.GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelWeather.Obj.unique_identifier, panelWeather.Obj.x, panelWeather.Obj.y, panelWeather.Obj.x + panelWeather.Obj.w, panelWeather.Obj.y + panelWeather.Obj.h, (float)(panelWeather.Obj.transparency / 100.0), panelWeather.Obj.z_order, intPtr, panelWeather.Obj.display_effects, display_speed_control, panelWeather.Obj.stay_time);
                // The unmanaged block is released once AddWeatherObj has returned.
                Marshal.FreeHGlobal(intPtr);
                // The border is registered only when units were copied, using the first unit. Its
                // display_speed is offset by 8, e.g. 2 becomes 10.
                if (broderItemType.broder_unit != null && broderItemType.broder_unit.Count > 0)
                {
                    LedScreen.AddBolderObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelWeather.Obj.unique_identifier, broderItemType.broder_unit[0].file_path, "", broderItemType.broder_unit[0].display_effects, broderItemType.broder_unit[0].display_speed + 8, 4, panelWeather.Obj.broder_enable);
                }
                // Selecting the new tree node moves the UI focus to the pasted panel.
                LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterCountDownPanel >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the video panel behind the selected tree node. The cast to VideoNode throws when
        /// the selection is not a video panel, and that exception is only logged.
        /// </summary>
        public void OnCopyVideoClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                VideoNode yb_video = (VideoNode)selectedNode.Tag;
                OnCopyVideoToClipboard(yb_video);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyVideoClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Serializes the node and keeps the bytes in copiedClipboardBytes. OnGetVideoFromClipboard
        /// compares against these bytes and deserializes from them.
        /// </summary>
        private void OnCopyVideoToClipboard(VideoNode yb_video)
        {
            MemoryStream audioStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Serialize(audioStream, yb_video);
            copiedClipboardBytes = audioStream.ToArray();
            // The clipboard is cleared first, then the stream is posted both as Serializable data
            // and as audio. The audio copy is the one that OnGetVideoFromClipboard checks.
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetData(DataFormats.Serializable, audioStream);
            System.Windows.Forms.Clipboard.SetAudio(audioStream);
            // CopyType records the most recently copied node, whatever its panel type.
            CopyType = yb_video;
        }

        /// <summary>
        /// Pastes the clipboard video panel next to the current selection and marks the project as
        /// unsaved.
        /// </summary>
        public void OnPasterVideoClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // When the clipboard no longer matches the last copy, this is null. OnPasterVideo
                // then throws on panelVideo.Obj inside its own try, logs the exception, and the
                // click handler still clears programSaved.
                VideoNode videoNode = OnGetVideoFromClipboard();
                OnPasterVideo(selectedNode, videoNode);
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterVideoClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Follows the same paste sequence as the weather panel. It adds a video-specific limit
        /// check, new identifiers and duplicated preview bitmaps for every video unit, and
        /// registers each unit with LedScreen.
        /// </summary>
        private void OnPasterVideo(TreeNode selectTN, VideoNode panelVideo)
        {
            try
            {
                ProgramInfoNode programInfoNode = null;
                string oldFile = "";
                string newFile = "";
                string panelName = "";
                int zOrder = 0;
                // Preview bitmaps are named after a unit's identifier, e.g.
                // "<appsoftProjectPreviewPicPath>\\<guid>.bmp". Each unit that gets a new GUID
                // therefore needs its bitmap copied under the new name.
                string format = appsoftProjectPreviewPicPath + "\\{0}.bmp";
                string oldIdentifier = panelVideo.Obj.unique_identifier;
                panelVideo.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    zOrder = OnGetTreeNodeName(selectTN, 3, "Video", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Video") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Video", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Video") + "-" + nameIndex;
                }
                if (!OnCheckAddPanel(programInfoNode, ScreenNode.Obj.device_type, false))
                {
                    return;
                }
                // OnCheckProgramAddVideoPanel considers video_type as well as device type. A
                // refusal shows a localized "Only support one video zone !" message and attaches
                // nothing.
                if (!FormPublicMethod.OnCheckProgramAddVideoPanel(programInfoNode, ScreenNode.Obj.device_type, panelVideo.Obj.video_type))
                {
                    System.Windows.Forms.MessageBox.Show(GobalData.allcatalog.GetString("Only support one video zone !"));
                    return;
                }
                panelVideo.Obj.name = panelName;
                panelVideo.Obj.z_order = zOrder;
                string newUnitId = "";
                string oldUnitId = "";
                int count;
                // Each unit gets a new GUID so it does not share an identifier with the copied
                // panel's units. The old bitmap is copied only when it exists, so units without a
                // preview are allowed.
                if (panelVideo.Obj.video_unit != null)
                {
                    count = panelVideo.Obj.video_unit.Count;
                    for (int i = 0; i < count; i++)
                    {
                        oldUnitId = panelVideo.Obj.video_unit[i].unique_identifier;
                        newUnitId = GlobalHelper.OnCreateGuid();
                        panelVideo.Obj.video_unit[i].unique_identifier = newUnitId;
                        oldFile = string.Format(format, oldUnitId);
                        newFile = string.Format(format, newUnitId);
                        if (System.IO.File.Exists(oldFile))
                        {
                            System.IO.File.Copy(oldFile, newFile);
                        }
                    }
                }
                // Copies the border tied to the old panel identifier, in the same way as in
                // OnPasterWeatherPanel.
                BroderType broderItemType = new BroderType();
                ProgramInfoNode sourceProgram = (ProgramInfoNode)panelVideo.Parent;
                IList<object> items = sourceProgram.Obj.Items;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i] is BroderType broderType && broderType.association_panel == oldIdentifier)
                    {
                        broderItemType.association_panel = panelVideo.Obj.unique_identifier;
                        broderItemType.name = "Broder";
                        broderItemType.unique_identifier = GlobalHelper.OnCreateGuid();
                        broderItemType.transparency = 100;
                        for (int j = 0; j < broderType.broder_unit.Count; j++)
                        {
                            BroderUnitType broderUnitType = broderType.broder_unit[j];
                            BroderUnitType unitCopy = new BroderUnitType();
                            unitCopy.unique_identifier = GlobalHelper.OnCreateGuid();
                            unitCopy.texture_w = broderUnitType.texture_w;
                            unitCopy.order = j;
                            unitCopy.flickerfile_path = broderUnitType.flickerfile_path;
                            unitCopy.flicker_grade = broderUnitType.flicker_grade;
                            unitCopy.flicker_file = broderUnitType.flicker_file;
                            unitCopy.file_path = broderUnitType.file_path;
                            unitCopy.file = broderUnitType.file;
                            unitCopy.duration = broderUnitType.duration;
                            unitCopy.display_speed = broderUnitType.display_speed;
                            unitCopy.display_effects = broderUnitType.display_effects;
                            unitCopy.border_w = broderUnitType.border_w;
                            broderItemType.broder_unit.Add(unitCopy);
                        }
                        panelVideo.Obj.broder_key = broderItemType.unique_identifier;
                        break;
                    }
                }
                BroderNode broderNode = new BroderNode(broderItemType);
                if (broderItemType.broder_unit != null && broderItemType.broder_unit.Count > 0)
                {
                    BroderUnitNode broderUnitNode = new BroderUnitNode(broderItemType.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);
                }
                broderNode.Parent = programInfoNode;
                panelVideo.Parent = programInfoNode;
                programInfoNode.Children.Add(panelVideo);
                programInfoNode.Obj.Items.Add(panelVideo.Obj);
                // Inserting the border at index 0 of both Children and Items keeps the two lists
                // in step, as in the weather paste.
                programInfoNode.Children.Insert(0, broderNode);
                programInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = panelVideo.Obj.name;
                treeNode.Tag = panelVideo;
                // The icon depends on video_type: 1 gives image 26, 2 gives 25, and any other
                // value gives 8.
                if (panelVideo.Obj.video_type == 1)
                {
                    treeNode.ImageIndex = 26;
                    treeNode.SelectedImageIndex = 26;
                }
                else if (panelVideo.Obj.video_type == 2)
                {
                    treeNode.ImageIndex = 25;
                    treeNode.SelectedImageIndex = 25;
                }
                else
                {
                    treeNode.ImageIndex = 8;
                    treeNode.SelectedImageIndex = 8;
                }
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }
                // The video area is registered first. Its units are then added one by one under
                // the same program and panel identifiers.
                LedScreen.AddVideoObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelVideo.Obj.unique_identifier, panelVideo.Obj.x, panelVideo.Obj.y, panelVideo.Obj.x + panelVideo.Obj.w, panelVideo.Obj.y + panelVideo.Obj.h, (float)(panelVideo.Obj.transparency / 100.0), panelVideo.Obj.z_order, panelVideo.Obj.name, panelVideo.Obj.rotation_mode, panelVideo.Obj.volume_mode);
                if (panelVideo.Obj.video_unit.Count > 0)
                {
                    foreach (VideoUnitType videoUnitType in panelVideo.Obj.video_unit)
                    {
                        // Units whose source is 10 pass their file field to LedScreen. All other
                        // units pass src_file_path.
                        if (videoUnitType.source == 10)
                        {
                            LedScreen.AddVideoItem(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelVideo.Obj.unique_identifier, videoUnitType.file, videoUnitType.unique_identifier, videoUnitType.scale_mode);
                        }
                        else
                        {
                            LedScreen.AddVideoItem(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelVideo.Obj.unique_identifier, videoUnitType.src_file_path, videoUnitType.unique_identifier, videoUnitType.scale_mode);
                        }
                    }
                }
                // As with weather, a border is sent to LedScreen only when units were copied,
                // using unit 0 with its speed offset by 8.
                if (broderItemType.broder_unit != null && broderItemType.broder_unit.Count > 0)
                {
                    LedScreen.AddBolderObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelVideo.Obj.unique_identifier, broderItemType.broder_unit[0].file_path, "", broderItemType.broder_unit[0].display_effects, broderItemType.broder_unit[0].display_speed + 8, 4, panelVideo.Obj.broder_enable);
                }
                LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterVideo >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Holds the bytes from the last copy of any panel type, and all three get methods share
        /// it. The last copy wins: after a clock copy, OnGetVideoFromClipboard finds matching
        /// bytes, but the `as VideoNode` cast turns the clock node into null.
        /// </summary>
        private byte[] copiedClipboardBytes;

        /// <summary>
        /// Returns a new VideoNode only when the clipboard's audio stream is a MemoryStream whose
        /// bytes equal copiedClipboardBytes. Data placed by another program, or no copy yet, gives
        /// null.
        /// </summary>
        public VideoNode OnGetVideoFromClipboard()
        {
            VideoNode result = null;
            if (System.Windows.Forms.Clipboard.GetAudioStream() is System.IO.MemoryStream clipboardStream && copiedClipboardBytes != null
                && System.Linq.Enumerable.SequenceEqual(clipboardStream.ToArray(), copiedClipboardBytes))
            {
                // Deserializes from the stored bytes, not from the clipboard stream, and builds a
                // new object graph. The node can therefore be modified and attached without
                // touching the copied original.
                System.IO.MemoryStream serializationStream = new System.IO.MemoryStream(copiedClipboardBytes);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                result = (binaryFormatter.Deserialize(serializationStream) as VideoNode);
            }
            return result;
        }

        /// <summary>
        /// Adds a clone of the selected video panel to its program. Up to three clones per original
        /// are allowed, numbered 1–3. A clone identifier is "&lt;original id&gt;+&lt;new GUID&gt;",
        /// and LedScreen is told which original the clone follows.
        /// </summary>
        public void OnCloneVideoClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                VideoNode videoNode = (VideoNode)selectedNode.Tag;
                string unique_identifier = videoNode.Obj.unique_identifier;
                // clone_mode 1 marks an original that has been cloned at least once, and 2 marks a
                // clone. Setting 1 before serializing records the mark on the original itself, and
                // the copy is switched to 2 below.
                bool isFirstClone = videoNode.Obj.clone_mode != 1;
                if (isFirstClone)
                {
                    videoNode.Obj.clone_mode = 1;
                }
                // The clipboard round trip serves as a deep copy. It replaces whatever an earlier
                // Copy left on the clipboard and in copiedClipboardBytes.
                OnCopyVideoToClipboard(videoNode);
                VideoNode cloneNode = OnGetVideoFromClipboard();
                ProgramInfoNode programInfoNode = null;
                string oldFile = "";
                string newFile = "";
                string cloneName = "";
                string format = appsoftProjectPreviewPicPath + "\\{0}.bmp";
                string cloneGuid = GlobalHelper.OnCreateGuid();
                // The clone identifier begins with the original's identifier and a '+'. The scan
                // below splits on '+' to find every clone of this original.
                cloneNode.Obj.unique_identifier = unique_identifier + "+" + cloneGuid;
                cloneNode.Obj.clone_mode = 2;
                int cloneNumber = 1;
                int cloneCount = 0;
                if (selectedNode.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectedNode.Tag;
                }
                else if (selectedNode.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectedNode.Parent.Tag;
                }
                // The original's name must contain a '-'. Index 1 is its number, e.g. "Video-2"
                // gives "2", and a name without '-' throws here and is logged.
                string nameSuffix = videoNode.Obj.name.Split('-')[1];
                // Only an original that has been cloned before can have clones, so the sibling
                // scan is skipped on the first clone and number 1 is used.
                if (!isFirstClone)
                {
                    IList<string> cloneSuffixes = new List<string>();
                    // Counts the sibling clones whose identifier prefix equals this original's
                    // identifier, and collects the text after the first '-' in their names.
                    for (int i = 0; i < programInfoNode.Children.Count; i++)
                    {
                        if (programInfoNode.Children[i] is VideoNode)
                        {
                            VideoNode siblingVideo = (VideoNode)programInfoNode.Children[i];
                            if (siblingVideo.Obj.clone_mode == 2)
                            {
                                string[] identifierParts = siblingVideo.Obj.unique_identifier.Split('+');
                                if (identifierParts[0].Equals(unique_identifier))
                                {
                                    if (siblingVideo.Obj.name.Contains("-"))
                                    {
                                        string[] nameParts = siblingVideo.Obj.name.Split('-');
                                        cloneSuffixes.Add(nameParts[1]);
                                    }
                                    cloneNumber++;
                                    cloneCount++;
                                }
                            }
                        }
                    }
                    // Three existing clones block any further clone, and a localized message
                    // reports the limit of 3.
                    if (cloneCount >= 3)
                    {
                        System.Windows.Forms.MessageBox.Show(string.Format(GobalData.allcatalog.GetString("Clones are allowed only {0} times!"), 3));
                        return;
                    }
                    // Picks the lowest number from 1 to 3 that no existing clone uses. For
                    // example, clones ending "-1" and "-3" give count 2, and "-2" is free, so the
                    // new clone is number 2.
                    bool hasClone1 = false;
                    bool hasClone2 = false;
                    bool hasClone3 = false;
                    for (int i = 0; i < cloneSuffixes.Count; i++)
                    {
                        if (cloneSuffixes[i].Equals("1"))
                        {
                            hasClone1 = true;
                        }
                        else if (cloneSuffixes[i].Equals("2"))
                        {
                            hasClone2 = true;
                        }
                        else if (cloneSuffixes[i].Equals("3"))
                        {
                            hasClone3 = true;
                        }
                    }
                    if (!hasClone1)
                    {
                        cloneNumber = 1;
                    }
                    else if (!hasClone2)
                    {
                        cloneNumber = 2;
                    }
                    else if (!hasClone3)
                    {
                        cloneNumber = 3;
                    }
                }
                else
                {
                    cloneNumber = 1;
                }
                // The name joins the localized "Clone" and "Video" strings, the original's number
                // and the clone number. For example, with original "Video-2" and clone 1, the name
                // ends "2-1".
                cloneName = GobalData.allcatalog.GetString("Clone") + GobalData.allcatalog.GetString("Video") + nameSuffix + "-" + cloneNumber;
                cloneNode.Obj.name = cloneName;
                string newUnitId = "";
                string oldUnitId = "";
                // The clone's units get new GUIDs and copied preview bitmaps, in the same way as
                // in OnPasterVideo.
                if (cloneNode.Obj.video_unit != null)
                {
                    int count = cloneNode.Obj.video_unit.Count;
                    for (int i = 0; i < count; i++)
                    {
                        oldUnitId = cloneNode.Obj.video_unit[i].unique_identifier;
                        newUnitId = GlobalHelper.OnCreateGuid();
                        cloneNode.Obj.video_unit[i].unique_identifier = newUnitId;
                        oldFile = string.Format(format, oldUnitId);
                        newFile = string.Format(format, newUnitId);
                        if (System.IO.File.Exists(oldFile))
                        {
                            System.IO.File.Copy(oldFile, newFile);
                        }
                    }
                }
                // Unlike a paste, a clone skips OnCheckAddPanel and border copying, and keeps the
                // original's z-order and position. It is only appended to Children and Items.
                cloneNode.Parent = programInfoNode;
                programInfoNode.Children.Add(cloneNode);
                programInfoNode.Obj.Items.Add(cloneNode.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = cloneNode.Obj.name;
                treeNode.Tag = cloneNode;
                if (cloneNode.Obj.video_type == 1)
                {
                    treeNode.ImageIndex = 26;
                    treeNode.SelectedImageIndex = 26;
                }
                else if (cloneNode.Obj.video_type == 2)
                {
                    treeNode.ImageIndex = 25;
                    treeNode.SelectedImageIndex = 25;
                }
                else
                {
                    treeNode.ImageIndex = 8;
                    treeNode.SelectedImageIndex = 8;
                }
                if (selectedNode.Level == 2)
                {
                    selectedNode.Nodes.Add(treeNode);
                }
                else if (selectedNode.Level == 3)
                {
                    selectedNode.Parent.Nodes.Add(treeNode);
                }
                // AddCloneObj gets the original's plain identifier as its last argument, which
                // links the clone's preview to its source area.
                LedScreen.AddCloneObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, cloneNode.Obj.unique_identifier, cloneNode.Obj.x, cloneNode.Obj.y, cloneNode.Obj.x + cloneNode.Obj.w, cloneNode.Obj.y + cloneNode.Obj.h, (float)(cloneNode.Obj.transparency / 100.0), cloneNode.Obj.z_order, cloneNode.Obj.name, unique_identifier);
                LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCloneVideoClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the clock panel behind the selected tree node. A non-clock selection fails the
        /// cast, and the exception is logged.
        /// </summary>
        public void OnCopyClockClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                ClockNode yb_clockpanel = (ClockNode)selectedNode.Tag;
                OnCopyClockPanelToClipboard(yb_clockpanel);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyClockClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same serialize-and-store scheme as OnCopyVideoToClipboard, so a clock copy
        /// replaces any earlier copy of another type.
        /// </summary>
        private void OnCopyClockPanelToClipboard(ClockNode yb_clockpanel)
        {
            MemoryStream audioStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Serialize(audioStream, yb_clockpanel);
            copiedClipboardBytes = audioStream.ToArray();
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetData(DataFormats.Serializable, audioStream);
            System.Windows.Forms.Clipboard.SetAudio(audioStream);
            CopyType = yb_clockpanel;
        }

        /// <summary>
        /// Returns a new ClockNode only when the clipboard audio matches copiedClipboardBytes and
        /// the stored bytes deserialize to a ClockNode. Otherwise it returns null.
        /// </summary>
        public ClockNode OnGetClockPanelFromClipboard()
        {
            ClockNode result = null;
            if (System.Windows.Forms.Clipboard.GetAudioStream() is System.IO.MemoryStream serializationStream && copiedClipboardBytes != null
                && System.Linq.Enumerable.SequenceEqual(serializationStream.ToArray(), copiedClipboardBytes))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The clipboard stream is used only for the comparison. The stream is replaced
                // with one over the stored bytes before deserializing.
                serializationStream = new System.IO.MemoryStream(copiedClipboardBytes);
                result = (binaryFormatter.Deserialize(serializationStream) as ClockNode);
            }
            return result;
        }

        /// <summary>
        /// Reads the clock from the clipboard, pastes it next to the selection and marks the
        /// project unsaved. A null clipboard result throws at clockNode.Parent, which is logged,
        /// and programSaved stays unchanged.
        /// </summary>
        public void OnPasterClockClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                ClockNode clockNode = OnGetClockPanelFromClipboard();
                ProgramInfoNode programInfoNode = (ProgramInfoNode)clockNode.Parent;
                OnPasterClock(selectedNode, clockNode);
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterClockClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Pastes a clock panel with a new identifier and a "Dial" name. Unlike the weather and
        /// video pastes, it copies no border and adds no border to the program.
        /// </summary>
        private void OnPasterClock(TreeNode selectTN, ClockNode panelClock)
        {
            try
            {
                ProgramInfoNode programInfoNode = null;
                string panelName = "";
                int zOrder = 0;
                // Only the clock's own identifier is replaced, because no border lookup needs the
                // old one here.
                panelClock.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                if (selectTN.Level == 2)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Tag;
                    // The naming key is "Dial", so the numbering follows "Dial" panels, and the
                    // name is "<localized Dial>-<index>".
                    zOrder = OnGetTreeNodeName(selectTN, 3, "Dial", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Dial") + "-" + nameIndex;
                }
                else if (selectTN.Level == 3)
                {
                    programInfoNode = (LedshowYQ.Model.ProgramInfoNode)selectTN.Parent.Tag;
                    zOrder = OnGetTreeNodeName(selectTN.Parent, 3, "Dial", out int nameIndex);
                    panelName = GobalData.allcatalog.GetString("Dial") + "-" + nameIndex;
                }
                if (!OnCheckAddPanel(programInfoNode, ScreenNode.Obj.device_type, false))
                {
                    return;
                }
                // Name and z-order are set only after OnCheckAddPanel has accepted the panel.
                panelClock.Obj.name = panelName;
                panelClock.Obj.z_order = zOrder;
                panelClock.Parent = programInfoNode;
                programInfoNode.Children.Add(panelClock);
                programInfoNode.Obj.Items.Add(panelClock.Obj);
                TreeNode treeNode = new TreeNode();
                treeNode.Text = panelClock.Obj.name;
                treeNode.Tag = panelClock;
                treeNode.ImageIndex = 10;
                treeNode.SelectedImageIndex = 10;
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(treeNode);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(treeNode);
                }
                // The clock struct is built with the screen's protocol version, then marshalled
                // into unmanaged memory for AddClockObj and freed after the call.
                LedAreaInfo.ClockAreaData clockAreaData = UtiltsHelper.OnCreateClockStruct(panelClock, ScreenNode.Obj.potocol_version);
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.ClockAreaData)));
                Marshal.StructureToPtr(clockAreaData, intPtr, fDeleteOld: false);
                // The clock area uses corner coordinates and a 0–1 transparency, as the other
                // areas do.
                LedScreen.AddClockObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, panelClock.Obj.unique_identifier, panelClock.Obj.x, panelClock.Obj.y, panelClock.Obj.x + panelClock.Obj.w, panelClock.Obj.y + panelClock.Obj.h, (float)(panelClock.Obj.transparency / 100.0), panelClock.Obj.z_order, intPtr);
                Marshal.FreeHGlobal(intPtr);
                LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterClock >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the time panel behind the selected tree node. A failed cast is logged.
        /// </summary>
        public void OnCopyTimeClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TimeNode yb_timepanel = (TimeNode)selectedNode.Tag;
                OnCopyTimePanelToClipboard(yb_timepanel);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyTimeClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Uses the same serialize-and-store scheme as the video and clock copies, and records the
        /// time panel as CopyType.
        /// </summary>
        private void OnCopyTimePanelToClipboard(TimeNode yb_timepanel)
        {
            MemoryStream audioStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Serialize(audioStream, yb_timepanel);
            copiedClipboardBytes = audioStream.ToArray();
            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetData(DataFormats.Serializable, audioStream);
            System.Windows.Forms.Clipboard.SetAudio(audioStream);
            CopyType = yb_timepanel;
        }

        /// <summary>
        /// Returns a new TimeNode only when the clipboard audio matches copiedClipboardBytes and
        /// the stored bytes deserialize to a TimeNode. Otherwise it returns null.
        /// </summary>
        public TimeNode OnGetTimePanelFromClipboard()
        {
            TimeNode result = null;
            if (System.Windows.Forms.Clipboard.GetAudioStream() is System.IO.MemoryStream serializationStream && copiedClipboardBytes != null
                && System.Linq.Enumerable.SequenceEqual(serializationStream.ToArray(), copiedClipboardBytes))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                serializationStream = new System.IO.MemoryStream(copiedClipboardBytes);
                result = (binaryFormatter.Deserialize(serializationStream) as TimeNode);
            }
            return result;
        }

        /// <summary>
        /// Reads the time panel from the clipboard and hands it to OnPasterTime with the current
        /// selection.
        /// </summary>
        public void OnPasterTimeClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TimeNode timeNode = OnGetTimePanelFromClipboard();
                // programSaved is cleared only when OnPasterTime returns without throwing.
                OnPasterTime(selectedNode, timeNode);
                programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasterTimeClick >> ERROR>{0:s}", ex.Message);
            }
        }

    }
}
