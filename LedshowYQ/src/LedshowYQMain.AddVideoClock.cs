/*
 * Adds a new panel to the program chosen in the program tree: a high-video panel, a CVBS
 * input-video panel, a time text panel or a clock dial with hands. Every handler runs the same
 * steps. It finds the program and screen from the tree selection and runs the add checks. It names
 * and places the panel from the GobalData defaults, builds the model node and appends it to the
 * program's Children and Items. It then adds a tree node, registers the panel with LedScreen,
 * selects the new node and clears programSaved. Any exception is logged with its message and
 * nothing is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

using LedshowYQ;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.Language;
using LedshowYQ.GlobalView;

using DALLANO.SerialComm;

using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using Alrerel.DBUtils;
using Ledshow.CRC;
using Alrerel.Utils.Helper;

using Newtonsoft.Json;


namespace LedshowYQ
{
    public partial class LedshowYQMain : System.Windows.Forms.Form, IMessageFilter
    {
        #region 事件
        /// <summary>
        /// Creates a high-video panel together with its border object. Before anything is changed,
        /// it checks that the program can take another panel and another video panel.
        /// </summary>
        public void OnAddHighVideoClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Works from the node selected in the tree view. A program sits at Level 2, with
                // its screen node one level up. The panels of a program sit at Level 3.
                var selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                var treeNode = new System.Windows.Forms.TreeNode();
                System.Windows.Forms.TreeNode rootNode = null;
                ScreenNode topScreenNode = null;
                ProgramInfoNode programInfoNode = null;

                if (selectedNode != null)
                {
                    // Level 2 means the program itself is selected, so the new panel goes directly
                    // under it. Its parent's Tag holds the ScreenNode.
                    if (selectedNode.Level == 2)
                    {
                        rootNode = selectedNode;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        rootNode = selectedNode.Parent;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // General admission check for the program on this device type. It returns early
                // without its own message here, so any prompt must come from OnCheckAddPanel
                // itself.
                if (!this.OnCheckAddPanel(programInfoNode, topScreenNode.Obj.device_type, false))
                {
                    return;
                }

                // Video-specific check that passes the requested video type. A refusal shows
                // "Can't Add Video Zone !" and leaves the program unchanged.
                if (!FormPublicMethod.OnCheckProgramAddVideoPanel(programInfoNode, topScreenNode.Obj.device_type, (int)YQComponetType.HighVideo))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Can't Add Video Zone !"));
                    return;
                }

                int index;
                // The returned id becomes the panel's z_order. The out index numbers the display
                // name, so an index of 2 gives the translated "Video" followed by "-2".
                int id = this.OnGetTreeNodeName(rootNode, 3, "Video", out index);
                var value = string.Concat(GobalData.allcatalog.GetString("Video"), "-", index);
                var x = GobalData.videoDefaultValueSettings.x;
                var y = GobalData.videoDefaultValueSettings.y;
                var w = GobalData.videoDefaultValueSettings.w;
                var h = GobalData.videoDefaultValueSettings.h;
                // Starts from the configured default rectangle, and OnGetPanelInitXYWH may rewrite
                // all four values through ref.
                this.OnGetPanelInitXYWH(rootNode, ref x, ref y, ref w, ref h);

                var videoNode = new VideoNode();
                videoNode.Obj.name = value;
                // A fresh GUID identifies the panel to LedScreen and links it to its border
                // through broder_key.
                videoNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                videoNode.Obj.x = x;
                videoNode.Obj.y = y;
                videoNode.Obj.w = w;
                videoNode.Obj.h = h;
                // The file path starts empty; no media is attached at creation time.
                videoNode.Obj.path = "";
                // Transparency is kept as a percentage in the model and divided by 100 only when
                // it is passed to LedScreen.
                videoNode.Obj.transparency = GobalData.videoDefaultValueSettings.transparency;
                videoNode.Obj.z_order = id;
                videoNode.Parent = programInfoNode;
                videoNode.Obj.video_type = (int)YQComponetType.HighVideo; //高清视频面板的类型

                videoNode.Obj.volume_mode = 0;

                // The border is a separate item in the program. association_panel points to the
                // panel, and broder_key on the panel points back to the border's own GUID, so the
                // two stay paired in both directions.
                var broder = new BroderType();
                broder.association_panel = videoNode.Obj.unique_identifier;
                broder.name = "Broder";
                broder.unique_identifier = GlobalHelper.OnCreateGuid();
                // The border is created with transparency 100, independent of the panel's default
                // transparency.
                broder.transparency = 100;
                var broderNode = new BroderNode(broder);
                videoNode.Obj.broder_key = broder.unique_identifier;

                // The node tree (Children) and the serialized list (Items) are updated together so
                // that they describe the same panels.
                this.ProgramInfoNode.Children.Add(videoNode);
                this.ProgramInfoNode.Obj.Items.Add(videoNode.Obj);

                // The border goes to index 0 of both lists rather than being appended. It
                // therefore comes before the panels already in the program.
                this.ProgramInfoNode.Children.Insert(0, broderNode);
                this.ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                treeNode.Text = videoNode.Obj.name;
                // Picks the tree icon by video type: Flvie uses 26, HighVideo uses 25 and anything
                // else uses 8. video_type was set a few lines above, so this handler always takes
                // the same branch.
                if (videoNode.Obj.video_type == (int)YQComponetType.Flvie)
                {
                    treeNode.ImageIndex = 26;
                    treeNode.SelectedImageIndex = 26;
                }
                else if (videoNode.Obj.video_type == (int)YQComponetType.HighVideo)
                {
                    treeNode.ImageIndex = 25;
                    treeNode.SelectedImageIndex = 25;
                }
                else
                {
                    treeNode.ImageIndex = 8;
                    treeNode.SelectedImageIndex = 8;
                }
                // The Tag holds the VideoNode, which is how later selection handling gets back
                // from the tree node to the model.
                treeNode.Tag = videoNode;
                rootNode.Nodes.Add(treeNode);

                // LedScreen takes corners rather than a size, so right = x + w and bottom = y + h;
                // with x = 10 and w = 64 the right edge is 74. Dividing by 100.0 keeps the
                // fraction, so 50 becomes 0.5f instead of 0 as integer division would give.
                LedScreen.AddVideoObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                    videoNode.Obj.unique_identifier, videoNode.Obj.x, videoNode.Obj.y, videoNode.Obj.x + videoNode.Obj.w,
                    videoNode.Obj.y + videoNode.Obj.h, (float)(videoNode.Obj.transparency / 100.0), videoNode.Obj.z_order, value, videoNode.Obj.rotation_mode, videoNode.Obj.volume_mode);

                // Selecting the new node makes it the current item in the tree.
                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                // Marks the program as changed since the last save.
                this.programSaved = false;
            }
            catch (Exception exception)
            {
                // Only the exception message is logged; the stack trace and the exception type are
                // dropped.
                logger.ErrorFormat("OnAddHighVideoClick >> errorMeg>{0:s}", exception.Message);
            }
        }


        /// <summary>
        /// Creates a CVBS input-video panel. It follows the same selection and check steps as the
        /// high-video handler, but it adds a video unit and creates no border.
        /// </summary>
        private void OnAddInputVideo(System.Object sender, System.EventArgs e)
        {
            try
            {
                #region add
                var selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                var treeNode = new System.Windows.Forms.TreeNode();
                System.Windows.Forms.TreeNode rootNode = null;
                ScreenNode topScreenNode = null;
                ProgramInfoNode programInfoNode = null;

                if (selectedNode != null)
                {
                    // Same selection rule as the other handlers: a program node at Level 2, or a
                    // panel at Level 3 whose parent is the program.
                    if (selectedNode.Level == 2)
                    {
                        rootNode = selectedNode;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        rootNode = selectedNode.Parent;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // Both checks must pass. The second one is asked about the Cvbs type specifically.
                if (!this.OnCheckAddPanel(programInfoNode, topScreenNode.Obj.device_type, false))
                {
                    return;
                }

                if (!FormPublicMethod.OnCheckProgramAddVideoPanel(programInfoNode, topScreenNode.Obj.device_type, (int)YQComponetType.Cvbs))
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Can't Add Video Zone !"));
                    return;
                }

                int index;
                // Shares the "Video" name sequence with the high-video handler, so both kinds of
                // panel are counted and numbered together.
                int id = this.OnGetTreeNodeName(rootNode, 3, "Video", out index);
                var value = string.Concat(GobalData.allcatalog.GetString("Video"), "-", index);
                var x = GobalData.videoDefaultValueSettings.x;
                var y = GobalData.videoDefaultValueSettings.y;
                var w = GobalData.videoDefaultValueSettings.w;
                var h = GobalData.videoDefaultValueSettings.h;
                this.OnGetPanelInitXYWH(rootNode, ref x, ref y, ref w, ref h);

                var videoNode = new VideoNode();
                videoNode.Obj.name = value;
                videoNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                videoNode.Obj.x = x;
                videoNode.Obj.y = y;
                videoNode.Obj.w = w;
                videoNode.Obj.h = h;
                videoNode.Obj.path = "";
                videoNode.Obj.transparency = GobalData.videoDefaultValueSettings.transparency;
                videoNode.Obj.z_order = id;
                videoNode.Parent = programInfoNode;
                // The Cvbs type is passed to the check above and determines the icon chosen below.
                videoNode.Obj.video_type = (int)YQComponetType.Cvbs;

                videoNode.Obj.volume_mode = 0;


                // An input panel carries exactly one video unit describing the source, instead of
                // a file path.
                VideoUnitType videoUnit = new VideoUnitType();
                videoUnit.scale_mode = (int)YQScaleType.HIGH;
                videoUnit.volume = 100;
                // source becomes 1 for the three device types listed and 0 for every other device
                // type.
                videoUnit.source = topScreenNode.Obj.device_type == 0x2958 || topScreenNode.Obj.device_type == 0x2858 || topScreenNode.Obj.device_type == 0x2B58 ? 1 : 0;
                // play_time starts at 0 and volume at 100 for the new unit.
                videoUnit.play_time = 0;
                videoNode.Obj.video_unit = new List<VideoUnitType>();
                videoNode.Obj.video_unit.Add(videoUnit);

                // Unlike the high-video and time panels, no border item is created or linked, so
                // broder_key is left as VideoNode sets it.
                this.ProgramInfoNode.Children.Add(videoNode);
                this.ProgramInfoNode.Obj.Items.Add(videoNode.Obj);

                treeNode.Text = videoNode.Obj.name;
                // With video_type set to Cvbs just above, this handler always takes the same
                // branch. That branch gives icon 8 unless Cvbs shares a value with Flvie or
                // HighVideo.
                if (videoNode.Obj.video_type == (int)YQComponetType.Flvie)
                {
                    treeNode.ImageIndex = 26;
                    treeNode.SelectedImageIndex = 26;
                }
                else if (videoNode.Obj.video_type == (int)YQComponetType.HighVideo)
                {
                    treeNode.ImageIndex = 25;
                    treeNode.SelectedImageIndex = 25;
                }
                else
                {
                    treeNode.ImageIndex = 8;
                    treeNode.SelectedImageIndex = 8;
                }
                treeNode.Tag = videoNode;
                rootNode.Nodes.Add(treeNode);

                // The fixed text "CVBS" is passed as the label instead of the generated "Video-n"
                // name used for the model and the tree.
                LedScreen.AddVideoObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                    videoNode.Obj.unique_identifier, videoNode.Obj.x, videoNode.Obj.y, videoNode.Obj.x + videoNode.Obj.w,
                    videoNode.Obj.y + videoNode.Obj.h, (float)(videoNode.Obj.transparency / 100.0), videoNode.Obj.z_order, "CVBS", videoNode.Obj.rotation_mode, videoNode.Obj.volume_mode);

                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                this.programSaved = false;

                #endregion add
            }
            catch (Exception exception)
            {
                // The log tag names OnInputVideo, so log searches must use that name rather than
                // the method name.
                logger.ErrorFormat("OnInputVideo >> errorMeg>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Creates a time text panel with its border. It then lets LedScreen adjust the panel's
        /// size to fit the content.
        /// </summary>
        public void OnAddTimePanelClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                var selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                var treeNode = new System.Windows.Forms.TreeNode();
                System.Windows.Forms.TreeNode rootNode = null;
                ScreenNode topScreenNode = null;
                ProgramInfoNode programInfoNode = null;

                if (selectedNode != null)
                {
                    if (selectedNode.Level == 2)
                    {
                        rootNode = selectedNode;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        rootNode = selectedNode.Parent;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // The add check is called without the third argument the video and clock handlers
                // pass, so its default value applies here.
                if (!this.OnCheckAddPanel(programInfoNode, topScreenNode.Obj.device_type))
                {
                    return;
                }

                int index;
                // The "Time" sequence gives both the display name and the z_order, independently
                // of the video and dial sequences.
                int id = this.OnGetTreeNodeName(rootNode, 3, "Time", out index);
                var value = string.Concat(GobalData.allcatalog.GetString("Time"), "-", index);
                var x = GobalData.timePanelDefaultValueSettings.x;
                var y = GobalData.timePanelDefaultValueSettings.y;
                var w = GobalData.timePanelDefaultValueSettings.w;
                var h = GobalData.timePanelDefaultValueSettings.h;
                this.OnGetPanelInitXYWH(rootNode, ref x, ref y, ref w, ref h);

                var timeNode = new TimeNode();
                timeNode.Obj.name = value;
                timeNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                timeNode.Obj.x = x;
                timeNode.Obj.y = y;
                timeNode.Obj.w = w;
                timeNode.Obj.h = h;
                timeNode.Obj.z_order = id;
                // A colour that cannot be converted falls back to "#00000000". The text colours
                // further down fall back to "#FFFFFFFF".
                timeNode.Obj.bg_color = GlobalHelper.OnConvertColorToString(GobalData.timePanelDefaultValueSettings.bg_color, "#00000000");
                timeNode.Obj.transparency = GobalData.timePanelDefaultValueSettings.transparency;
                // Only the two Simplified Chinese language modes use the configured font. Every
                // other language gets Arial.
                timeNode.Obj.font = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                    || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese_simple ? GobalData.timePanelDefaultValueSettings.font_name : "Arial";
                timeNode.Obj.font_size = GobalData.timePanelDefaultValueSettings.font_size;
                // The boolean defaults are stored as 0 or 1 integers in the model.
                timeNode.Obj.font_bold = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.font_bold);
                timeNode.Obj.font_italic = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.font_italic);
                timeNode.Obj.font_underline = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.font_underline);
                timeNode.Obj.font_alignment = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.font_align);
                timeNode.Obj.timediff_flag = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.timediff_flag);
                timeNode.Obj.timediff_hour = GobalData.timePanelDefaultValueSettings.timediff_hour;
                timeNode.Obj.timediff_min = GobalData.timePanelDefaultValueSettings.timediff_min;
                timeNode.Obj.display_style = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.text_multiline);
                timeNode.Obj.fixed_text = GobalData.timePanelDefaultValueSettings.custext_context;
                // The fixed-text flag follows the configured text: null or empty gives 0, and any
                // other text gives 1.
                if (String.IsNullOrEmpty(timeNode.Obj.fixed_text))
                {
                    timeNode.Obj.dispaly_fixed_text = 0;
                }
                else
                {
                    timeNode.Obj.dispaly_fixed_text = 1;
                }
                timeNode.Obj.fixed_text_color = GlobalHelper.OnConvertColorToString(GobalData.timePanelDefaultValueSettings.custext_color, "#FFFFFFFF");
                timeNode.Obj.ymd_enable = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.date_enable);
                timeNode.Obj.ymd_color = GlobalHelper.OnConvertColorToString(GobalData.timePanelDefaultValueSettings.date_color, "#FFFFFFFF");
                // The date, week and time formats follow the same language rule as the font. For
                // other languages they are fixed to "17", "1" and "15".
                timeNode.Obj.ymd_format = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                    || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese_simple ? GobalData.timePanelDefaultValueSettings.date_format : "17";
                timeNode.Obj.week_enable = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.week_enable);
                timeNode.Obj.week_color = GlobalHelper.OnConvertColorToString(GobalData.timePanelDefaultValueSettings.week_color, "#FFFFFFFF");
                timeNode.Obj.week_format = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                    || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese_simple ? GobalData.timePanelDefaultValueSettings.week_format : "1";
                timeNode.Obj.time_enable = Convert.ToInt32(GobalData.timePanelDefaultValueSettings.time_enable);
                timeNode.Obj.time_color = GlobalHelper.OnConvertColorToString(GobalData.timePanelDefaultValueSettings.time_color, "#FFFFFFFF");
                timeNode.Obj.time_format = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                    || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese_simple ? GobalData.timePanelDefaultValueSettings.time_format : "15";
                // The window type is always XpWindow for a new time panel.
                timeNode.Obj.window_type = (int)YQWindowType.XpWindow;
                timeNode.Parent = programInfoNode;



                // The border is built and cross-linked exactly as in the high-video handler.
                var broder = new BroderType();
                broder.association_panel = timeNode.Obj.unique_identifier;
                broder.name = "Broder";
                broder.unique_identifier = GlobalHelper.OnCreateGuid();
                broder.transparency = 100;
                var broderNode = new BroderNode(broder);
                timeNode.Obj.broder_key = broder.unique_identifier;


                // This handler adds to the local programInfoNode resolved from the selection. The
                // video and clock handlers add to the form's ProgramInfoNode property.
                programInfoNode.Children.Add(timeNode);
                programInfoNode.Obj.Items.Add(timeNode.Obj);

                // Inserting the border at index 0 puts it ahead of the existing panels in both
                // lists.
                programInfoNode.Children.Insert(0, broderNode);
                programInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                treeNode.Text = timeNode.Obj.name;
                // Time panels always use tree icon 9.
                treeNode.ImageIndex = 9;
                treeNode.SelectedImageIndex = 9;
                treeNode.Tag = timeNode;
                rootNode.Nodes.Add(treeNode);

                // The native call takes the time settings as an unmanaged structure rather than as
                // the model object.
                var structData = UtiltsHelper.OnCreateTimeStruct(timeNode);
                // The block is sized from the TimeAreaData layout. StructureToPtr is given false
                // because the freshly allocated memory holds no earlier structure to release.
                IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.TimeAreaData)));
                Marshal.StructureToPtr(structData, structPtr, false);
                // Receives the corner rectangle, the fractional transparency and the pointer to
                // the marshalled settings.
                LedScreen.AddTimeObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                    timeNode.Obj.unique_identifier, timeNode.Obj.x, timeNode.Obj.y, timeNode.Obj.x + timeNode.Obj.w,
                    timeNode.Obj.y + timeNode.Obj.h, (float)(timeNode.Obj.transparency / 100.0), timeNode.Obj.z_order, structPtr);
                // The unmanaged block exists only for the duration of AddTimeObj and is released
                // right after it returns.
                Marshal.FreeHGlobal(structPtr);

                // LedScreen may change the width and height to suit the rendered content. The
                // results are written back, so the model keeps the size the screen actually uses.
                int w1 = timeNode.Obj.w;
                int h1 = timeNode.Obj.h;
                // This must run after AddTimeObj, because the object is looked up by its
                // unique_identifier and must already be registered.
                LedScreen.GetAdjustSize(this.ScreenNode.DisplayKey, timeNode.Obj.unique_identifier, ref w1, ref h1);
                timeNode.Obj.w = w1;
                timeNode.Obj.h = h1;

                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                this.programSaved = false;
            }
            catch (Exception exception)
            {
                // The log tag uses the label FmMain_Add_TimePanel_Click, not the method's own
                // name.
                logger.ErrorFormat("FmMain_Add_TimePanel_Click >> errorMeg>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Creates a clock dial panel with hands, marks, a date and a weekday, and registers it
        /// through a marshalled structure. No border item is created.
        /// </summary>
        public void OnAddClockPanelClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                var selectedNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                var treeNode = new System.Windows.Forms.TreeNode();
                System.Windows.Forms.TreeNode rootNode = null;
                ScreenNode topScreenNode = null;
                ProgramInfoNode programInfoNode = null;

                if (selectedNode != null)
                {
                    if (selectedNode.Level == 2)
                    {
                        rootNode = selectedNode;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        rootNode = selectedNode.Parent;
                        topScreenNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        programInfoNode = (ProgramInfoNode)selectedNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // Only the general add check applies; there is no panel-type-specific check as the
                // video handlers have.
                if (!this.OnCheckAddPanel(programInfoNode, topScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int index;
                // The "Dial" sequence provides both the display name and the z_order.
                int id = this.OnGetTreeNodeName(rootNode, 3, "Dial", out index);
                var value = string.Concat(GobalData.allcatalog.GetString("Dial"), "-", index);
                var x = GobalData.clockPanelDefaultValueSettings.x;
                var y = GobalData.clockPanelDefaultValueSettings.y;
                var w = GobalData.clockPanelDefaultValueSettings.w;
                var h = GobalData.clockPanelDefaultValueSettings.h;
                this.OnGetPanelInitXYWH(rootNode, ref x, ref y, ref w, ref h);

                var clockNode = new ClockNode();
                clockNode.Obj.name = value;
                clockNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                clockNode.Obj.x = x;
                clockNode.Obj.y = y;
                clockNode.Obj.w = w;
                clockNode.Obj.h = h;
                clockNode.Obj.z_order = id;
                // The background can be a colour, a picture or both, taken from the clock
                // defaults. The colour falls back to fully transparent.
                clockNode.Obj.bg_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.bg_color, "#00000000");
                clockNode.Obj.bg_pic = GobalData.clockPanelDefaultValueSettings.bg_pic;
                clockNode.Obj.transparency = GobalData.clockPanelDefaultValueSettings.transparency;
                // The style is always General and clock_unit_style is always 3 for a new dial,
                // whatever the defaults say.
                clockNode.Obj.clock_style = (int)YQClockType.General;
                clockNode.Obj.clock_unit_style = 3;
                clockNode.Obj.fixed_enable = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.custext_enable);
                clockNode.Obj.fixed_text = GobalData.clockPanelDefaultValueSettings.custext_context;
                // Fixed text starts non-adaptive at offset 0,0. Only its enable flag and content
                // come from the defaults.
                clockNode.Obj.fixed_text_adaptive = 0;
                clockNode.Obj.fixed_text_x = 0;
                clockNode.Obj.fixed_text_y = 0;
                clockNode.Obj.font_bold = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.font_bold);
                clockNode.Obj.font_italic = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.font_italic);
                // Only SimplifiedChinese selects the configured font here. Every other language,
                // SimplifiedChinese_simple included, gets Arial, unlike the time panel.
                clockNode.Obj.font = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese
                    ? GobalData.clockPanelDefaultValueSettings.font_name : "Arial";
                clockNode.Obj.font_size = GobalData.clockPanelDefaultValueSettings.font_size;
                clockNode.Obj.font_underline = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.font_underline);
                // This fallback has six hex digits, whereas most other colour fallbacks in this
                // file have eight.
                clockNode.Obj.font_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.custext_fontcolor, "#FFFFFF");

                // Hand colours and widths come from the defaults, but the lengths are fixed at
                // 0.6, 0.7 and 0.8, growing from hour hand to second hand.
                clockNode.Obj.hourhand_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.hourhand_color, "#ffffFF00");
                clockNode.Obj.hourhand_length = 0.6;
                clockNode.Obj.hourhand_width = GobalData.clockPanelDefaultValueSettings.hourhand_width;
                clockNode.Obj.minhand_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.minhand_color, "#ff00FF00");
                clockNode.Obj.minhand_length = 0.7;
                clockNode.Obj.minhand_width = GobalData.clockPanelDefaultValueSettings.minhand_width;
                clockNode.Obj.secondhand_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.secondhand_color, "#ffff0000");
                clockNode.Obj.secondhand_length = 0.8;
                clockNode.Obj.secondhand_width = GobalData.clockPanelDefaultValueSettings.secondhand_width;
                // Each of the integral, minute and right-angle mark groups takes its colour, shape
                // and width from the clock defaults.
                clockNode.Obj.integral_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.integral_color, "#FFFFFFFF");
                clockNode.Obj.integral_shape = GobalData.clockPanelDefaultValueSettings.integral_shape;
                clockNode.Obj.integral_width = GobalData.clockPanelDefaultValueSettings.integral_width;
                clockNode.Obj.minute_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.minute_color, "#FF00FF00");
                clockNode.Obj.minute_shape = GobalData.clockPanelDefaultValueSettings.minute_shape;
                clockNode.Obj.minute_width = GobalData.clockPanelDefaultValueSettings.minute_width;
                clockNode.Obj.rightangle_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.rightangle_color, "#FFFFFFFF");
                clockNode.Obj.rightangle_shape = GobalData.clockPanelDefaultValueSettings.rightangle_shape;
                clockNode.Obj.rightangle_width = GobalData.clockPanelDefaultValueSettings.rightangle_width;

                // The time offset is stored as a 0/1 flag plus separate hour and minute values.
                clockNode.Obj.timediff_flag = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.timediff_flag);
                clockNode.Obj.timediff_hour = GobalData.clockPanelDefaultValueSettings.timediff_hour;
                clockNode.Obj.timediff_min = GobalData.clockPanelDefaultValueSettings.timediff_min;

                clockNode.Obj.ymd_enable = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.date_enable);
                // The date and weekday start at offset 0,0 with the text "0". Their fonts, sizes
                // and styles come from their own date_ and week_ defaults rather than the main
                // font.
                clockNode.Obj.ymd_x = 0;
                clockNode.Obj.ymd_y = 0;
                clockNode.Obj.ymd_text = "0";
                clockNode.Obj.ymd_font_bold = GobalData.clockPanelDefaultValueSettings.date_font_bold;
                clockNode.Obj.ymd_font_italic = GobalData.clockPanelDefaultValueSettings.date_font_italic;
                clockNode.Obj.ymd_font = GobalData.clockPanelDefaultValueSettings.date_font_name;
                clockNode.Obj.ymd_font_size = GobalData.clockPanelDefaultValueSettings.date_font_size;
                clockNode.Obj.ymd_font_underline = GobalData.clockPanelDefaultValueSettings.date_font_underline;
                clockNode.Obj.ymd_font_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.date_color, "#FFFFFF");

                clockNode.Obj.week_enable = Convert.ToInt32(GobalData.clockPanelDefaultValueSettings.week_enable);
                clockNode.Obj.week_x = 0;
                clockNode.Obj.week_y = 0;
                clockNode.Obj.week_text = "0";
                clockNode.Obj.week_font_bold = GobalData.clockPanelDefaultValueSettings.week_font_bold;
                clockNode.Obj.week_font_italic = GobalData.clockPanelDefaultValueSettings.week_font_italic;
                clockNode.Obj.week_font = GobalData.clockPanelDefaultValueSettings.week_font_name;
                clockNode.Obj.week_font_size = GobalData.clockPanelDefaultValueSettings.week_font_size;
                clockNode.Obj.week_font_underline = GobalData.clockPanelDefaultValueSettings.week_font_underline;
                clockNode.Obj.week_font_color = GlobalHelper.OnConvertColorToString(GobalData.clockPanelDefaultValueSettings.week_color, "#FFFFFF");

                // Parent is set on the node before it is added, so the dial refers back to the
                // program it is added to.
                clockNode.Parent = programInfoNode;
                // The dial goes to the form's ProgramInfoNode, appended after the existing panels
                // with no border inserted.
                this.ProgramInfoNode.Children.Add(clockNode);
                this.ProgramInfoNode.Obj.Items.Add(clockNode.Obj);

                treeNode.Text = clockNode.Obj.name;
                // Clock panels always use tree icon 10.
                treeNode.ImageIndex = 10;
                treeNode.SelectedImageIndex = 10;
                treeNode.Tag = clockNode;
                rootNode.Nodes.Add(treeNode);

                // The screen's protocol version is passed in, so the layout of the structure's
                // content can depend on the target screen.
                var structData = UtiltsHelper.OnCreateClockStruct(clockNode, topScreenNode.Obj.potocol_version);

                // Same allocate, marshal, call and free order as the time panel, sized from the
                // ClockAreaData layout.
                IntPtr structPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.ClockAreaData)));
                Marshal.StructureToPtr(structData, structPtr, false);
                LedScreen.AddClockObj(this.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                    clockNode.Obj.unique_identifier, clockNode.Obj.x, clockNode.Obj.y, clockNode.Obj.x + clockNode.Obj.w,
                    clockNode.Obj.y + clockNode.Obj.h, (float)(clockNode.Obj.transparency / 100.0), clockNode.Obj.z_order, structPtr);
                // The unmanaged block is released as soon as AddClockObj returns.
                Marshal.FreeHGlobal(structPtr);


                // No size adjustment follows for dials; the model keeps the rectangle from
                // OnGetPanelInitXYWH.
                this.LeftView.treePanelView.programTreeView.SelectedNode = treeNode;
                this.programSaved = false;
            }
            catch (Exception exception)
            {
                // The log tag uses the label FmMain_Add_ClockPanel_Click. As in the other
                // handlers, only the message is recorded.
                logger.ErrorFormat("FmMain_Add_ClockPanel_Click >> errorMeg>{0:s}", exception.Message);
            }
        }
        #endregion
    }
}
