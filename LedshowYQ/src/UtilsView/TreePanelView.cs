/*
 * Builds one program's tree node under a screen node and registers that program with LedScreen,
 * keyed by the screen's DisplayKey. OnLoadPatserProgramTreeNode adds the tree node. It registers
 * the first bulletin and then the program and its play mode. On cross-flagged screens it also adds
 * the border objects. Only then does it call OnLoadProgramTreeNode, which sends each child area to
 * a static print routine. The routine is looked up in the PrintRunners dictionary by the child's
 * runtime type name. Program and area identifiers are created only when empty, or on copy.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Alrerel.Xml;
using System.IO;
using System.Runtime.InteropServices;
using Alrerel.DynamicallyPre;
using LedshowYQ.Utils;
using System.Drawing;
using LedshowYQ.Model;
using log4net;

namespace LedshowYQ.UtilsView
{
    public partial class TreePanelView : UserControl
    {
        #region 打印方法
        /// <summary>
        /// Runs only through PrintRunners under the key "TTSNode", so the cast matches the node's
        /// type. A fresh GUID is assigned when the identifier is empty, or when copyFile is set, so
        /// a copied area does not share the source's identifier.
        /// </summary>
        private static void PrintTTS(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            TTSNode nodeTemp = (TTSNode)node;

            if (String.IsNullOrEmpty(nodeTemp.Obj.unique_identifier) || copyFile)
            {
                nodeTemp.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            }

            // The third argument to Print is 34 here and for NVR areas, and 44 for JSON areas.
            Print(nodeTemp, spnTN, 34);
        }

        private static void PrintJson(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Same identifier handling as PrintTTS, reached through the "JsonNode" key.
            JsonNode nodeTemp = (JsonNode)node;

            if (String.IsNullOrEmpty(nodeTemp.Obj.unique_identifier) || copyFile)
            {
                nodeTemp.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            }

            Print(nodeTemp, spnTN, 44);
        }

        private static void PrintNvr(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN, bool copyFile)
        {
            // Same identifier handling as PrintTTS, reached through the "NvrNode" key.
            NvrNode nodeTemp = (NvrNode)node;

            if (String.IsNullOrEmpty(nodeTemp.Obj.unique_identifier) || copyFile)
            {
                nodeTemp.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            }

            Print(nodeTemp, spnTN, 34);
        }
        #endregion 打印方法

        #region 加载节目
        /// <summary>
        ///  加载节目
        /// </summary>
        /// <param name="sTN">节点</param>
        internal void OnLoadPatserProgramTreeNode(TreeNode sTN, ProgramInfoNode pin, bool isCheckFileExist, bool copyFile = false)
        {
            try
            {
                // The identifier must exist before AddProgram, SetProgramPlayMode and the border
                // association check, because all of them use it.
                if (String.IsNullOrEmpty(pin.Obj.unique_identifier))
                {
                    pin.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                }

                // sTN.Tag must hold a ScreenNode; any other tag throws here before anything is
                // added, and the catch below logs it.
                ScreenNode screenNode = (ScreenNode)sTN.Tag;
                TreeNode spnTN = new TreeNode(pin.Name);
                if (pin.Obj.program_share == true)//跨屏节目
                {
                    spnTN.ImageIndex = 24;
                    spnTN.SelectedImageIndex = 24;
                }
                else//非跨屏节目
                {
                    spnTN.ImageIndex = 5;
                    spnTN.SelectedImageIndex = 5;
                }

                // Any is_checked value other than 0 or 1 leaves StateImageIndex and Checked at
                // their TreeNode defaults.
                if (pin.Obj.is_checked == 0)
                {
                    spnTN.StateImageIndex = 3;
                    spnTN.Checked = false;
                }
                else if (pin.Obj.is_checked == 1)
                {
                    spnTN.StateImageIndex = 4;
                    spnTN.Checked = true;
                }
                spnTN.Tag = pin;
                sTN.Nodes.Add(spnTN);
                // Runs after spnTN is attached to the screen node and tagged with pin.
                GobalData.MainForm.OnRefreshAreaOrderByTreeNode(pin);

                // Only the first bulletin item is registered, even when the list holds more.
                if (screenNode.Bulletins != null && screenNode.Bulletins.Items.Count > 0)//字幕、紧急播发
                {
                    BulletinType bulletin = screenNode.Bulletins.Items[0];
                    // The area is passed as left, top, right, bottom, so x=10, w=100 gives
                    // right=110. Transparency is scaled from a percentage: 80 becomes 0.8f.
                    LedScreen.AddPicObj(screenNode.DisplayKey, "", bulletin.unique_identifier,
                        bulletin.x, bulletin.y, bulletin.x + bulletin.w, bulletin.y + bulletin.h,
                        (float)(bulletin.transparency / 100.0), bulletin.order, bulletin.name);

                    int display_speed = bulletin.display_speed;
                    // For effects 3–6 and 44–47, speeds 1–4 are remapped to 14–17, so speed 2
                    // becomes 15. Other speeds, and all other effects, keep
                    // bulletin.display_speed.
                    if ((bulletin.display_effects >= 3 && bulletin.display_effects <= 6) ||
                            (bulletin.display_effects >= 44 && bulletin.display_effects <= 47))
                    {
                        if (bulletin.display_speed == 1)
                        {
                            display_speed = 14;
                        }
                        else if (bulletin.display_speed == 2)
                        {
                            display_speed = 15;
                        }
                        else if (bulletin.display_speed == 3)
                        {
                            display_speed = 16;
                        }
                        else if (bulletin.display_speed == 4)
                        {
                            display_speed = 17;
                        }
                    }
                    LedAreaInfo.PlainTxtData p = UtiltsHelper.OnCreateBulletinTextStruct(bulletin);
                    // The text settings struct is copied into a global memory block of its
                    // marshalled size, and that pointer is what AddStringItem receives.
                    int iSize = Marshal.SizeOf(typeof(LedAreaInfo.PlainTxtData));
                    IntPtr pData = Marshal.AllocHGlobal(iSize);
                    Marshal.StructureToPtr(p, pData, false);
                    LedScreen.AddStringItem(screenNode.DisplayKey, "",
                        bulletin.unique_identifier, bulletin.content, pData, bulletin.display_effects,
                        display_speed, bulletin.stay_time, bulletin.bg_transparency);
                }
                // 添加节目
                LedScreen.AddProgram(screenNode.DisplayKey, pin.Obj.unique_identifier);
                // 设置节目播放的模式 播放时长 播放次数
                LedScreen.SetProgramPlayMode(screenNode.DisplayKey, pin.Obj.unique_identifier, pin.Obj.play_mode,
                    pin.Obj.play_time, pin.Obj.play_second);

                // Border objects are added only when the screen's cross_flag is 1. Of the
                // program's children, only BroderNode items whose association_panel equals this
                // program's identifier count.
                if (screenNode.Obj.cross_flag==1)
                {
                    for (int i = 0; i < pin.Children.Count; i++)
                    {
                        if (pin.Children[i] is BroderNode)
                        {
                            BroderNode broderNode = (BroderNode)pin.Children[i];
                            if (broderNode.Obj.association_panel.Equals(pin.Obj.unique_identifier))
                            {
                                foreach (var item in broderNode.Obj.broder_unit)
                                {
                                    string effect_name=Path.GetFileNameWithoutExtension( item.file_path);
                                    // Both the checked path and the save target are the same
                                    // converted-file path built from the file name without
                                    // extension plus "_" and the border width; the original
                                    // file_path is the conversion source.
                                    string src_path = item.file_path;
                                    string path = item.file_path;
                                    // For example, file_path "x\\flow.png" with border_w 8 gives
                                    // BaseDirectory + "image\\border\\convert\\flow_8", with no
                                    // extension.
                                    path= AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + effect_name +"_"+ item.border_w;
                                    // The conversion runs only when that file is missing, so a
                                    // later load reuses the saved image.
                                    if (!File.Exists(path))
                                    {
                                        Bitmap bmp= FormPublicMethod.OnConvertPicture(src_path, new Size(64, item.border_w)
                                    , 0);
                                        // Backslashes are swapped for the platform separator only
                                        // when saving. The File.Exists check and AddBolderObj use
                                        // the path as built.
                                        bmp.Save(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                        bmp.Dispose();
                                        bmp = null;
                                    }

                                    // The border speed is shifted by 8 (speed 1 becomes 9).
                                    LedScreen.AddBolderObj(screenNode.DisplayKey, pin.Obj.unique_identifier, "", path, "", item.display_effects,
                                    item.display_speed + 8, 4, pin.Obj.broder_enable);
                                }
                            }
                          
                            

                        }
                    }
                }

                // Areas load only after AddProgram and SetProgramPlayMode have registered the
                // program.
                OnLoadProgramTreeNode(spnTN, pin, isCheckFileExist, copyFile);

                // Previews are built after every area of the program has been printed.
                LoadAllPreviewOfProgram(spnTN);
            }
            catch (Exception ex)
            {
                // Only the message is logged. Whatever was added before the failure, such as spnTN
                // or LedScreen objects, stays in place.
                logger.ErrorFormat("OnLoadProgramTreeNode >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///  加载节目
        /// </summary>
        /// <param name="spnTN">节点</param>
        internal void OnLoadProgramTreeNode(TreeNode spnTN, ProgramInfoNode pin, bool isCheckFileExist, bool copyFile = false)
        {
            try
            {
                // PrintRunners is replaced with a new dictionary on every call.
                PrintRunners = new Dictionary<string, LoadPrintArea>();
                PrintRunners["PictureNode"] = TreePanelView.PrintPic;
                PrintRunners["WeatherNode"] = TreePanelView.PrintWeather;
                PrintRunners["ClockNode"] = TreePanelView.PrintClock;
                PrintRunners["CountDownNode"] = TreePanelView.PrintCountDown;
                PrintRunners["VideoNode"] = TreePanelView.PrintVideo;
                PrintRunners["TimeNode"] = TreePanelView.PrintTime;
                PrintRunners["SensorNode"] = TreePanelView.PrintSensor;
                PrintRunners["DatabaseNode"] = TreePanelView.PrintDB;
                PrintRunners["AnimationNode"] = TreePanelView.PrintAnimation;
                PrintRunners["ColorTextNode"] = TreePanelView.PrintColorText;
                PrintRunners["DynamicNode"] = TreePanelView.PrintDynamic;
                PrintRunners["TTSNode"] = TreePanelView.PrintTTS;
                PrintRunners["JsonNode"] = TreePanelView.PrintJson;
                PrintRunners["NvrNode"] = TreePanelView.PrintNvr;
                if (pin.Children != null && pin.Children.Count > 0)
                {
                    foreach (AbstractTreeNode node in pin.Children)
                    {
                        // Keys are exact runtime type names. A child whose type has no entry, such
                        // as BroderNode (handled by the border loop above), is skipped.
                        if (!PrintRunners.ContainsKey(node.GetType().Name)) continue;
                        // Each routine receives the same spnTN, so every printed area goes under
                        // this program's tree node.
                        PrintRunners[node.GetType().Name](node, pin, isCheckFileExist, spnTN, copyFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so children after the failing one are not printed.
                logger.ErrorFormat("OnLoadProgramTreeNode >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion 加载节目
    }
}
