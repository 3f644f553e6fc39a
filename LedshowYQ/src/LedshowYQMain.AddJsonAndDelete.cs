/*
 * Adds four kinds of areas (network data, TTS, slide show and network video) to the program chosen
 * in the left tree, and deletes programs, areas, borders and preview images. Each add handler
 * resolves the program and screen from the selected tree node and checks with OnCheckAddPanel. It
 * then derives the name and z_order, places the area, appends the new node to the form's
 * ProgramInfoNode lists, adds a tree node, registers with the LedScreen preview where the type
 * needs it, selects the node and clears programSaved. Deletion enters through
 * OnNodeDeleteToolStripButtonClick, which chooses by tree level and, for areas, by the Tag's type.
 * The per-type handlers it calls read the same selection again, and model children, program Items,
 * tree and preview are each updated by hand in a fixed order.
 */
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region 添加JSON
        /// <summary>
        /// Handler for adding a network data area. It works only from the current tree selection,
        /// the form's ProgramInfoNode and ScreenNode, and global defaults. It writes the new
        /// JsonNode into the model, then the tree, then the live preview. It also registers a
        /// dynamic text item carrying the area's fixed text and font settings.
        /// </summary>
        private void OnAddJson(object sender, EventArgs e)
        {
            try
            {
                // Read once at the start. The level check below decides which node is the program,
                // so every later step depends on this selection not changing while the handler
                // runs.
                TreeNode currentTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // Built now but attached only near the end. On any early return or exception it is
                // simply dropped and the tree stays as it was.
                TreeNode childTreeNode = new TreeNode();

                TreeNode parentTreeNode = null;
                ScreenNode currentScreenNode = null;
                ProgramInfoNode currentProgramNode = null;

                // With nothing selected there is no program to add to, so the same prompt is shown
                // as for a wrong level and nothing is created.
                if (currentTreeNode != null)
                {
                    // Level 2 is a program node and level 3 is an area under a program, so either
                    // selection resolves to the same program and screen; group and screen levels
                    // are refused.
                    if (currentTreeNode.Level == 2)
                    {
                        parentTreeNode = currentTreeNode;
                        // A program's parent in the tree is its screen, so the screen node is
                        // taken from the parent's Tag. A Tag of another type makes the cast throw,
                        // which the catch below logs.
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Tag;
                    }
                    else if (currentTreeNode.Level == 3)
                    {
                        // For a selected area the new area goes under that area's parent program,
                        // so it becomes a sibling of the selection rather than its child.
                        parentTreeNode = currentTreeNode.Parent;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Parent.Tag;
                    }
                    else
                    {
                        // Reached for level 0 and level 1 nodes and for any level deeper than 3.
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                //检查是否满足添加图文播放的条件
                if (!OnCheckAddPanel(currentProgramNode, currentScreenNode.Obj.device_type, false))
                {
                    // Returning here changes nothing because no node has been created or attached
                    // yet. The check receives the program, the screen's device_type and false.
                    return;
                }

                // ord receives the ordinal that OnGetTreeNodeName picks from the areas already
                // under parentTreeNode. The untranslated key is passed to it, while only the
                // displayed name is translated.
                int ord;
                int zIndex = OnGetTreeNodeName(parentTreeNode, 3, "Network data", out ord);
                // Example: if the key translates to "Network data" and ord is 3, both the area and
                // its tree node are named "Network data-3".
                string name = GobalData.allcatalog.GetString("Network data") + "-" + ord;
                childTreeNode.Text = name;

                // Network data areas start from the picture area defaults for position and size,
                // the same values every add handler in this file starts from.
                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                // Starts from the picture defaults and lets OnGetPanelInitXYWH adjust them against
                // the existing areas under the program node; the ref arguments come back changed.
                OnGetPanelInitXYWH(parentTreeNode, ref x, ref y, ref w, ref h);

                // Fields of Obj not set below, such as font_align and bg_color, keep whatever
                // JsonNode gives them. They are copied unchanged into the dynamic text settings
                // further down.
                JsonNode temp_json_node = new JsonNode();
                temp_json_node.Obj.x = x;
                temp_json_node.Obj.y = y;
                temp_json_node.Obj.w = w;
                temp_json_node.Obj.h = h;
                temp_json_node.Obj.name = name;
                // Every area gets a fresh identifier; the preview, the dynamic text registration
                // and the delete paths all find the area by this value, so it must be set before
                // any of them is called.
                temp_json_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                // Kept as a percentage in the model; only the preview call divides it by 100.
                temp_json_node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                // The z_order comes from OnGetTreeNodeName together with the ordinal used in the
                // name, so layering and the "-N" suffix are produced in one step from the same
                // sibling list.
                temp_json_node.Obj.z_order = zIndex;

                temp_json_node.Obj.dispaly_fixed_text = 0;
                // The fixed text and its font style come from the sensor defaults, not the picture
                // defaults, so changing sensor defaults also changes new network data areas.
                temp_json_node.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                temp_json_node.Obj.font = GobalData.languageTypeEnum==Language.LanguageTypeEnum.SimplifiedChinese|| GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                // Convert.ToInt32 turns each sensor default style setting into the integer the
                // area object stores. For a boolean setting, true gives 1 and false gives 0.
                temp_json_node.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                temp_json_node.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                temp_json_node.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                temp_json_node.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                // Colours are stored as strings produced by OnConvertColorToString. The font
                // colour string is later copied unchanged into the dynamic text settings, so the
                // preview and the saved area carry the same value.
                temp_json_node.Obj.font_color = GlobalHelper.OnConvertColorToString(Color.Red, "#FF00FF00");
                temp_json_node.Obj.fixed_text_color = GlobalHelper.OnConvertColorToString(Color.White, "#FF00FF00");
                temp_json_node.Obj.field_key = "";
                temp_json_node.Obj.update_time = 5;

                temp_json_node.Parent = currentProgramNode;
                // The new area is added to the shared ProgramInfoNode, not necessarily
                // currentProgramNode taken from the selected tree node, so both must refer to the
                // same program for Parent and the owning list to agree.
                ProgramInfoNode.Children.Add(temp_json_node);
                // Items receives the plain area object while Children receives its wrapper. The
                // delete handlers remove the area from each list separately, so adding to only one
                // list would leave the two out of step.
                ProgramInfoNode.Obj.Items.Add(temp_json_node.Obj);

                // Both indexes are equal so the icon does not change when the node is selected.
                // The number picks an image from the tree's image list.
                childTreeNode.ImageIndex = 44;
                childTreeNode.SelectedImageIndex = 44;
                // The delete dispatcher tests this Tag with "is JsonNode" to reach
                // OnDeleteJsonPanelClick, and SelectedAreaNode casts it back.
                childTreeNode.Tag = temp_json_node;

                // Nodes.Add appends, so the new area appears last among the program's areas in the
                // tree.
                parentTreeNode.Nodes.Add(childTreeNode);

                // The preview takes corner coordinates, not a size: right = x + w and bottom = y +
                // h, so an area at x=10 with w=64 ends at 74. Transparency is stored as a
                // percentage and passed as a fraction, so 80 becomes 0.8f.
                LedScreen.AddPicObj(ScreenNode.DisplayKey, currentProgramNode.Obj.unique_identifier
                                                        , temp_json_node.Obj.unique_identifier
                                                        , temp_json_node.Obj.x
                                                        , temp_json_node.Obj.y
                                                        , temp_json_node.Obj.x + temp_json_node.Obj.w
                                                        , temp_json_node.Obj.y + temp_json_node.Obj.h
                                                        , (float)(temp_json_node.Obj.transparency / 100.00)
                                                        , temp_json_node.Obj.z_order
                                                        , temp_json_node.Obj.name);

                // Text style comes from the new area and the remaining fields are fixed values.
                // rotation_mode 0, display_speed 16 and stay_time 5 are also passed as plain
                // literals to AddDynamicJsonTextItem, so changing one of them here means changing
                // that call too. bg_transparency reaches that call through this object.
                DynamicUnitType dynamic_text_info
                              = new DynamicUnitType()
                              {
                                  alignment_h = temp_json_node.Obj.font_align.ToString(),
                                  font_size = temp_json_node.Obj.font_size,
                                  font_bold = temp_json_node.Obj.font_bold,
                                  font_italic = temp_json_node.Obj.font_italic,
                                  font_underline = temp_json_node.Obj.font_underline,
                                  bg_transparency = 1,
                                  font_color = temp_json_node.Obj.font_color,
                                  bg_color = temp_json_node.Obj.bg_color,
                                  font = temp_json_node.Obj.font,
                                  gif_flag = "0", //播停模式
                                  rotation_mode = 0,
                                  scale_mode = 1,
                                  unit_type = "0",
                                  volume = 50,
                                  display_speed = 16,
                                  stay_time = 5,    
                                  display_effects=2,
                                  content = temp_json_node.Obj.fixed_text,
                                  unique_identifier = temp_json_node.Obj.unique_identifier,
                                  file = "",
                                  file_path = "",
                                  file_type = 0
                              };



                // The text settings are copied into an unmanaged block because the preview call
                // takes a pointer; the block must stay allocated until AddDynamicJsonTextItem
                // returns.
                Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData textInfo = LedshowYQ.Utils.UtiltsHelper.OnCreateDynamicTextStruct(dynamic_text_info);
                // The size comes from the marshalled layout of PlainTxtData, which can differ from
                // its managed size.
                int size = Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData));
                // AllocHGlobal returns unmanaged memory that the garbage collector neither tracks
                // nor clears. StructureToPtr fills it, and FreeHGlobal below releases it.
                IntPtr intPtr = Marshal.AllocHGlobal(size);
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(textInfo, intPtr, false);
                // The return value is not checked; a failed registration still leaves the area in
                // the tree and in the program items.
                int retval = LedScreen.AddDynamicJsonTextItem(ScreenNode.DisplayKey,
                                                          currentProgramNode.Obj.unique_identifier,
                                                          temp_json_node.Obj.unique_identifier,
                                                          dynamic_text_info.content,
                                                          intPtr,
                                                          0,
                                                          16,
                                                          5,
                                                          dynamic_text_info.bg_transparency);
                // If AddDynamicJsonTextItem throws, this line is skipped and the block is not
                // freed, since the catch below only logs.
                Marshal.FreeHGlobal(intPtr);



                // Selecting the new node last makes the property panels show the area that was
                // just created, after it exists in both the model and the preview.
                LeftView.treePanelView.programTreeView.SelectedNode = childTreeNode;

                // Marks the project unsaved only after every step above has succeeded; any
                // exception jumps to the catch and leaves the flag as it was.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // Errors are only logged; a failure partway through can leave the area added to
                // the model or tree but not to the preview.
                logger.ErrorFormat("OnAddJson >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 添加动态文本
        /// <summary>
        /// Handler for adding a TTS area. It follows the same selection, check, naming and
        /// placement steps as the network data handler. The TTSNode gets only position, size, name,
        /// identifier and z_order; every other field keeps the TTSNode default.
        /// </summary>
        private void OnAddTTS(object sender, EventArgs e)
        {
            try
            {
                TreeNode currentTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode childTreeNode = new TreeNode();

                TreeNode parentTreeNode = null;
                ScreenNode currentScreenNode = null;
                ProgramInfoNode currentProgramNode = null;

                if (currentTreeNode != null)
                {
                    // Same level rules as the network data case: level 2 is the program itself,
                    // level 3 is an area whose parent is the program.
                    if (currentTreeNode.Level == 2)
                    {
                        parentTreeNode = currentTreeNode;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Tag;
                    }
                    else if (currentTreeNode.Level == 3)
                    {
                        parentTreeNode = currentTreeNode.Parent;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Parent.Tag;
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

                //检查是否满足添加图文播放的条件
                if (!OnCheckAddPanel(currentProgramNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int ord;
                // The same "TTS" key is passed to OnGetTreeNodeName for numbering and translated
                // for the displayed prefix, so ordinal and name stay tied to one key.
                int zIndex = OnGetTreeNodeName(parentTreeNode, 3, "TTS", out ord);
                string name = GobalData.allcatalog.GetString("TTS") + "-" + ord;
                childTreeNode.Text = name;

                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                // The placed position and size are the only layout values a TTS area receives.
                // Unlike the other three add handlers, no transparency is copied from the
                // defaults.
                OnGetPanelInitXYWH(parentTreeNode, ref x, ref y, ref w, ref h);

                TTSNode temp_tts_node = new TTSNode();
                temp_tts_node.Obj.x = x;
                temp_tts_node.Obj.y = y;
                temp_tts_node.Obj.w = w;
                temp_tts_node.Obj.h = h;
                temp_tts_node.Obj.name = name;
                temp_tts_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                temp_tts_node.Obj.z_order = zIndex;


                temp_tts_node.Parent = currentProgramNode;
                // Unlike the network data and video areas, a TTS area is not registered with the
                // live preview, so it only exists in the model and the tree.
                ProgramInfoNode.Children.Add(temp_tts_node);
                ProgramInfoNode.Obj.Items.Add(temp_tts_node.Obj);

                // The icon index differs from the ones the other add handlers in this file use, so
                // each area type is told apart in the tree.
                childTreeNode.ImageIndex = 38;
                childTreeNode.SelectedImageIndex = 38;
                childTreeNode.Tag = temp_tts_node;

                parentTreeNode.Nodes.Add(childTreeNode);


                // Setting SelectedNode raises the tree's selection events, so whatever listens to
                // them sees the new TTS area rather than the node that was selected before.
                LeftView.treePanelView.programTreeView.SelectedNode = childTreeNode;

                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // The log line carries only ex.Message. The failing step has to be found from the
                // handler name at the start of the text.
                logger.ErrorFormat("OnAddTTS >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 添加PPT
        /// <summary>
        /// Handler for adding a slide show area. After the usual selection and panel checks, it
        /// shows PPTForm configured with the form's ScreenNode and the resolved program. It then
        /// builds a PictureNode with window_type 7 and registers it with the preview as a picture
        /// object.
        /// </summary>
        private void OnAddPPT(object sender, EventArgs e)
        {

            try
            {
                TreeNode currentTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode childTreeNode = new TreeNode();

                TreeNode parentTreeNode = null;
                ScreenNode currentScreenNode = null;
                ProgramInfoNode currentProgramNode = null;

                if (currentTreeNode != null)
                {
                    if (currentTreeNode.Level == 2)
                    {
                        parentTreeNode = currentTreeNode;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Tag;
                    }
                    else if (currentTreeNode.Level == 3)
                    {
                        parentTreeNode = currentTreeNode.Parent;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Parent.Tag;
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

                //检查是否满足添加图文播放的条件
                if (!OnCheckAddPanel(currentProgramNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }
                // The slide show dialog runs before the area is created, and its result is not
                // checked, so the area is added whether the dialog is confirmed or cancelled.
                PPTForm pptForm = new PPTForm();
                pptForm.Icon = this.Icon;
                // OnConfig runs before ShowDialog, so the dialog already holds the screen and
                // program when it is displayed.
                pptForm.OnConfig(ScreenNode, currentProgramNode);
                // Both OK and Cancel fall through to the code below.
                if (pptForm.ShowDialog() == DialogResult.OK)
                {
                }

                int ord;
                int zIndex = OnGetTreeNodeName(parentTreeNode, 3, "PPT", out ord);
                string name = GobalData.allcatalog.GetString("PPT") + "-" + ord;
                childTreeNode.Text = name;

                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                OnGetPanelInitXYWH(parentTreeNode, ref x, ref y, ref w, ref h);

                PictureNode temp_picture_node = new PictureNode();
                // The boolean default becomes 1 for true and 0 for false.
                temp_picture_node.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 1 : 0;
                // The weather and city fields of the picture object are all set to empty strings
                // or 0 here, except weather_quality_enable, which is set to 1.
                temp_picture_node.Obj.city = "";
                temp_picture_node.Obj.city_enable = 0;
                temp_picture_node.Obj.comfort_index_enable = 0;
                temp_picture_node.Obj.county = "";
                temp_picture_node.Obj.data_source = "";
                temp_picture_node.Obj.display_mode = "";
                temp_picture_node.Obj.display_style = "";
                temp_picture_node.Obj.dressing_index_enable = 0;
                // Both sides of the condition test the same language, so only simplified Chinese
                // selects the other font name; all other languages use Arial.
                temp_picture_node.Obj.font = GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese ? "Microsoft YaHei" : "Arial";
                // Font style is fixed here rather than taken from defaults: not bold, not italic,
                // not underlined, and size 0. The colour is written as a literal string instead of
                // going through OnConvertColorToString.
                temp_picture_node.Obj.font_bold = 0;
                temp_picture_node.Obj.font_color = "0xFFFF0000";
                temp_picture_node.Obj.font_italic = 0;
                temp_picture_node.Obj.font_size = 0;
                temp_picture_node.Obj.font_underline = 0;
                temp_picture_node.Obj.name = name;
                // Set before the preview call below, which identifies the new area by this value.
                temp_picture_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                // window_type 7 marks this picture node as a slide show area; the other picture
                // fields are reset to neutral values.
                temp_picture_node.Obj.window_type = 7;
                temp_picture_node.Obj.x = x;
                temp_picture_node.Obj.y = y;
                temp_picture_node.Obj.w = w;
                temp_picture_node.Obj.h = h;
                temp_picture_node.Obj.temperature_enable = 0;
                temp_picture_node.Obj.weather_enable = 0;
                temp_picture_node.Obj.weather_quality_enable = 1;
                temp_picture_node.Obj.wind_direction_enable = 0;
                // The zIndex from OnGetTreeNodeName becomes the layer passed to the preview.
                temp_picture_node.Obj.z_order = zIndex;
                temp_picture_node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                temp_picture_node.Parent = currentProgramNode;
                ProgramInfoNode.Children.Add(temp_picture_node);
                ProgramInfoNode.Obj.Items.Add(temp_picture_node.Obj);

                childTreeNode.Text = temp_picture_node.Obj.name;
                // The icon index differs from the ones used by the other three add handlers, so
                // slide show areas are told apart in the tree.
                childTreeNode.ImageIndex = 45;
                childTreeNode.SelectedImageIndex = 45;
                childTreeNode.Tag = temp_picture_node;

                parentTreeNode.Nodes.Add(childTreeNode);
                // Slide show areas are registered with the preview as picture objects, using the
                // same corner and transparency conversion as the network data area.
                LedScreen.AddPicObj(GobalData.MainForm.ScreenNode.DisplayKey, currentProgramNode.Obj.unique_identifier,
                           temp_picture_node.Obj.unique_identifier,
                           temp_picture_node.Obj.x,
                           temp_picture_node.Obj.y,
                           temp_picture_node.Obj.x + temp_picture_node.Obj.w,
                           temp_picture_node.Obj.y + temp_picture_node.Obj.h,
                           (float)(temp_picture_node.Obj.transparency / 100.00),
                           temp_picture_node.Obj.z_order, temp_picture_node.Obj.name);
                // Selection moves only after AddPicObj returns. If that call throws, the catch
                // runs and the earlier node stays selected.
                this.LeftView.treePanelView.programTreeView.SelectedNode = childTreeNode;

                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddPPT >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 添加网络视频
        /// <summary>
        /// Handler for adding a network video area, following the same steps as the slide show
        /// handler. It builds an NvrNode and registers it through AddVideoObj. That call also
        /// receives the node's rotation_mode and volume_mode as NvrNode leaves them, because
        /// neither is set here.
        /// </summary>
        private void OnAddNvr(object sender, EventArgs e)
        {
            try
            {
                TreeNode currentTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode childTreeNode = new TreeNode();
                TreeNode parentTreeNode = null;
                ScreenNode currentScreenNode = null;
                ProgramInfoNode currentProgramNode = null;
                if (currentTreeNode != null)
                {
                    if (currentTreeNode.Level == 2)
                    {
                        parentTreeNode = currentTreeNode;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Tag;
                    }
                    else if (currentTreeNode.Level == 3)
                    {
                        parentTreeNode = currentTreeNode.Parent;
                        currentScreenNode = (ScreenNode)currentTreeNode.Parent.Parent.Tag;
                        currentProgramNode = (ProgramInfoNode)currentTreeNode.Parent.Tag;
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

                //检查是否满足添加图文播放的条件
                if (!OnCheckAddPanel(currentProgramNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int ord;

                // "NVR" is both the numbering key and the translated prefix, so with ord 2 the
                // area shows as the translated key followed by "-2".
                int zIndex = OnGetTreeNodeName(parentTreeNode, 3, "NVR", out ord);
                string name = GobalData.allcatalog.GetString("NVR") + "-" + ord;
                childTreeNode.Text = name;

                int x = GobalData.pictureDefaultValueSettings.x;
                int y = GobalData.pictureDefaultValueSettings.y;
                int w = GobalData.pictureDefaultValueSettings.w;
                int h = GobalData.pictureDefaultValueSettings.h;
                OnGetPanelInitXYWH(parentTreeNode, ref x, ref y, ref w, ref h);

                // Only name, identifier, layout, z_order and transparency are set here; every
                // other field keeps NvrNode's defaults.
                NvrNode temp_node = new NvrNode();
                temp_node.Obj.name = name;
                temp_node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                temp_node.Obj.x = x;
                temp_node.Obj.y = y;
                temp_node.Obj.w = w;
                temp_node.Obj.h = h;
                temp_node.Obj.z_order = zIndex;
                temp_node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                temp_node.Parent = currentProgramNode;

                ProgramInfoNode.Children.Add(temp_node);
                ProgramInfoNode.Obj.Items.Add(temp_node.Obj);

                childTreeNode.Text = temp_node.Obj.name;
                // The icon index is distinct from those of the other area types added in this
                // file.
                childTreeNode.ImageIndex = 34;
                childTreeNode.SelectedImageIndex = 34;
                childTreeNode.Tag = temp_node;

                parentTreeNode.Nodes.Add(childTreeNode);
                //通知动态区添加对象
                LedScreen.AddVideoObj(GobalData.MainForm.ScreenNode.DisplayKey, currentProgramNode.Obj.unique_identifier,
                                temp_node.Obj.unique_identifier,
                                temp_node.Obj.x,
                                temp_node.Obj.y,
                                temp_node.Obj.x + temp_node.Obj.w,
                                temp_node.Obj.y + temp_node.Obj.h,
                                (float)(temp_node.Obj.transparency / 100.00),
                                temp_node.Obj.z_order, temp_node.Obj.name,
                                temp_node.Obj.rotation_mode,
                                temp_node.Obj.volume_mode);
                // The tree selection moves to the new node only after AddVideoObj returns without
                // throwing.
                LeftView.treePanelView.programTreeView.SelectedNode = childTreeNode;
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddNvr >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 删除节点项

        /// <summary>
        /// Single entry point for the delete button. It chooses by tree level: groups and screens
        /// are refused with a message, while programs and areas are deleted after an OK/Cancel
        /// prompt. The area handlers it calls read the selected node again, so the selection must
        /// still be the node this method inspected.
        /// </summary>
        internal void OnNodeDeleteToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode currentTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;

                if (currentTreeNode != null)
                {
                    // Level 0 is a group and level 1 a screen. Both only show a message, and
                    // nothing is deleted for them here.
                    if (currentTreeNode.Level == 0)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("You can not delete group node!"));
                    }
                    else if (currentTreeNode.Level == 1)
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("You can not delete screen node!"));
                    }
                    else if (currentTreeNode.Level == 2)
                    {
                        // The screen comes from the selected program's parent, whose Tag must be a
                        // ScreenNode for the count check that follows.
                        ScreenNode screenNode = (ScreenNode)currentTreeNode.Parent.Tag;

                        // A screen must keep at least one program, so the last one cannot be
                        // deleted; OnDeleteProgramClick repeats this check.
                        if (screenNode.Children.Count == 1)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("At least one of the program on the screen"));
                            return;
                        }

                        // The prompt comes only after the count check, so a lone program is
                        // refused without asking.
                        String caption = GobalData.allcatalog.GetString("Prompt");
                        String showText = GobalData.allcatalog.GetString("Continue to delete the program?");
                        // Any answer other than OK, including closing the box, which returns
                        // Cancel, leaves everything unchanged.
                        if (MessageBox.Show(showText, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                            return;

                        // The preview is told first, then the model and tree are updated; the
                        // identifier comes from the shared ProgramInfoNode, not from the selected
                        // tree node.
                        LedScreen.DeleteProgram(GobalData.MainForm.ScreenNode.DisplayKey, ProgramInfoNode.Obj.unique_identifier);

                        // OnDeleteProgramClick is given null arguments and works from the current
                        // selection. It removes the program from the screen's children and from
                        // the tree.
                        OnDeleteProgramClick(null, null);
                    }
                    else if (currentTreeNode.Level == 3)
                    {
                        String caption = GobalData.allcatalog.GetString("Prompt");
                        String showText = GobalData.allcatalog.GetString("Continue to delete the zone?");
                        if (MessageBox.Show(showText, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                            return;

                        ProgramInfoNode programNode = (ProgramInfoNode)currentTreeNode.Parent.Tag;
                        // Removes whatever area the preview currently holds as active, which
                        // relies on the selected tree node and the preview's active area being the
                        // same one.
                        LedScreen.DeleteActiveObj(GobalData.MainForm.ScreenNode.DisplayKey);
                        // The Tag's runtime type picks the handler, and the first matching test
                        // wins. The order of these tests therefore matters if one node type
                        // derives from another.
                        object tag = currentTreeNode.Tag;
                        if (tag is PictureNode)
                        {
                            // Pictures go through their own handler. It also removes preview
                            // images and matches the Items entry by identifier rather than by
                            // object.
                            OnDeletePictureClick(null, null);
                        }
                        else if (tag is WeatherNode)
                        {
                            OnDeleteWeatherClick(null, null);
                        }
                        else if (tag is VideoNode)
                        {
                            // The video handler removes the clips' preview files before the shared
                            // area removal runs.
                            OnDeleteVideoClick(null, null);
                        }
                        else if (tag is AudioNode)
                        {
                        }
                        else if (tag is ClockNode)
                        {
                            OnDeleteClockPanelClick(null, null);
                        }
                        else if (tag is TimeNode)
                        {
                            OnDeleteTimePanelClick(null, null);
                        }
                        else if (tag is CountDownNode)
                        {
                            OnDeleteCountDownPanelClick(null, null);
                        }
                        else if (tag is SensorNode)
                        {
                            OnDeleteSensorPanelClick(null, null);
                        }
                        else if (tag is DatabaseNode)
                        {
                            OnDeleteDBPanelClick(null, null);
                        }
                        else if (tag is AnimationNode)
                        {
                            OnDeleteAnimationPanelClick(null, null);
                        }
                        else if (tag is ColorTextNode)
                        {
                            OnDeleteColorTextPanelClick(null, null);
                        }
                        else if (tag is DynamicNode)
                        {
                            OnDeleteDynamicPanelClick(null, null);
                        }
                        else if (tag is TTSNode)
                        {
                            OnDeleteTTSPanelClick(null, null);
                        }
                        else if (tag is JsonNode)
                        {
                            // Network data areas created by OnAddJson arrive here through their
                            // JsonNode Tag.
                            OnDeleteJsonPanelClick(null, null);
                        }
                        else if (tag is NvrNode)
                        {
                            OnDeleteNvrPanelClick(null, null);
                        }
                    }

                    // Reached after the group and screen messages too, so the project is marked
                    // unsaved even when nothing was deleted.
                    this.programSaved = false;
                }
                else
                {
                    // With no selection, nothing is changed and programSaved keeps its value.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please select a node!"));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNodeDeleteToolStripButtonClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected program from the model and then from the tree. It does not call the
        /// preview; the delete dispatcher has already done that before calling here.
        /// </summary>
        private void OnDeleteProgramClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode temp_tree_node = LeftView.treePanelView.programTreeView.SelectedNode;

                // Assumes the selected node is a program (level 2) with its screen as parent; the
                // caller only invokes this in that case.
                ScreenNode currentScreenNode = (ScreenNode)temp_tree_node.Parent.Tag;
                ProgramInfoNode currentProgramNode = (ProgramInfoNode)temp_tree_node.Tag;

                // The last-program rule is checked again, so calling this method directly still
                // refuses to leave a screen with no program.
                if (currentScreenNode.Children.Count == 1)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("At least one of the program on the screen"));
                    return;
                }
                // OnDeleteProgramNode catches and logs its own exceptions. This method therefore
                // goes on to remove the tree node even if the model update failed partway.
                OnDeleteProgramNode(currentProgramNode, currentScreenNode);

                // TreeNode.Remove detaches the node from whichever tree holds it.
                temp_tree_node.Remove();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 屏右键菜单：清空所选屏的全部节目(与新建播放文件相同，清空后留一个新节目)
        /// </summary>
        public void OnDeleteAllProgramClick(object sender, EventArgs e)
        {
            String caption = GobalData.allcatalog.GetString("Prompt");
            String showText = GobalData.allcatalog.GetString("This operation empties all programs!");
            // Only OK clears the programs. This prompt shows a question icon, while the other
            // delete prompts here use an exclamation icon.
            if (MessageBox.Show(showText, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The selected node is passed as it is to OnClearAllProgram, which does the
                // clearing.
                OnClearAllProgram(LeftView.treePanelView.programTreeView.SelectedNode);
            }
        }

        /// <summary>
        /// 屏右键菜单：删除所选屏中勾选的节目；屏上至少保留一个节目
        /// </summary>
        public void OnDeleteCheckedProgramClick(object sender, EventArgs e)
        {
            try
            {
                // GobalData.GetScreenNode maps the current selection to a screen tree node. Its
                // Tag is the ScreenNode used for the counts and for the preview key.
                TreeNode screenTreeNode = GobalData.GetScreenNode(LeftView.treePanelView.programTreeView.SelectedNode);
                ScreenNode screenNode = (ScreenNode)screenTreeNode.Tag;
                List<TreeNode> checkedNodes = new List<TreeNode>();
                // Checked programs are found through the tree, not through screenNode.Children, so
                // only programs whose tree nodes sit under this screen node count.
                foreach (TreeNode programTreeNode in screenTreeNode.Nodes)
                {
                    // The && stops before the cast when the Tag is not a ProgramInfoNode. An
                    // is_checked value of 1 is the checked state.
                    if (programTreeNode.Tag is ProgramInfoNode && ((ProgramInfoNode)programTreeNode.Tag).Obj.is_checked == 1)
                    {
                        checkedNodes.Add(programTreeNode);
                    }
                }
                // With nothing checked there is nothing to do, and no message is shown.
                if (checkedNodes.Count == 0)
                {
                    return;
                }
                // Example: with 3 programs on the screen, checking all 3 is refused, while
                // checking 2 goes on and leaves 1.
                if (checkedNodes.Count >= screenNode.Children.Count)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("At least one of the program on the screen"));
                    return;
                }
                String caption = GobalData.allcatalog.GetString("Prompt");
                String showText = GobalData.allcatalog.GetString("Continue to delete the program?");
                if (MessageBox.Show(showText, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                    return;
                // The loop walks the separate checkedNodes list, so removing tree nodes from
                // screenTreeNode.Nodes inside it does not disturb the enumeration.
                foreach (TreeNode programTreeNode in checkedNodes)
                {
                    ProgramInfoNode programNode = (ProgramInfoNode)programTreeNode.Tag;
                    // Each program is removed from the preview, then from the model, then from the
                    // tree, one program at a time. An exception stops the loop and leaves the
                    // earlier programs already deleted.
                    LedScreen.DeleteProgram(screenNode.DisplayKey, programNode.Obj.unique_identifier);
                    OnDeleteProgramNode(programNode, screenNode);
                    programTreeNode.Remove();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteCheckedProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Removes one program from a screen's model. It records the program's path in
        /// deleteProgramFilePath, deletes the preview images of its picture and video areas, then
        /// drops it from screenNode.Children. The tree and the preview are left to the caller.
        /// </summary>
        public void OnDeleteProgramNode(ProgramInfoNode temp_program, ScreenNode screenNode)
        {
            try
            {
                // The program's file path is queued so its files can be dealt with on save; the
                // program object itself is dropped from the screen below.
                deleteProgramFilePath.Add(temp_program.Obj.path);

                // Only picture and video areas own preview files that need cleanup; the other area
                // types keep no separate files.
                foreach (AbstractTreeNode childTreeNodeItem in temp_program.Children)
                {
                    if (childTreeNodeItem is PictureNode)
                    {
                        PictureNode childNode = (PictureNode)childTreeNodeItem;
                        // Passing null as the unit deletes the preview images of every unit in the
                        // picture area.
                        OnDeletePicturePreviewFile(childNode, null);
                    }
                    else if (childTreeNodeItem is VideoNode)
                    {
                        VideoNode childNode = (VideoNode)childTreeNodeItem;
                        OnDeleteVideoPreviewFile(childNode);
                    }
                }
                // The child loop above does not change temp_program.Children, so removing the
                // program afterwards is safe during iteration.
                screenNode.Children.Remove(temp_program);

                // Clearing programSaved here also covers callers that do not set it themselves,
                // such as the checked-program delete.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteProgramClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Renumbers the layers of a program's areas after their order in Children has changed.
        /// Each concrete type is tested and cast in turn before its z_order is written.
        /// </summary>
        internal void OnRefreshAreaOrderByTreeNode(ProgramInfoNode programNode)
        {
            // The z_order of each area equals its index in Children, so reordering the list and
            // calling this keeps layering in step: the first child gets 0.
            int count = programNode.Children.Count;
            for (int z_order = 0; z_order < count; z_order++)
            {
                AbstractTreeNode abstractTreeNode = programNode.Children[z_order];
                if (abstractTreeNode is PictureNode)
                {
                    PictureNode childNode = (PictureNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is VideoNode)
                {
                    VideoNode childNode = (VideoNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is WeatherNode)
                {
                    WeatherNode childNode = (WeatherNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is TimeNode)
                {
                    TimeNode childNode = (TimeNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is ClockNode)
                {
                    ClockNode childNode = (ClockNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is CountDownNode)
                {
                    CountDownNode childNode = (CountDownNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is SensorNode)
                {
                    SensorNode childNode = (SensorNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is DatabaseNode)
                {
                    DatabaseNode childNode = (DatabaseNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is AnimationNode)
                {
                    AnimationNode childNode = (AnimationNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is ColorTextNode)
                {
                    ColorTextNode childNode = (ColorTextNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is DynamicNode)
                {
                    DynamicNode childNode = (DynamicNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is AudioNode)
                {
                    // An audio node takes up an index but gets no z_order. With children [picture,
                    // audio, video], the picture gets 0 and the video gets 2.
                    AudioNode childNode = (AudioNode)abstractTreeNode;
                }
                else if (abstractTreeNode is BroderNode)
                {
                    // Border nodes in Children are renumbered along with the areas, so a border
                    // counts toward the indexes of the areas after it.
                    BroderNode childNode = (BroderNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
                else if (abstractTreeNode is JsonNode)
                {
                    JsonNode childNode = (JsonNode)abstractTreeNode;
                    childNode.Obj.z_order = z_order;
                }
            }
        }

        /// <summary>
        /// Removes only the first border linked to the area; the index comes from obAll but
        /// RemoveAt is applied to pin.Obj.Items, so both must be the same list.
        /// </summary>
        public void OnDeleteBroderClick(List<object> obAll, string unique_identifier, ProgramInfoNode pin)
        {
            try
            {
                for (int i = 0; i < obAll.Count; i++)
                {
                    // Only border objects are examined. Their association_panel holds the
                    // identifier of the area the border belongs to.
                    if (obAll[i] is BroderType)
                    {
                        BroderType broder = (BroderType)obAll[i];
                        if (broder.association_panel == unique_identifier)
                        {
                            // Both callers in this file pass pin.Obj.Items itself as obAll.
                            pin.Obj.Items.RemoveAt(i);
                            // the save rebuilds Items from the program's children, so the border node goes too
                            foreach (AbstractTreeNode child in pin.Children)
                            {
                                // The break right after Remove is required. Continuing a foreach
                                // over a List that was just changed would throw
                                // InvalidOperationException.
                                if (child.DataType == broder) { pin.Children.Remove(child); break; }
                            }
                            break;
                        }
                    }
                }
                // Runs even when no border matched, so the flag is cleared whenever the method
                // completes.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteBroderClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected picture area in this order: its preview images, its Children entry,
        /// the Items entry with the same identifier, any linked border, then the tree node.
        /// </summary>
        public void OnDeletePictureClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode temp_tree_node = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode temp_tree_app_parent = temp_tree_node.Parent;
                // The program is taken from the selected node's parent, so the selection must be a
                // picture area directly under a program.
                ProgramInfoNode currentProgramNode = (ProgramInfoNode)temp_tree_app_parent.Tag;
                PictureNode picNode = (PictureNode)temp_tree_node.Tag;
                // The preview file is removed before the node, while picNode still holds its
                // identifier and data.
                OnDeletePicturePreviewFile(picNode, null);
                // List.Remove removes the first occurrence and returns false, without error, when
                // picNode is absent.
                currentProgramNode.Children.Remove(picNode);
                List<Object> objectAll = currentProgramNode.Obj.Items;
                // Items is searched by identifier rather than by reference, and only PictureType
                // entries are compared. The loop stops at the first match.
                for (int i = 0; i < objectAll.Count; i++)
                {
                    if (objectAll[i] is PictureType)
                    {
                        PictureType picType = (PictureType)objectAll[i];
                        if (picType.unique_identifier == picNode.Obj.unique_identifier)
                        {
                            currentProgramNode.Obj.Items.RemoveAt(i);
                            break;
                        }

                    }
                }
                // objectAll is the same list as currentProgramNode.Obj.Items, so the border search
                // sees the list after the picture entry was removed.
                OnDeleteBroderClick(objectAll, picNode.Obj.unique_identifier, currentProgramNode);

                // The tree node is removed last, after the model changes, because the parent
                // lookup depends on the node still being selected.
                LeftView.treePanelView.programTreeView.SelectedNode.Parent.Nodes.Remove(temp_tree_node);
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeletePictureClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Removes the selected area node of any other type the same way as a picture: from the
        /// program's children and Items, with its border, then from the tree.
        /// </summary>
        private void OnDeleteAreaClick(AbstractTreeNode areaNode, string unique_identifier)
        {
            try
            {
                TreeNode temp_tree_node = LeftView.treePanelView.programTreeView.SelectedNode;
                ProgramInfoNode currentProgramNode = (ProgramInfoNode)temp_tree_node.Parent.Tag;
                // Both removals use List.Remove, so a missing entry is skipped without error.
                currentProgramNode.Children.Remove(areaNode);
                // The Items entry is found through the node's DataType object, so DataType must
                // equal the entry that was added to Items.
                currentProgramNode.Obj.Items.Remove(areaNode.DataType);
                // The border search runs after the area's own entry is gone, over the same Items
                // list.
                OnDeleteBroderClick(currentProgramNode.Obj.Items, unique_identifier, currentProgramNode);
                // Unlike the picture handler, the parent is read from temp_tree_node itself rather
                // than through the selection again.
                temp_tree_node.Parent.Nodes.Remove(temp_tree_node);
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteAreaClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Casts the selected node's Tag. With no selection this throws, and the one-line handlers
        /// below have no catch of their own, so the exception reaches their caller.
        /// </summary>
        private AbstractTreeNode SelectedAreaNode
        {
            get { return (AbstractTreeNode)LeftView.treePanelView.programTreeView.SelectedNode.Tag; }
        }

        /// <summary>
        /// Each handler below casts the selection to its own type. Calling one while a different
        /// kind of area is selected throws InvalidCastException before anything is removed.
        /// </summary>
        public void OnDeleteWeatherClick(object sender, EventArgs e) { WeatherNode node = (WeatherNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        /// <summary>
        /// Video preview files are removed before the area, while the node still holds its clip
        /// list.
        /// </summary>
        public void OnDeleteVideoClick(object sender, EventArgs e) { VideoNode node = (VideoNode)SelectedAreaNode; OnDeleteVideoPreviewFile(node); OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteClockPanelClick(object sender, EventArgs e) { ClockNode node = (ClockNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteTimePanelClick(object sender, EventArgs e) { TimeNode node = (TimeNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteCountDownPanelClick(object sender, EventArgs e) { CountDownNode node = (CountDownNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteSensorPanelClick(object sender, EventArgs e) { SensorNode node = (SensorNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteDBPanelClick(object sender, EventArgs e) { DatabaseNode node = (DatabaseNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteAnimationPanelClick(object sender, EventArgs e) { AnimationNode node = (AnimationNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteColorTextPanelClick(object sender, EventArgs e) { ColorTextNode node = (ColorTextNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteDynamicPanelClick(object sender, EventArgs e) { DynamicNode node = (DynamicNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteTTSPanelClick(object sender, EventArgs e) { TTSNode node = (TTSNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteJsonPanelClick(object sender, EventArgs e) { JsonNode node = (JsonNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }
        public void OnDeleteNvrPanelClick(object sender, EventArgs e) { NvrNode node = (NvrNode)SelectedAreaNode; OnDeleteAreaClick(node, node.Obj.unique_identifier); }

        /// <summary>
        /// The preview images of a picture unit (its rendered pages, e.g. "&lt;id&gt;page1.png",
        /// "&lt;id&gt;_1.png") lie in the project's picture folder under the unit's identifier.
        /// A null unit means every unit of the area.
        /// </summary>
        public void OnDeletePicturePreviewFile(PictureNode pictureNode, PictureUnitType pictureUnit)
        {
            // When a unit is given, only that unit's images are deleted and pictureNode is not
            // read. When it is null, every unit in pictureNode.Obj.Items is handled.
            IList<PictureUnitType> units = pictureUnit != null ? new List<PictureUnitType> { pictureUnit } : pictureNode.Obj.Items;
            foreach (PictureUnitType unit in units)
            {
                // Each unit gets its own call, so an error on one unit's files is logged inside
                // OnDeletePreviewFiles and the next unit is still tried.
                OnDeletePreviewFiles(unit.unique_identifier);
            }
        }

        /// <summary>
        /// The tile preview GIF of each clip lies in the project's picture folder under the clip
        /// identifier.
        /// </summary>
        public void OnDeleteVideoPreviewFile(VideoNode videoNode)
        {
            // Every clip in video_unit is handled, and an empty list deletes nothing.
            foreach (VideoUnitType unit in videoNode.Obj.video_unit)
            {
                OnDeletePreviewFiles(unit.unique_identifier);
            }
        }

        private void OnDeletePreviewFiles(string unique_identifier)
        {
            try
            {
                // The folder path is built by plain concatenation, with no separator added between
                // the two parts.
                string folder = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                // The empty-identifier check keeps the search pattern from becoming "*", which
                // would match every file in the folder. A missing folder means there is nothing to
                // delete.
                if (string.IsNullOrEmpty(unique_identifier) || !System.IO.Directory.Exists(folder))
                    return;
                // Matching is by name prefix only, so every file whose name begins with the
                // identifier is removed, whatever follows it.
                foreach (string file in System.IO.Directory.GetFiles(folder, unique_identifier + "*"))
                {
                    // A failing delete ends the loop through the catch, leaving the remaining
                    // files for this identifier in place.
                    System.IO.File.Delete(file);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeletePreviewFiles >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
