/*
 * Sends a program's content to a screen through the LedScreen API and finds tree nodes by their
 * unique identifier. A timer callback replays the selected screen's display. The lookup walks the
 * tree view as groups, then screens, then programs, then windows, and returns the first node whose
 * model object carries the given identifier. The static job methods each take one window node, its
 * ProgramInfoNode and the owning ScreenNode. Each registers the window under the screen's
 * DisplayKey and program identifier, adds its items, then adds any border objects tied to it.
 * Speeds are remapped by the screen's protocol version on the way. State shared with the rest of
 * the class comes through GobalData (screen handle, current screen, language, project paths),
 * selectedSN and programTreeView.
 */
using Alrerel.Xml;
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.TextEdit;
using Alrerel.DynamicallyPre;
using System.Drawing.Imaging;
using System.Resources;
using LedshowYQ.Language;
using System.Timers;
using log4net.Repository.Hierarchy;
using log4net.Layout;
using log4net.Appender;
using log4net;
using Alrerel.Utils;
using Alrerel.DBUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ledshow.Controller;

namespace LedshowYQ.UtilsView
{
    public partial class TreePanelView : UserControl
    {
        /// <summary>
        /// Called on each elapse of a System.Timers timer, so it may run on a pool thread rather
        /// than the UI thread.
        /// </summary>
        private void OnBroadTimerSecondRecvElapsed(object sender, ElapsedEventArgs e)
        {
            // Any exception is logged with its message and dropped. That includes a null
            // selectedSN at the moment the timer fires.
            try
            {
                // Replays on the handle in GobalData.ScreenHandle, keyed by the selected screen's
                // DisplayKey; the two trailing arguments are passed empty.
                LedScreen.PlayObj(GobalData.ScreenHandle, selectedSN.DisplayKey, "", "");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroadTimerSecondRecvElapsed >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 用csguid得到一个treeview的node
        /// </summary>
        /// <param name="csguid"></param>
        /// <param name="needProgramLevel"></param>
        /// <returns></returns>
        public TreeNode OnGetSelectTNByCsguid(string csguid, bool needProgramLevel=false)
        {
            // Finds the node, selects it in programTreeView when it qualifies, and returns it.
            // Returns null when the node does not qualify or when anything throws.
            try
            {
                // The lookup runs without a parentKey, so the first match in tree order wins. If
                // nothing matches, stn is null and the next line throws, which lands in the catch
                // and yields null.
                TreeNode stn = OnGetTreeNodeByCsguid(csguid);
                // Levels 0 to 2 are group, screen and program nodes. Unless needProgramLevel is
                // set, only a bulletin node at these levels is accepted. A screen node or a
                // ProgramInfoNode returns null and leaves the current selection unchanged.
                if (stn.Level <= 2 && !needProgramLevel)
                {
                    if (stn.Tag is BulletinType)
                    {
                        // Setting SelectedNode fires the tree view's selection events, so callers
                        // see the same side effects as a user click.
                        this.programTreeView.SelectedNode = stn;
                        return stn;
                    }

                    return null;
                }
                else
                {
                    // Window nodes (level 3) are always selected here. With needProgramLevel true,
                    // screen and program nodes are selected too.
                    programTreeView.SelectedNode = stn;
                    return stn;
                }
            }
            catch (Exception ex)
            {
                // Covers the null lookup result as well as any failure while selecting.
                logger.ErrorFormat("OnGetSelectTNByCsguid >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 通过csguid查找节点并返回
        /// </summary>
        /// <param name="csguid"></param>
        /// <param name="parentKey"></param>
        /// <returns></returns>
        public TreeNode OnGetTreeNodeByCsguid(string csguid, string parentKey="")
        {
            // Searches exactly four depths: root nodes, their children, grandchildren and
            // great-grandchildren. Root tags are never compared, and nodes deeper than the window
            // level are never reached. The search is depth-first, so the first match under the
            // earliest group and screen wins.
            foreach (TreeNode groupTN in programTreeView.Nodes)
            {
                foreach (TreeNode screenTN in groupTN.Nodes)
                {
                    if (screenTN.Tag is ScreenNode)
                    {
                        ScreenNode sn = (ScreenNode)screenTN.Tag;
                        // Equals is called on the stored identifier, so a null identifier on a
                        // screen model would throw here rather than be skipped.
                        if (sn.Obj.unique_identifier.Equals(csguid))
                        {
                            return screenTN;
                        }
                    }

                    // Program nodes are searched under every child of a group, whether or not its
                    // tag was a ScreenNode.
                    foreach (TreeNode programTN in screenTN.Nodes)
                    {
                        if (programTN.Tag is BulletinType)
                        {
                            BulletinType bt = (BulletinType)programTN.Tag;
                            if (bt.unique_identifier.Equals(csguid))
                            {
                                return programTN;
                            }
                        }

                        if (programTN.Tag is ProgramInfoNode)
                        {
                            ProgramInfoNode bt = (ProgramInfoNode)programTN.Tag;
                            // The program's model parent is cast straight to ScreenNode before
                            // parentKey is looked at, so every ProgramInfoNode reached here must
                            // hang under a ScreenNode.
                            ScreenNode screeNode = (ScreenNode)bt.Parent;
                            // A non-empty parentKey tells apart programs that share an identifier
                            // on different screens. For example, if program "P1" exists under
                            // screens "S1" and "S2", parentKey "S2" skips the S1 copy and returns
                            // the S2 one.
                            if (!string.IsNullOrEmpty(parentKey))
                            {
                                if (bt.Obj.unique_identifier.Equals(csguid) && screeNode.Obj.unique_identifier.Equals(parentKey))
                                {
                                    return programTN;
                                }
                            }
                            else
                            {
                                if (bt.Obj.unique_identifier.Equals(csguid))
                                {
                                    return programTN;
                                }
                            }
                        }

                        // Every window branch below follows the same rule. The window's identifier
                        // must match, and its screen tree node (two levels up) must carry the
                        // screen currently held by GobalData.MainForm.ScreenNode. A matching
                        // window on any other screen is passed over and the search goes on.
                        foreach (TreeNode windowTN in programTN.Nodes)
                        {
                            if (windowTN.Tag is PictureNode)
                            {
                                PictureNode pn = (PictureNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    // windowTN.Parent.Parent is the screen-level tree node, whose
                                    // Tag is assumed to be a ScreenNode.
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is WeatherNode)
                            {
                                WeatherNode pn = (WeatherNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is VideoNode)
                            {
                                // Video windows, including clones whose identifier holds a '+'
                                // suffix, are matched on the full identifier string.
                                VideoNode pn = (VideoNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is TimeNode)
                            {
                                TimeNode pn = (TimeNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is CountDownNode)
                            {
                                CountDownNode pn = (CountDownNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is ClockNode)
                            {
                                ClockNode pn = (ClockNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is SensorNode)
                            {
                                // Same rule as the other window types: the identifier match counts
                                // only on the current main-form screen.
                                SensorNode pn = (SensorNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is DatabaseNode)
                            {
                                DatabaseNode pn = (DatabaseNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is AnimationNode)
                            {
                                AnimationNode pn = (AnimationNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is ColorTextNode)
                            {
                                ColorTextNode pn = (ColorTextNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is DynamicNode)
                            {
                                DynamicNode pn = (DynamicNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is JsonNode)
                            {
                                JsonNode pn = (JsonNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is TTSNode)
                            {
                                TTSNode pn = (TTSNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                            else if (windowTN.Tag is NvrNode)
                            {
                                // The last window type checked; anything after it in the chain
                                // would need the same screen test to stay consistent.
                                NvrNode pn = (NvrNode)windowTN.Tag;
                                if (pn.Obj.unique_identifier.Equals(csguid))
                                {
                                    ScreenNode screenNode = (ScreenNode)windowTN.Parent.Parent.Tag;
                                    if (screenNode.Obj.unique_identifier.Equals(GobalData.MainForm.ScreenNode.Obj.unique_identifier))
                                    {
                                        return windowTN;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no depth matched. OnGetSelectTNByCsguid depends on this null to fall
            // into its error path.
            return null;
        }

        /// <summary>
        /// 发布图片
        /// </summary>
        private static void JobPic(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {          
            // The caller must pass a PictureNode; a different node type throws an
            // InvalidCastException here.
            PictureNode pic = (PictureNode)node;

            // Window type 1 mixes images, text files and office documents. The window is
            // registered by its corners (x, y) and (x + w, y + h), and transparency is given as a
            // percentage. For example, x = 10, w = 64, transparency 80 gives right edge 74 and
            // 0.8f.
            if (pic.Obj.window_type == 1)//picture
            {
                LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, pic.Obj.x, pic.Obj.y, pic.Obj.x + pic.Obj.w, pic.Obj.y + pic.Obj.h,
                (float)(pic.Obj.transparency / 100.0), pic.Obj.z_order, pic.Obj.name);

                // Items are added after AddPicObj, in list order, so they attach to the window
                // just registered.
                foreach (PictureUnitType item in pic.Obj.Items)
                {
                    PictureUnitType picUnit = (PictureUnitType)item;
                    string fileEx = Path.GetExtension(picUnit.file_path);
                    // An item whose path cannot be resolved to an existing file is skipped without
                    // notice. The remaining items are still sent.
                    string fileFullPath = UtiltsHelper.OnCheckFileExist(picUnit.file_path);

                    if (string.IsNullOrEmpty(fileFullPath) || !File.Exists(fileFullPath))
                    {
                        continue;
                    }

                    // Speed remap. On Protocol_Second with effects 2 to 6 or 44 to 47, speeds 1 to
                    // 4 become 14 to 17 and other speeds pass unchanged. On Protocol_Second with
                    // any other effect, the speed is kept. On older protocols the speed is offset
                    // by 15, so 3 becomes 18.
                    int speed = picUnit.display_speed;
                    if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && ((picUnit.display_effects >= 2 && picUnit.display_effects <= 6) 
                        || (picUnit.display_effects >= 44 && picUnit.display_effects <= 47)))
                    {
                        //FixHoldDefect
                        if (picUnit.display_speed == 1)
                        {
                            speed = 14;
                        }
                        else if (picUnit.display_speed == 2)
                        {
                            speed = 15;
                        }
                        else if (picUnit.display_speed == 3)
                        {
                            speed = 16;
                        }
                        else if (picUnit.display_speed == 4)
                        {
                            speed = 17;
                        }
                    }
                    else if (screenSN.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)//old protocol
                    {
                        speed = 15 + picUnit.display_speed;
                    }

                    // These text extensions and ".doc" are compared exactly as written, while the
                    // other office checks lower-case the extension first. An upper-case ".TXF"
                    // therefore falls through to the image branch.
                    if (fileEx.Equals(".txf") || fileEx.Equals(".txs") || fileEx.Equals(".rtxt") || fileEx.Equals(".grd") || fileEx.Equals(".rtf") || fileEx.Equals(".rtfx"))
                    {
                        // Text files inside a picture window pass 1 in the argument where text
                        // windows (type 3) pass 0.
                        LedScreen.AddTxtItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, fileFullPath,
                            picUnit.display_effects, speed, picUnit.stay_time, 1, picUnit.bg_transparency, 0, 0, 0, 0);
                    }
                    else if (fileEx.Equals(".doc") || fileEx.ToLower().Equals(".docx"))
                    {
                        // Word documents are not sent themselves. Instead, a pre-rendered PNG in
                        // the project's picture resource folder is sent, named by the unit
                        // identifier plus "1.png". Its existence is not checked, and only that one
                        // image is added.
                        LedScreen.AddPicItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, GobalData.ProjectPath + GobalData.projectResourcePicPath + picUnit.unique_identifier + "1.png",
                            picUnit.display_effects, speed, picUnit.stay_time);
                    }
                    else if (fileEx.ToLower().Equals(".ppt") || fileEx.ToLower().Equals(".pptx"))
                    {
                        // PowerPoint files use the same folder and the suffix "page1.png".
                        LedScreen.AddPicItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, GobalData.ProjectPath + GobalData.projectResourcePicPath + picUnit.unique_identifier + "page1.png",
                            picUnit.display_effects, speed, picUnit.stay_time);
                    }
                    else if (fileEx.ToLower().Equals(".xlsx") || fileEx.ToLower().Equals(".xls"))
                    {
                        // Excel files use the suffix "_1.png"; each office format has its own
                        // naming, so these names must match the images on disk exactly.
                        LedScreen.AddPicItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, GobalData.ProjectPath + GobalData.projectResourcePicPath + picUnit.unique_identifier + "_1.png",
                            picUnit.display_effects, speed, picUnit.stay_time);
                    }
                    else
                    {
                        // Any other extension is sent as an image file at its resolved path.
                        LedScreen.AddPicItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, fileFullPath,
                            picUnit.display_effects, speed, picUnit.stay_time);
                    }
                }
            }
            else if (pic.Obj.window_type == 3)//txt
            {
                // Window type 3 holds text only. Every resolvable item is sent as a text item,
                // whatever its extension.
                LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, pic.Obj.x, pic.Obj.y, pic.Obj.x + pic.Obj.w, pic.Obj.y + pic.Obj.h,
                  (float)(pic.Obj.transparency / 100.0), pic.Obj.z_order, pic.Obj.name);

                foreach (PictureUnitType item in pic.Obj.Items)
                {
                    PictureUnitType picUnit = (PictureUnitType)item;
                    string fileEx = Path.GetExtension(picUnit.file_path);
                    string fileFullPath = UtiltsHelper.OnCheckFileExist(picUnit.file_path);
                    if (string.IsNullOrEmpty(fileFullPath) || !File.Exists(fileFullPath))
                    {
                        continue;
                    }

                    // Older protocol: the speed is offset by 15, for example display_speed 2 gives
                    // 17.
                    if (screenSN.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)//old protocol
                    {
                        LedScreen.AddTxtItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, fileFullPath,
                        picUnit.display_effects, 15 + picUnit.display_speed, picUnit.stay_time, 0, picUnit.bg_transparency, 0, 0, 0, 0);
                    }
                    else
                    {
                        // Same Protocol_Second remap as the picture branch: effects 2 to 6 or 44
                        // to 47 turn speeds 1 to 4 into 14 to 17.
                        int speed = picUnit.display_speed;
                        //FixHoldDefect
                        if ((picUnit.display_effects >= 2 && picUnit.display_effects <= 6)
                            || (picUnit.display_effects >= 44 && picUnit.display_effects <= 47))
                        {
                            if (picUnit.display_speed == 1)
                            {
                                speed = 14;
                            }
                            else if (picUnit.display_speed == 2)
                            {
                                speed = 15;
                            }
                            else if (picUnit.display_speed == 3)
                            {
                                speed = 16;
                            }
                            else if (picUnit.display_speed == 4)
                            {
                                speed = 17;
                            }
                        }

                        LedScreen.AddTxtItem(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, fileFullPath,
                        picUnit.display_effects, speed, picUnit.stay_time, 0, picUnit.bg_transparency, 0, 0, 0, 0);
                    }
                }
            }
            else if (pic.Obj.window_type == 5)//weather
            {
                // A weather window inside a picture node takes its effect, speed and stay time
                // from the first item only; an empty Items list throws here.
                PictureUnitType picUnit = (PictureUnitType)pic.Obj.Items[0];
                bool weatherIsMetro = false;

                // The Chinese-source flag is false only when the UI language is Simplified or
                // Traditional Chinese and the data source is "China" in either spelling. Every
                // other combination, including a Chinese source under an English UI, sets
                // weatherIsMetro to true.
                if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese) && 
                    (pic.Obj.data_source.Equals("China") || pic.Obj.data_source.Equals("中国")))//Chinese
                {
                    weatherIsMetro = false;
                }
                else//English
                {
                    weatherIsMetro = true;
                }

                LedAreaInfo.WeathterAreaData dataPara = UtiltsHelper.OnCreateWeaterStruct(pic.Obj, weatherIsMetro);
                // The weather settings are copied into unmanaged memory because AddWeatherObj
                // takes them as a pointer. The block is sized from the struct's marshaled layout.
                int size = Marshal.SizeOf(typeof(LedAreaInfo.WeathterAreaData));
                IntPtr p = Marshal.AllocHGlobal(size);//分配非托管内存空间
                Marshal.StructureToPtr(dataPara, p, false);//将结构体a 从托管内存复制到 分配的非托管内存p所指的地方

                // The speed for this call is worked out the same way as in the text branch: old
                // protocols add 15, and Protocol_Second remaps only the listed effects.
                if (screenSN.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)//old protocol
                {
                    LedScreen.AddWeatherObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, pic.Obj.x, pic.Obj.y, pic.Obj.x + pic.Obj.w, pic.Obj.y + pic.Obj.h,
                (float)(pic.Obj.transparency / 100.0), pic.Obj.z_order, p,
                        picUnit.display_effects, 15 + picUnit.display_speed, picUnit.stay_time);
                }
                else
                {
                    int speed = picUnit.display_speed;
                    //FixHoldDefect
                    if ((picUnit.display_effects >= 2 && picUnit.display_effects <= 6) 
                        || (picUnit.display_effects >= 44 && picUnit.display_effects <= 47))
                    {
                        if (picUnit.display_speed == 1)
                        {
                            speed = 14;
                        }
                        else if (picUnit.display_speed == 2)
                        {
                            speed = 15;
                        }
                        else if (picUnit.display_speed == 3)
                        {
                            speed = 16;
                        }
                        else if (picUnit.display_speed == 4)
                        {
                            speed = 17;
                        }
                    }

                    LedScreen.AddWeatherObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, pic.Obj.x, pic.Obj.y, pic.Obj.x + pic.Obj.w, pic.Obj.y + pic.Obj.h,
                (float)(pic.Obj.transparency / 100.0), pic.Obj.z_order, p,
                        picUnit.display_effects, speed, picUnit.stay_time);
                }
                // The block is freed right after the single AddWeatherObj call, so the pointer is
                // valid only for the length of that call.
                Marshal.FreeHGlobal(p);
            }

            // Border pass. It runs for every window_type, including values other than 1, 3 and 5,
            // for which no window was registered above. Each BroderNode among the program's
            // children whose association_panel equals this window's identifier adds one border
            // object per border unit.
            for (int j = 0; j < pin.Children.Count; j++)
            {
                if (pin.Children[j] is BroderNode)
                {
                    BroderNode broder = (BroderNode)pin.Children[j];
                    if (broder.Obj.association_panel.Equals(pic.Obj.unique_identifier))
                    {
                        foreach (BroderUnitType item in broder.Obj.broder_unit)
                        {
                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            string filePath = item.file_path;
                            // Converted borders are cached under the application folder in
                            // image\border\convert, named by source base name and width, without
                            // an extension. For example, "red.png" with border_w 2 is cached as
                            // "red_2".
                            string fileFullPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + backName + "_" + item.border_w;
                            if (!File.Exists(fileFullPath))
                            {
                                // The border image is converted to 64 by border_w pixels and
                                // written only on a cache miss; later publishes reuse the file.
                                Bitmap photo = FormPublicMethod.OnConvertPicture(filePath, new Size(64, item.border_w), 0);
                                // Backslashes are swapped for the platform separator only when
                                // saving. The existence check and the path handed to AddBolderObj
                                // keep the original form.
                                photo.Save(fileFullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                photo.Dispose();
                                photo = null;
                            }

                            // Border speed is offset by 8, so display_speed 2 is sent as 10. The
                            // constant 4 and the window's broder_enable flag are passed for every
                            // unit.
                            LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pic.Obj.unique_identifier, 
                                    fileFullPath, "", item.display_effects, item.display_speed + 8, 4, pic.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发布天气
        /// </summary>
        /// <param name="node"></param>
        /// <param name="pin"></param>
        /// <param name="screenSN"></param>
        private static void JobWeather(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            // Publishes a standalone weather window; the caller must pass a WeatherNode. Unlike
            // the weather case in JobPic, effect, speed and stay time come from the window object
            // itself, not from an item.
            WeatherNode weatherNode = (WeatherNode)node;
            bool weatherIsMetro = false;

            // Same rule as in JobPic: only a Chinese UI with a "China" source clears the flag.
            if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese) &&
                    (weatherNode.Obj.data_source.Equals("China") || weatherNode.Obj.data_source.Equals("中国")))//Chinese
            {
                weatherIsMetro = false;
            }
            else//English
            {
                weatherIsMetro = true;
            }

            LedAreaInfo.WeathterAreaData dataPara = UtiltsHelper.OnCreateWeaterStruct(weatherNode.Obj, weatherIsMetro);
            // Same unmanaged copy as in JobPic; the block must outlive the AddWeatherObj call
            // below and is freed straight after it.
            int size = Marshal.SizeOf(typeof(LedAreaInfo.WeathterAreaData));
            IntPtr p = Marshal.AllocHGlobal(size);//分配非托管内存空间
            Marshal.StructureToPtr(dataPara, p, false);//将结构体a 从托管内存复制到 分配的非托管内存p所指的地方

            // The effect range starts at 3 here, not 2 as in JobPic. For example, on
            // Protocol_Second, effect 2 with speed 1 sends 1, while effect 3 with speed 1 sends
            // 14.
            int speed = weatherNode.Obj.display_speed;
            if (screenSN.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)//old protocol
            {
                // Older protocols always add 15, so speed 4 becomes 19.
                speed = 15 + weatherNode.Obj.display_speed;
            }
            else
            {
                //FixHoldDefect
                if ((weatherNode.Obj.display_effects >= 3 && weatherNode.Obj.display_effects <= 6) 
                    || (weatherNode.Obj.display_effects >= 44 && weatherNode.Obj.display_effects <= 47))
                {
                    if (weatherNode.Obj.display_speed == 1)
                    {
                        speed = 14;
                    }
                    else if (weatherNode.Obj.display_speed == 2)
                    {
                        speed = 15;
                    }
                    else if (weatherNode.Obj.display_speed == 3)
                    {
                        speed = 16;
                    }
                    else if (weatherNode.Obj.display_speed == 4)
                    {
                        speed = 17;
                    }
                }
            }

            // The rectangle and transparency are converted as in JobPic: right = x + w, bottom = y
            // + h, and the percentage is divided by 100.
            LedScreen.AddWeatherObj(screenSN.DisplayKey, pin.Obj.unique_identifier, weatherNode.Obj.unique_identifier, weatherNode.Obj.x, weatherNode.Obj.y, weatherNode.Obj.x + weatherNode.Obj.w, weatherNode.Obj.y + weatherNode.Obj.h,
            (float)(weatherNode.Obj.transparency / 100.0), weatherNode.Obj.z_order, p,
                    weatherNode.Obj.display_effects, speed, weatherNode.Obj.stay_time);

            // Freed before the border pass, which does not use the weather struct.
            Marshal.FreeHGlobal(p);
            // Borders tied to this weather window are published from the same convert cache and
            // with the same +8 speed offset as the picture borders.
            for (int j = 0; j < pin.Children.Count; j++)
            {
                if (pin.Children[j] is BroderNode)
                {
                    BroderNode broder = (BroderNode)pin.Children[j];
                    if (broder.Obj.association_panel.Equals(weatherNode.Obj.unique_identifier))
                    {
                        foreach (BroderUnitType item in broder.Obj.broder_unit)
                        {
                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            string filePath = item.file_path;
                            string fileFullPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + backName + "_" + item.border_w;
                            if (!File.Exists(fileFullPath))
                            {
                                Bitmap photo = FormPublicMethod.OnConvertPicture(filePath, new Size(64, item.border_w), 0);
                                photo.Save(fileFullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                photo.Dispose();
                                photo = null;
                            }
                            LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, weatherNode.Obj.unique_identifier, 
                                fileFullPath, "", item.display_effects, item.display_speed + 8, 4, weatherNode.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发布视频
        /// </summary>
        /// <param name="node"></param>
        /// <param name="pin"></param>
        /// <param name="screenSN"></param>
        private static void JobVideo(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            // Publishes a video window; the caller must pass a VideoNode.
            VideoNode videoNode = (VideoNode)node;

            // In clone mode 2 only a clone object is registered, pointing at the window identifier
            // taken from the part before the first '+'. For example, "abc+2" refers to "abc", and
            // an identifier without '+' refers to itself. No video items or borders are added for
            // a clone.
            if (videoNode.Obj.clone_mode == 2)
            {
                string[] parentArry = videoNode.Obj.unique_identifier.Split('+');
                // Split always yields at least one element, so index 0 is present even when the
                // identifier has no '+'.
                LedScreen.AddCloneObj(screenSN.DisplayKey, pin.Obj.unique_identifier, videoNode.Obj.unique_identifier, videoNode.Obj.x, videoNode.Obj.y, 
                    videoNode.Obj.x + videoNode.Obj.w, videoNode.Obj.y + videoNode.Obj.h, (float)(videoNode.Obj.transparency / 100.0),
                     videoNode.Obj.z_order, videoNode.Obj.name, parentArry[0]);
            }
            else
            {
                // A normal video window is registered with its rotation and volume modes before
                // any items are added.
                LedScreen.AddVideoObj(screenSN.DisplayKey, pin.Obj.unique_identifier, videoNode.Obj.unique_identifier, videoNode.Obj.x, videoNode.Obj.y, videoNode.Obj.x + videoNode.Obj.w, videoNode.Obj.y + videoNode.Obj.h,
               (float)(videoNode.Obj.transparency / 100.0), videoNode.Obj.z_order, videoNode.Obj.name, videoNode.Obj.rotation_mode, videoNode.Obj.volume_mode);
                string fileFullPath;
                // Items are added only for video types 0 and 2. Other types register an empty
                // window but still get their borders below.
                if (videoNode.Obj.video_type == 0 || videoNode.Obj.video_type == 2)
                {
                    foreach (VideoUnitType item in videoNode.Obj.video_unit)
                    {
                        fileFullPath = item.src_file_path;
                        // Source 10 sends item.file exactly as stored, with no existence check.
                        if (item.source == 10)
                        {
                            fileFullPath = item.file;
                            LedScreen.AddVideoItem(screenSN.DisplayKey, pin.Obj.unique_identifier, videoNode.Obj.unique_identifier, fileFullPath, item.unique_identifier, item.scale_mode);
                        }
                        else
                        {
                            // Otherwise the source path is tried first, then the converted
                            // file_path. The item is skipped if neither resolves to an existing
                            // file.
                            fileFullPath = UtiltsHelper.OnCheckFileExist(item.src_file_path);
                            if (string.IsNullOrEmpty(fileFullPath) || (!File.Exists(fileFullPath)))
                            {
                                fileFullPath = UtiltsHelper.OnCheckFileExist(item.file_path);
                            }

                            if (string.IsNullOrEmpty(fileFullPath) || (!File.Exists(fileFullPath)))
                            {
                                continue;
                            }

                            LedScreen.AddVideoItem(screenSN.DisplayKey, pin.Obj.unique_identifier, videoNode.Obj.unique_identifier, fileFullPath, item.unique_identifier, item.scale_mode);
                        }
                    }
                }

                // The border pass runs only for non-clone windows, after the items.
                for (int j = 0; j < pin.Children.Count; j++)
                {
                    if (pin.Children[j] is BroderNode)
                    {
                        BroderNode broder = (BroderNode)pin.Children[j];
                        if (broder.Obj.association_panel.Equals(videoNode.Obj.unique_identifier))
                        {
                            foreach (BroderUnitType item in broder.Obj.broder_unit)
                            {
                                string backName = Path.GetFileNameWithoutExtension(item.file_path);
                                string filePath = item.file_path;
                                // Named apart from fileFullPath above, which is declared in the
                                // enclosing block, so the two paths stay separate.
                                string borderFullPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + backName + "_" + item.border_w;
                                if (!File.Exists(borderFullPath))
                                {
                                    Bitmap photo = FormPublicMethod.OnConvertPicture(filePath, new Size(64, item.border_w), 0);
                                    photo.Save(borderFullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                    photo.Dispose();
                                    photo = null;
                                }

                                // Same border call as the other jobs: speed + 8, constant 4 and
                                // the window's broder_enable flag.
                                LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, videoNode.Obj.unique_identifier,
                                    borderFullPath, "", item.display_effects, item.display_speed + 8, 4, videoNode.Obj.broder_enable);
                            }
                        }
                    }
                }
            }
        }
    }
}
