/*
 * Turns the content items of display areas (weather data, dynamic-area files and picture lists)
 * into lists of picture units whose files sit in a working folder. Text, rich-text and weather
 * content is rendered page by page into image files through native and preview libraries, and
 * plain images are resized, re-encoded or passed through. Each source path is resolved by trying
 * it as given and then behind the project path prefixes held in GobalData, and the display
 * settings are copied onto the new units. For protocol type 2, effect and speed codes are remapped
 * before a unit is added. Three of the four converters lock on the shared key object so they run
 * one at a time, and all four log any exception and return null instead of a partial list.
 */
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using YBObjectPreview;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using static Alrerel.DynamicallyPre.LedPadInfo;


namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// Renders a weather area into page images by calling LedScreen.DrawWeatherPic again and
        /// again on one marshalled weather structure, each time with the next page index and a new
        /// file name. The loop ends when the native call returns 0 or after 1000 attempts. Each
        /// page whose file appears on disk becomes a PictureUnitType with speed and effect copied
        /// from pt, or remapped when potocol_type is 2. The method returns the pages in order, an
        /// empty list if no file was ever produced, or null after an exception.
        /// </summary>
        public static List<PictureUnitType> ConvertWeatherToPic(string folderPath, WeatherType pt, int potocol_type = 0, int broderW = 0, int broderH = 0, bool rotation = false)
        {
            // Serializes this conversion with the other converters that lock on the same key
            // object, because they share the output folder and the native renderers.
            lock (key)
            {
                List<PictureUnitType> picturesCollection = new List<PictureUnitType>();
                try
                {
                    // The flag is false only when the UI language is Simplified or Traditional
                    // Chinese and the data source is "China" or "中国"; for example, an English UI
                    // with source "China" gives true. It is passed as the second argument to
                    // OnCreateWeaterStruct.
                    bool stFalg = false;
                    if ((GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese) && (pt.data_source.Equals("China") || pt.data_source.Equals("中国")))
                    {
                        stFalg = false;
                    }
                    else
                    {
                        stFalg = true;
                    }
                    WeathterAreaData weartherData = OnCreateWeaterStruct(pt, stFalg, true);
                    // The structure is copied once into unmanaged memory of exactly its marshalled
                    // size, and this same pointer is handed to every DrawWeatherPic call in the
                    // loop.
                    IntPtr m_StructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WeathterAreaData)));
                    Marshal.StructureToPtr(weartherData, m_StructPtr, false);
                    // Caps the loop at 1000 passes; both rendered pages and passes that produced
                    // no file use one up, so a renderer that never writes a file still lets the
                    // loop end.
                    int maxCount = 1000;
                    int isfished = -1;
                    // Page index passed to the native renderer; it advances only after a page file
                    // was found, so the output orders run 0, 1, 2 with no gaps.
                    int order = 0;
                    do
                    {
                        // A new GUID file name for each pass keeps pages from overwriting each
                        // other in folderPath.
                        string filePath = folderPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                        // When rotation is set, width and height are swapped before the call, so
                        // broderW 64 and broderH 32 with rotation reach the renderer as 32 wide
                        // and 64 high. The return value decides whether the do-while goes on.
                        isfished = LedScreen.DrawWeatherPic(m_StructPtr, 1, pt.display_effects, rotation ? broderH : broderW, rotation ? broderW : broderH, order, filePath);
                        // With no file on disk, continue jumps to the loop condition: the same
                        // order is retried on the next pass unless the native call has already
                        // returned 0 or the pass budget is spent.
                        if (!File.Exists(filePath))
                        {
                            maxCount--;
                            continue;
                        }
                        // Each rendered page gets its own unit with a new unique identifier. file
                        // and file_path both hold the full output path, and file_type 0 is used
                        // for these PNG pages.
                        PictureUnitType pictureUnit = new PictureUnitType();
                        pictureUnit.display_effects = pt.display_effects;
                        pictureUnit.display_speed = pt.display_speed;
                        pictureUnit.order = order;
                        pictureUnit.file = filePath;
                        pictureUnit.file_path = filePath;
                        pictureUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                        pictureUnit.file_type = 0;
                        // Protocol 2 uses its own speed and effect codes; other protocols copy the
                        // area's speed unchanged.
                        if (potocol_type == 2)
                        {
                            // Effects 2 to 6 and 44 to 47 turn speed levels 1 to 4 into 6, 8, 10
                            // and 12; for example, effect 45 with speed 3 gives speed 10. Any
                            // other speed keeps the value copied from pt above.
                            if ((pictureUnit.display_effects >= 2 && pictureUnit.display_effects <= 6) || (pictureUnit.display_effects >= 44 && pictureUnit.display_effects <= 47))  //代表需要设置速度
                            {
                                if (pt.display_speed == 1)
                                {
                                    pictureUnit.display_speed = 6;
                                }
                                else if (pt.display_speed == 2)
                                {
                                    pictureUnit.display_speed = 8;
                                }
                                else if (pt.display_speed == 3)
                                {
                                    pictureUnit.display_speed = 10;
                                }
                                else if (pt.display_speed == 4)
                                {
                                    pictureUnit.display_speed = 12;
                                }
                            }
                            else if (pictureUnit.display_effects == 10000)
                            {
                                // Effect 10000 caps the speed at 15 and sends effect 0; for
                                // example, speed 20 becomes 15, while speed 9 stays 9.
                                if (pt.display_speed > 15)
                                {
                                    pictureUnit.display_speed = 15;
                                }
                                pictureUnit.display_effects = 0;
                            }
                            else if (pt.display_effects == 10001)
                            {
                                // Effects 10001 and 10002 become 46 and 47. The second chain below
                                // reads pt.display_effects, which still holds 10001 or 10002, so
                                // these results are not remapped again.
                                pictureUnit.display_effects = 46;
                            }
                            else if (pt.display_effects == 10002)
                            {
                                pictureUnit.display_effects = 47;
                            }
                            else if (pictureUnit.display_effects == 0)
                            {
                                // Plain effect 0 is always sent with speed 16, whatever the area's
                                // speed.
                                pictureUnit.display_speed = 16;
                            }
                            else
                            {
                                pictureUnit.display_speed = pt.display_speed;
                            }
                            // This second chain runs after the speed chain and works from the
                            // area's original effect: 44 or 3 gives 50, 45 or 4 gives 51, 46 or 5
                            // gives 52, and 47 or 6 gives 53. Each of these also zeroes stay_time.
                            if (pt.display_effects == 44 || pt.display_effects == 3)
                            {
                                pictureUnit.display_effects = 50;
                                pictureUnit.stay_time = 0;

                            }
                            else if (pt.display_effects == 45 || pt.display_effects == 4)
                            {
                                pictureUnit.display_effects = 51;
                                pictureUnit.stay_time = 0;
                            }
                            else if (pt.display_effects == 46 || pt.display_effects == 5)
                            {
                                pictureUnit.display_effects = 52;
                                pictureUnit.stay_time = 0;
                            }
                            else if (pt.display_effects == 47 || pt.display_effects == 6)
                            {
                                pictureUnit.display_effects = 53;
                                pictureUnit.stay_time = 0;
                            }
                        }
                        else
                        {
                            pictureUnit.display_speed = pt.display_speed;
                        }
                        // The area's stay time is written onto every page as the last setting
                        // before the unit joins the list.
                        pictureUnit.stay_time = pt.stay_time;
                        picturesCollection.Add(pictureUnit);
                        order++;
                        maxCount--;
                    } while (isfished != 0 && maxCount > 0);
                    // An empty list comes back when the renderer never produced a file within the
                    // pass budget.
                    return picturesCollection;
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged; callers get null and must tell it
                    // apart from an empty list.
                    logger.ErrorFormat("ConvertWeatherToPic >> ERROR>{0:s}", ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first path that exists, trying in turn srcPath as given and then ProjectPath
        /// followed by nothing, by projectPath, by projectResourcePath and by
        /// projectResourcePicPath, each joined to srcPath by plain string concatenation with no
        /// separator added. For example, "pic\a.bmp" is tried as ProjectPath + "pic\a.bmp" second.
        /// </summary>
        public static string OnCheckFileExist(string srcPath)
        {
            string filePath = srcPath;
            if (File.Exists(filePath))
            {
                
                return filePath;
            }
            filePath = GobalData.ProjectPath+ srcPath;
            if (File.Exists(filePath))
            {
               
                return filePath;
            }
            filePath = GobalData.ProjectPath + GobalData.projectPath + srcPath;
            if (File.Exists(filePath))
            {
              
                return filePath;
            }
            filePath = GobalData.ProjectPath + GobalData.projectResourcePath + srcPath;
            if (File.Exists(filePath))
            {
               
                return filePath;
            }
            filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + srcPath;
            if (File.Exists(filePath))
            {
                
                return filePath;
            }
            // An empty string means that none of the five candidates exists; callers must check
            // for it before opening the file.
            return "";
        }


        /// <summary>
        /// Converts every non-null item of a dynamic area into display units, choosing the work by
        /// file extension. .txf, .txs and .grd items are rendered into numbered page images by the
        /// preview library, .rtxt and .rft items are paged through LedPadLib, .gif items pass
        /// through, .jpg and .jpeg files are re-encoded when large, and other images are converted
        /// to BMP. broderW and broderH size the text pages and pt.w and pt.h size the images.
        /// Returns the units in item order, or null after any exception.
        /// </summary>
        public static List<DynamicUnitType> ConvertDynamicFileToPic(string folderPath, DynamicType pt, int potocol_type = 0, int broderW=0, int broderH=0)
        {
            lock (key)
            {
                List<DynamicUnitType> picturesCollection = new List<DynamicUnitType>();
                try
                {
                    // order advances once for each non-null source item. Page units add their page
                    // index to their item's order instead of taking a running count of pages.
                    int order = 0;
                    for (int i = 0; i < pt.Items.Count; i++)
                    {
                        if (pt.Items[i] != null)
                        {
                            DynamicUnitType pictureUnit = pt.Items[i];
                            pictureUnit.order = order;
                            // When the path as given does not exist, each prefix is tried in turn.
                            // Unlike OnCheckFileExist, the last candidate (ProjectPath +
                            // projectResourcePicPath) is kept even if it does not exist either, so
                            // later steps may receive a missing path.
                            string filePath = pictureUnit.file_path;
                            if (!File.Exists(pictureUnit.file_path))
                            {
                                filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                }
                            }
                            pictureUnit.file_path = filePath;
                            order++;
                            // Extension tests below are exact, case-sensitive string comparisons,
                            // so ".TXF" does not match ".txf" and falls through to the image
                            // branch.
                            string ext = Path.GetExtension(pictureUnit.file_path);
                            // The bare file name is the stem of the page file names that the
                            // preview library writes for text items.
                            string nameExt = Path.GetFileNameWithoutExtension(pictureUnit.file_path);
                            if (ext == ".txf" || ext == ".txs" || ext == ".grd")
                            {
                                // ftype tells the preview library the kind of source: 0 for .txs,
                                // 1 for .txf and 2 for .grd.
                                int ftype = 0;
                                int displayMode = 0;///0标识动态区的txf  1标识单个文字
                                string timeType = "";
                                if (ext == ".txf")
                                {
                                    ftype = 1;
                                    
                                    // For .txf, mode 0 needs a type-1 window and an item
                                    // bg_transparency of 0; anything else gives mode 1.
                                    if (pt.window_type == 1 && pictureUnit.bg_transparency == 0)
                                    {
                                        displayMode = 0;
                                    }
                                    else
                                    {
                                        displayMode = 1;
                                    }
                                    timeType += ".txf-";
                                }
                                else if (ext == ".txs")
                                {
                                    ftype = 0;
                                    // For .txs the transparency test is reversed: mode 0 needs
                                    // bg_transparency 1 in a type-1 window.
                                    if (pt.window_type == 1 && pictureUnit.bg_transparency == 1)
                                    {
                                        displayMode = 0;
                                    }
                                    else
                                    {
                                        displayMode = 1;
                                    }
                                    timeType += ".txs-";
                                }
                                else if (ext == ".grd")
                                {
                                    ftype = 2;
                                    // .grd follows the same rule as .txf: mode 0 needs window type
                                    // 1 and bg_transparency 0.
                                    if (pt.window_type == 1 && pictureUnit.bg_transparency == 0)
                                    {
                                        displayMode = 0;
                                    }
                                    else
                                    {
                                        displayMode = 1;
                                    }
                                    timeType += ".grd-";
                                }
                                // lineIndex is passed by reference only to OnPreviewTextToPic2, so
                                // it stays 0 for .txf and .grd items.
                                int pageCount = 0;
                                int lineIndex = 0;
                                // .txs files go through OnPreviewTextToPic2, which also gets the
                                // default blank count, the protocol type and lineIndex. .txf and
                                // .grd go through YB_Led_Preview_TextToPic with 0 as the last
                                // argument. Both return the number of pages written.
                                if (ftype == 0)
                                {
                                    
                                    pageCount = YBObjPreview.OnPreviewTextToPic2(folderPath, pictureUnit.file_path, ftype, pictureUnit.display_effects, broderW, broderH, displayMode, GobalData.pictureUnitDefaultValueSettings.blank_num, potocol_type, ref lineIndex);
                                }
                                else
                                {
                                    pageCount = YBObjPreview.YB_Led_Preview_TextToPic(folderPath, pictureUnit.file_path, ftype, pictureUnit.display_effects, broderW, broderH, displayMode, 0);
                                }
                                // One unit is built for each page the preview reported; a count of
                                // 0 or less adds nothing for this item.
                                for (int j = 0; j < pageCount; j++)
                                {
                                    DynamicUnitType pictureUnit2 = new DynamicUnitType();
                                    pictureUnit2.display_effects = pictureUnit.display_effects;
                                    if (potocol_type == 2)
                                    {
                                        // .grd items are left out of the speed table and copy the
                                        // item's speed as it is.
                                        if (ext != ".grd" && ((pictureUnit2.display_effects >= 2 && pictureUnit2.display_effects <= 6) || (pictureUnit2.display_effects >= 44 && pictureUnit2.display_effects <= 47)))  //代表需要设置速度
                                        {
                                            // Speed levels 1 to 4 become 6, 8, 10 and 12. Any
                                            // other level leaves display_speed at whatever a new
                                            // DynamicUnitType holds, because nothing else is
                                            // assigned in that case.
                                            if (pictureUnit.display_speed == 1)
                                            {
                                                pictureUnit2.display_speed = 6;
                                            }
                                            else if (pictureUnit.display_speed == 2)
                                            {
                                                pictureUnit2.display_speed = 8;
                                            }
                                            else if (pictureUnit.display_speed == 3)
                                            {
                                                pictureUnit2.display_speed = 10;
                                            }
                                            else if (pictureUnit.display_speed == 4)
                                            {
                                                pictureUnit2.display_speed = 12;
                                            }
                                        }
                                        else 
                                        {
                                            pictureUnit2.display_speed = pictureUnit.display_speed;
                                        }
                                        // The .txf branch and the branch for the other text types
                                        // apply the same mapping: 44 or 3 gives 50, 45 or 4 gives
                                        // 51, 46 or 5 gives 52, 47 or 6 gives 53, and stay_time is
                                        // set to 0.
                                        if (ext == ".txf")
                                        {
                                            if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                            {
                                                pictureUnit2.display_effects = 50;
                                                pictureUnit2.stay_time = 0;

                                            }
                                            else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                            {
                                                pictureUnit2.display_effects = 51;
                                                pictureUnit2.stay_time = 0;
                                            }
                                            else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                            {
                                                pictureUnit2.display_effects = 52;
                                                pictureUnit2.stay_time = 0;
                                            }
                                            else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                            {
                                                pictureUnit2.display_effects = 53;
                                                pictureUnit2.stay_time = 0;
                                            }
                                        }
                                        else//动态区txs break texs 是和动态区txs进入退出方式一致的
                                        {
                                            if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                            {
                                                pictureUnit2.display_effects = 50;
                                                pictureUnit2.stay_time = 0;

                                            }
                                            else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                            {
                                                pictureUnit2.display_effects = 51;
                                                pictureUnit2.stay_time = 0;
                                            }
                                            else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                            {
                                                pictureUnit2.display_effects = 52;
                                                pictureUnit2.stay_time = 0;
                                            }
                                            else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                            {
                                                pictureUnit2.display_effects = 53;
                                                pictureUnit2.stay_time = 0;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Protocols other than 2 copy speed directly and keep the
                                        // item's effect unchanged.
                                        pictureUnit2.display_speed = pictureUnit.display_speed;
                                    }
                                    
                                    pictureUnit2.file = pictureUnit.file;
                                    // This path must match the file the preview wrote: folder,
                                    // stem, type tag, 1-based page number, then .bmp for mode 0 or
                                    // .png for mode 1. For example, "news.txf" in mode 0 gives
                                    // page 2 as folder\news.txf-2.bmp.
                                    string sss = folderPath + "\\" + nameExt + timeType + (j + 1) + (displayMode == 0 ? ".bmp" : ".png");
                                    pictureUnit2.file_path = sss;
                                    pictureUnit2.link = pictureUnit.link;
                                    // lineIndex comes from the .txs renderer; for .txf and .grd
                                    // pages it is 0.
                                    pictureUnit2.link = lineIndex;  //显示第几行

                                    // Page j of an item whose order is 3 gets order 3 + j.
                                    pictureUnit2.order = pictureUnit.order + j;
                                    pictureUnit2.pixel_speed = pictureUnit.pixel_speed;
                                    // The item's stay time overwrites the 0 set by the protocol-2
                                    // effect mapping above.
                                    pictureUnit2.stay_time = pictureUnit.stay_time;
                                    pictureUnit2.alignment_h = pictureUnit.alignment_h;
                                    pictureUnit2.alignment_v = pictureUnit.alignment_v;
                                    pictureUnit2.content = pictureUnit.content;
                                    pictureUnit2.font = pictureUnit.font;
                                    pictureUnit2.font_bold = pictureUnit.font_bold;
                                    pictureUnit2.font_color = pictureUnit.font_color;
                                    pictureUnit2.font_italic = pictureUnit.font_italic;
                                    pictureUnit2.font_size = pictureUnit.font_size;
                                    pictureUnit2.font_underline = pictureUnit.font_underline;
                                    pictureUnit2.gif_flag = pictureUnit.gif_flag;
                                    pictureUnit2.rotation_mode = pictureUnit.rotation_mode;
                                    pictureUnit2.scale_mode = pictureUnit.scale_mode;
                                    pictureUnit2.unit_type = pictureUnit.unit_type;
                                    pictureUnit2.volume = pictureUnit.volume;
                                    // A new identifier is generated for each page; the file name
                                    // itself does not include it.
                                    pictureUnit2.unique_identifier = GlobalHelper.OnCreateGuid();
                                    // file_type follows the extension chosen above: 2 for the .bmp
                                    // pages of mode 0 and 0 for the .png pages of mode 1.
                                    pictureUnit2.file_type = (displayMode == 0 ? 2 : 0);
                                    picturesCollection.Add(pictureUnit2);
                                }
                            }
                            else if (ext.Equals(".rtxt") || ext.Equals(".rft"))
                            {
                                // t is 0 for file_type 100 and 1 for any other file type. It is
                                // passed to OnCreateColorTextStruct together with the border size
                                // and the cutPage flag.
                                int t = pictureUnit.file_type == 100 ? 0 : 1;
                                // cutPage is 0 for file_type 0x65 (101) with effect 44 or 45, and
                                // for file_type 100 with effect 0x2E or 0x2F (46 or 47); every
                                // other case uses 1.
                                int cutPage = 1;
                                if (pictureUnit.file_type == 0x65 && (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 45))
                                {
                                    cutPage = 0;
                                }
                                else if (pictureUnit.file_type == 100 && (pictureUnit.display_effects == 0x2E || pictureUnit.display_effects == 0x2F))
                                {
                                    cutPage = 0;
                                }
                                // The area's window_type is overwritten with this item's file
                                // type, and the text branch reads it for every later item of the
                                // same area.
                                pt.window_type = pictureUnit.file_type;

                                RTXINFO info = OnCreateColorTextStruct(t, broderW, broderH, cutPage);
                                // The page-state structure lives in unmanaged memory so that the
                                // native pager can update it; it is freed once the page loop ends.
                                int structSize = Marshal.SizeOf(typeof(RTXINFO));
                                IntPtr structPtr = Marshal.AllocHGlobal(structSize);
                                Marshal.StructureToPtr(info, structPtr, false);
                                // Caps the rich-text loop at 10000 pages in case the pager never
                                // reports that it has finished.
                                int maxCount = 10000;
                                int pageCount = 0;
                                // file_path was already replaced by the resolved path above, so
                                // this lookup starts from that path.
                                filePath = pictureUnit.file_path;
                                if (!File.Exists(pictureUnit.file_path))
                                {
                                    filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                    }
                                }
                                pictureUnit.file_path = filePath;

                                // An opaque background (bg_transparency 0) gives .bmp pages, and
                                // any other value gives .png; file_type below is set to match, 2
                                // or 0.
                                string subfix = ".png";
                                if (pictureUnit.bg_transparency == 0)
                                {
                                    subfix = ".bmp";
                                }
                                // m_isfinish is read from the copy refreshed after each native
                                // call. If the initial structure already reports 1, no pages are
                                // produced.
                                while (info.m_isfinish != 1 && maxCount > 0)
                                {
                                    // Each page gets a GUID name, so repeated pages never collide
                                    // in the folder.
                                    string tempPath = folderPath + "\\" + GlobalHelper.OnCreateGuid() + subfix;

                                    // The last argument is 1 only for effect 0x2F (47).
                                    LedPadLib.RtxtPageToPicFile(pictureUnit.file_path, structPtr, tempPath, 1, pictureUnit.bg_transparency, "", pictureUnit.display_effects == 0x2F ? 1 : 0);

                                    // Copies the native side's updates back into info, so the loop
                                    // sees the new m_isfinish value.
                                    info = (RTXINFO)Marshal.PtrToStructure(structPtr, typeof(RTXINFO));
                                    DynamicUnitType pictureUnit2 = new DynamicUnitType();
                                    pictureUnit2.display_effects = pictureUnit.display_effects;

                                    if (potocol_type == 2)
                                    {
                                        // Same speed table as the text branch, but here it applies
                                        // to every extension in this branch: levels 1 to 4 become
                                        // 6, 8, 10 and 12.
                                        if ((pictureUnit2.display_effects >= 2 && pictureUnit2.display_effects <= 6) || (pictureUnit2.display_effects >= 44 && pictureUnit2.display_effects <= 47))  //代表需要设置速度
                                        {
                                            if (pictureUnit.display_speed == 1)
                                            {
                                                pictureUnit2.display_speed = 6;
                                            }
                                            else if (pictureUnit.display_speed == 2)
                                            {
                                                pictureUnit2.display_speed = 8;
                                            }
                                            else if (pictureUnit.display_speed == 3)
                                            {
                                                pictureUnit2.display_speed = 10;
                                            }
                                            else if (pictureUnit.display_speed == 4)
                                            {
                                                pictureUnit2.display_speed = 12;
                                            }
                                        }
                                        else
                                        {
                                            pictureUnit2.display_speed = pictureUnit.display_speed;
                                        }
                                        // Protocol 2 effect mapping: 44 or 3 gives 50, 45 or 4
                                        // gives 51, 46 or 5 gives 52, 47 or 6 gives 53, and
                                        // stay_time is zeroed.
                                        if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                        {
                                            pictureUnit2.display_effects = 50;
                                            pictureUnit2.stay_time = 0;

                                        }
                                        else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                        {
                                            pictureUnit2.display_effects = 51;
                                            pictureUnit2.stay_time = 0;
                                        }
                                        else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                        {
                                            pictureUnit2.display_effects = 52;
                                            pictureUnit2.stay_time = 0;
                                        }
                                        else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                        {
                                            pictureUnit2.display_effects = 53;
                                            pictureUnit2.stay_time = 0;
                                        }
                                    }
                                    else
                                    {
                                        pictureUnit2.display_speed = pictureUnit.display_speed;
                                    }
                                    pictureUnit2.file = pictureUnit.file;
                                    pictureUnit2.file_path = tempPath;
                                    pictureUnit2.link = pictureUnit.link;
                                    // pageCount starts at 0, so the first page takes the item's
                                    // own order and later pages follow it.
                                    pictureUnit2.order = pictureUnit.order + pageCount;
                                    pictureUnit2.pixel_speed = pictureUnit.pixel_speed;
                                    // The item's stay time replaces any 0 set by the effect
                                    // mapping.
                                    pictureUnit2.stay_time = pictureUnit.stay_time;
                                    pictureUnit2.unique_identifier = GlobalHelper.OnCreateGuid();
                                    pictureUnit2.file_type = (pictureUnit.bg_transparency == 0 ? 2 : 0);
                                    pictureUnit2.alignment_h = pictureUnit.alignment_h;
                                    pictureUnit2.alignment_v = pictureUnit.alignment_v;
                                    pictureUnit2.content = pictureUnit.content;
                                    pictureUnit2.font = pictureUnit.font;
                                    pictureUnit2.font_bold = pictureUnit.font_bold;
                                    pictureUnit2.font_color = pictureUnit.font_color;
                                    pictureUnit2.font_italic = pictureUnit.font_italic;
                                    pictureUnit2.font_size = pictureUnit.font_size;
                                    pictureUnit2.font_underline = pictureUnit.font_underline;
                                    pictureUnit2.gif_flag = pictureUnit.gif_flag;
                                    pictureUnit2.rotation_mode = pictureUnit.rotation_mode;
                                    pictureUnit2.scale_mode = pictureUnit.scale_mode;
                                    pictureUnit2.unit_type = pictureUnit.unit_type;
                                    pictureUnit2.volume = pictureUnit.volume;
                                    picturesCollection.Add(pictureUnit2);
                                    maxCount--;
                                    pageCount++;
                                }
                                // Releases the page-state memory allocated before the loop.
                                Marshal.FreeHGlobal(structPtr);
                            }
                            else if (ext == ".gif")
                            {
                                // GIFs are not converted: after the path is resolved, the item
                                // itself is added with file_type 1 and its effect and speed
                                // unchanged.
                                filePath = pictureUnit.file_path;
                                if (!File.Exists(pictureUnit.file_path))
                                {
                                    filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                    }
                                }
                                pictureUnit.file_path = filePath;
                                pictureUnit.file_type = 1;   //GIF
                                picturesCollection.Add(pictureUnit);
                            }
                            else
                            {
                                // Every remaining extension is handled as a still image whose
                                // resolved path is kept in filePath for loading.
                                filePath = pictureUnit.file_path;
                                if (!File.Exists(pictureUnit.file_path))
                                {
                                    filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                    }
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                    }
                                }
                                // Here effects 44 to 47 become 3 to 6 and stay_time is set to 0,
                                // for every protocol type.
                                if (pictureUnit.display_effects == 44)
                                {
                                    pictureUnit.display_effects = 3;
                                    pictureUnit.stay_time = 0;

                                }
                                else if (pictureUnit.display_effects == 45)
                                {
                                    pictureUnit.display_effects = 4;
                                    pictureUnit.stay_time = 0;
                                }
                                else if (pictureUnit.display_effects == 46)
                                {
                                    pictureUnit.display_effects = 5;
                                    pictureUnit.stay_time = 0;
                                }
                                else if (pictureUnit.display_effects == 47)
                                {
                                    pictureUnit.display_effects = 6;
                                    pictureUnit.stay_time = 0;
                                }
                                // Anything that is not .jpg or .jpeg, including .png, .bmp and any
                                // unknown extension, is converted to a pt.w by pt.h bitmap and
                                // saved as BMP under the stem plus a new GUID.
                                if (!ext.Equals(".jpg") && !ext.Equals(".jpeg"))
                                {
                                    Bitmap bitmap = FormPublicMethod.OnConvertPicture(filePath, new Size(pt.w, pt.h), 0);
                                    nameExt = nameExt + GlobalHelper.OnCreateGuid() + ".bmp";
                                    pictureUnit.file_type = 2;   //bmp
                                    // No separator is inserted between folderPath and the new
                                    // name, so folderPath must already end with one for the file
                                    // to land inside it. Backslashes are replaced with the
                                    // platform separator.
                                    bitmap.Save((folderPath + nameExt).Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                                    bitmap.Dispose();
                                    bitmap = null;
                                    // The unit now points at the converted BMP in the working
                                    // folder instead of the source image.
                                    pictureUnit.file_path = folderPath + nameExt;
                                    picturesCollection.Add(pictureUnit);
                                }
                                else
                                {
                                    // The source JPEG is loaded here and disposed below, after any
                                    // re-encoding.
                                    System.Drawing.Image image = System.Drawing.Image.FromFile(filePath);
                                    pictureUnit.file_type = 3;   //jpg
                                    //图片分辨率比LED屏分辨率高50%不要使用牛逼的格式 2021年3月9日 09:08:54
                                    if ((image.Width * image.Height > pt.w * pt.h * 1.5) || potocol_type != 2)
                                    {
                                        // The JPEG is re-encoded when its pixel count is more than
                                        // 1.5 times the area's, or when the protocol is not 2. For
                                        // a 128 by 64 area the limit is 12288 pixels: a 160 by 80
                                        // image (12800) is re-encoded, while a 120 by 80 image
                                        // (9600) under protocol 2 is kept as it is.
                                        Color newColor = Color.FromArgb(0, 255, 255, 255);
                                        // The fill colour passed to the zoom helper is white with
                                        // alpha 0.
                                        System.Drawing.Image bmpNew = GobalData.ImgUtils.ZoomPicture1(image, pt.w, pt.h, newColor);
                                        // The re-encoded copy keeps the original .jpg or .jpeg
                                        // extension after a GUID suffix.
                                        nameExt = nameExt + GlobalHelper.OnCreateGuid() + ext;
                                        pictureUnit.file_path = folderPath + nameExt;

                                        // Looks up the installed JPEG encoder by MIME type so that
                                        // the quality setting can be attached to the save.
                                        System.Drawing.Imaging.ImageCodecInfo jgpEncoder = GetEncoderInfo("image/jpeg");
                                        // Create an Encoder object based on the GUID

                                        // for the Quality parameter category.
                                        System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;

                                        // Create an EncoderParameters object.
                                        // An EncoderParameters object has an array of EncoderParameter
                                        // objects. In this case, there is only one
                                        // EncoderParameter object in the array.
                                        System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);

                                        // Save the bitmap as a JPEG file with quality level 90.
                                        System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 90L);
                                        // The single encoder parameter asks for quality 90.
                                        myEncoderParameters.Param[0] = myEncoderParameter;
                                        bmpNew.Save(pictureUnit.file_path.Replace('\\', System.IO.Path.DirectorySeparatorChar), jgpEncoder, myEncoderParameters);

                                        if (bmpNew != null)
                                        {
                                            // Disposes the resized image once it has been written
                                            // to disk.
                                            bmpNew.Dispose();
                                            bmpNew = null;
                                        }
                                    }
                                    if (image != null)
                                    {
                                        // Disposing the loaded image releases the source file,
                                        // which GDI+ keeps locked while an Image made by FromFile
                                        // is alive.
                                        image.Dispose();
                                        image = null;
                                    }
                                    // When no re-encoding happened, the unit keeps the resolved
                                    // source path set at the top of the loop.
                                    picturesCollection.Add(pictureUnit);
                                }
                            }
                        }
                    }
                    return picturesCollection;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("ConvertFileToPic >> ERROR>{0:s}", ex.Message);
                    return null;
                }
            }
        }

        /// <summary>
        /// Scans the GDI+ image encoders in order and returns the first one whose MimeType equals
        /// the argument exactly, or null if none matches.
        /// </summary>
        internal static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Converts the items of a picture area into display units without any protocol remapping.
        /// Text files are rendered into pages at pt.w by pt.h, GIFs are passed through, a type-5
        /// (weather) window has each of its items drawn into PNG pages, and other images are only
        /// tagged as BMP or JPEG. Unlike the dynamic-area converter, the text display mode depends
        /// on the area's bg_transparency, not on each item's. Items are not checked for null, so a
        /// null item raises an exception that is caught, and the method returns null.
        /// </summary>
        public static List<PictureUnitType> ConvertFileToPic2(string folderPath, PictureType pt)
        {
            lock (key)
            {
                List<PictureUnitType> picturesCollection = new List<PictureUnitType>();
                try
                {
                    // order counts source items; the pages of a text item add their page index to
                    // it.
                    int order = 0;
                    foreach (PictureUnitType pictureUnit in pt.Items)
                    {
                        pictureUnit.order = order;
                        string filePath = pictureUnit.file_path;
                        // The prefixes are tried in the same order as elsewhere, and the last
                        // candidate is kept even if it does not exist.
                        if (!File.Exists(pictureUnit.file_path))
                        {
                            filePath = GobalData.ProjectPath + pictureUnit.file_path;
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                            }
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                            }
                            if (!File.Exists(filePath))
                            {
                                filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                            }
                        }
                        pictureUnit.file_path = filePath;
                        order++;
                        string ext = Path.GetExtension(pictureUnit.file_path);
                        string nameExt = Path.GetFileNameWithoutExtension(pictureUnit.file_path);
                        // Text items pick the preview type and display mode as in the dynamic-area
                        // converter, but the transparency test uses the area's bg_transparency.
                        if (ext == ".txf" || ext == ".txs" || ext == ".grd")
                        {
                            int ftype = 0;
                            int displayMode = 0;///0标识动态区的txf  1标识单个文字
                            string timeType = "";
                            if (ext == ".txf")
                            {
                                ftype = 1;
                                if (pt.window_type == 1 && pt.bg_transparency == 0)
                                {
                                    displayMode = 0;
                                }
                                else
                                {
                                    displayMode = 1;
                                }
                                timeType += ".txf-";
                            }
                            else if (ext == ".txs")
                            {
                                ftype = 0;
                                // As in the dynamic-area converter, .txs reverses the transparency
                                // test: mode 0 needs bg_transparency 1 in a type-1 window.
                                if (pt.window_type == 1 && pt.bg_transparency == 1)
                                {
                                    displayMode = 0;
                                }
                                else
                                {
                                    displayMode = 1;
                                }
                                timeType += ".txs-";
                            }
                            else if (ext == ".grd")
                            {
                                ftype = 2;
                                if (pt.window_type == 1 && pt.bg_transparency == 0)
                                {
                                    displayMode = 0;
                                }
                                else
                                {
                                    displayMode = 1;
                                }
                                timeType += ".grd-";
                            }
                            int pageCount = 0;
                            // Both branches call YB_Led_Preview_TextToPic sized to the area: .txs
                            // passes the default blank count and the other types pass 0.
                            if (ftype == 0)
                            {
                                
                                pageCount = YBObjPreview.YB_Led_Preview_TextToPic(folderPath, pictureUnit.file_path, ftype, pictureUnit.display_effects, pt.w, pt.h, displayMode, GobalData.pictureUnitDefaultValueSettings.blank_num);
                            }
                            else
                            {
                                pageCount = YBObjPreview.YB_Led_Preview_TextToPic(folderPath, pictureUnit.file_path, ftype, pictureUnit.display_effects, pt.w, pt.h, displayMode, 0);
                            }
                            for (int i = 0; i < pageCount; i++)
                            {
                                PictureUnitType pictureUnit2 = new PictureUnitType();
                                pictureUnit2.display_effects = pictureUnit.display_effects;
                                // Speed and effect are copied unchanged, because this converter
                                // takes no protocol type.
                                pictureUnit2.display_speed = pictureUnit.display_speed;
                                pictureUnit2.file = pictureUnit.file;
                                // Page names follow the preview library's output: stem, type tag,
                                // 1-based page number, then .bmp for mode 0 or .png for mode 1.
                                string sss = folderPath + "\\" + nameExt + timeType + (i + 1) + (displayMode == 0 ? ".bmp" : ".png");
                                pictureUnit2.file_path = sss;
                                pictureUnit2.order = pictureUnit.order + i;
                                pictureUnit2.pixel_speed = pictureUnit.pixel_speed;
                                pictureUnit2.stay_time = pictureUnit.stay_time;
                                pictureUnit2.unique_identifier = GlobalHelper.OnCreateGuid();
                                // file_type 2 marks the BMP pages and 0 the PNG pages.
                                pictureUnit2.file_type = (displayMode == 0 ? 2 : 0);
                                picturesCollection.Add(pictureUnit2);
                            }
                        }
                        else if (ext == ".gif")
                        {
                            // GIFs keep their resolved path and are tagged file_type 1 with no
                            // conversion.
                            filePath = pictureUnit.file_path;
                            if (!File.Exists(pictureUnit.file_path))
                            {
                                filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                }
                            }
                            pictureUnit.file_path = filePath;
                            pictureUnit.file_type = 1;   //GIF
                            picturesCollection.Add(pictureUnit);
                        }
                        else if (pt.window_type == 5)
                        {
                            // In a type-5 window, every item that is not a GIF or a text file is
                            // drawn by OnCreateWeatherBmp. A null result ends the whole method
                            // with null, dropping the units gathered for earlier items.
                            if (pt.window_type == 5)
                            {
                                IList<System.Drawing.Bitmap> weatherBmp = OnCreateWeatherBmp(pt, pictureUnit, 0, 0, false);
                                if (weatherBmp == null)
                                {
                                    return null;
                                }
                                // Each non-null bitmap is saved as PNG under the item's identifier
                                // plus its index. Null entries are skipped, so names and orders
                                // can have gaps.
                                for (int i = 0; i < weatherBmp.Count; i++)
                                {
                                    string sss = folderPath + "\\" + pictureUnit.unique_identifier + (i) + ".png";
                                    System.Drawing.Bitmap bmp = weatherBmp[i];
                                    if (bmp == null)
                                    {
                                        continue;
                                    }
                                    bmp.Save(sss.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                                    // The bitmap is disposed right after saving, because only the
                                    // file on disk is kept.
                                    bmp.Dispose();
                                    PictureUnitType pictureUnit2 = new PictureUnitType();
                                    pictureUnit2.display_effects = pictureUnit.display_effects;
                                    pictureUnit2.display_speed = pictureUnit.display_speed;
                                    pictureUnit2.file = pictureUnit.file;
                                    pictureUnit2.file_path = sss;
                                    // Orders restart at 0 for each weather item instead of
                                    // following the item's order.
                                    pictureUnit2.order = i;
                                    pictureUnit2.pixel_speed = pictureUnit.pixel_speed;
                                    pictureUnit2.stay_time = pictureUnit.stay_time;
                                    pictureUnit2.unique_identifier = GlobalHelper.OnCreateGuid();
                                    pictureUnit2.file_type = 0;
                                    picturesCollection.Add(pictureUnit2);
                                }
                            }
                        }
                        else
                        {
                            // Other images are not converted here; the path is only resolved, with
                            // the last prefix kept if nothing exists.
                            filePath = pictureUnit.file_path;
                            if (!File.Exists(pictureUnit.file_path))
                            {
                                filePath = GobalData.ProjectPath + pictureUnit.file_path;
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectPath + pictureUnit.file_path;
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pictureUnit.file_path;
                                    
                                }
                                if (!File.Exists(filePath))
                                {
                                    filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnit.file_path;
                                }
                            }
                            // .jpg and .jpeg get file_type 3; every other extension, .png
                            // included, is tagged 2.
                            if (!ext.Equals(".jpg") && !ext.Equals(".jpeg"))
                            {
                                pictureUnit.file_type = 2;   //bmp
                                pictureUnit.file_path = filePath;
                                picturesCollection.Add(pictureUnit);
                            }
                            else
                            {
                                pictureUnit.file_path = filePath;
                                pictureUnit.file_type = 3;   //jpg
                                picturesCollection.Add(pictureUnit);
                            }
                        }
                    }
                    // Units come back in item order, with the pages of a text or weather item
                    // placed where that item stood.
                    return picturesCollection;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("ConvertFileToPic >> ERROR>{0:s}", ex.Message);
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Builds picture units for a picture area without taking the key lock. It starts from the
        /// subtitle bitmaps that FormPublicMethod.OnGetSubtitleBmp returns for the area and appends
        /// one unit for each item. GIFs pass through, and every other item is converted to a pt.w
        /// by pt.h BMP in folderPath. Paths fall back only to ProjectPath plus the stored path,
        /// without checking that the result exists. Any exception is logged and turns the result
        /// into null.
        /// </summary>
        public static List<PictureUnitType> GetFileToPic(string folderPath, PictureType pt)
        {
            List<PictureUnitType> picturesCollection = new List<PictureUnitType>();
            try
            {
                // The list returned here replaces the empty list created above, so the item units
                // are appended after the subtitle units.
                picturesCollection = FormPublicMethod.OnGetSubtitleBmp(pt, folderPath);
                foreach (PictureUnitType pictureUnit in pt.Items)
                {
                    string ext = Path.GetExtension(pictureUnit.file_path);
                    string nameExt = Path.GetFileNameWithoutExtension(pictureUnit.file_path);
                    if (ext == ".gif")
                    {
                        string filePath = "";
                        // Only one fallback is tried here: if the stored path does not exist,
                        // ProjectPath is put in front of it.
                        if (File.Exists(pictureUnit.file_path))
                        {
                            filePath = pictureUnit.file_path;
                        }
                        else
                        {
                            filePath = GobalData.ProjectPath + pictureUnit.file_path;
                        }
                        pictureUnit.file_path = filePath;
                        // GIFs keep their original file and are only tagged file_type 1.
                        pictureUnit.file_type = 1;   //GIF
                        picturesCollection.Add(pictureUnit);
                    }
                    else
                    {
                        string filePath = "";
                        if (File.Exists(pictureUnit.file_path))
                        {
                            filePath = pictureUnit.file_path;
                        }
                        else
                        {
                            filePath = GobalData.ProjectPath + pictureUnit.file_path;
                        }

                        // Every non-GIF item is converted to the area size, whatever its
                        // extension, including .jpg.
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(filePath, new Size(pt.w, pt.h), 0);
                        // A GUID suffix keeps output names unique when several items share a stem.
                        nameExt = nameExt + GlobalHelper.OnCreateGuid() + ".bmp";
                        pictureUnit.file_type = 2;   //bmp
                        // As in the dynamic-area converter, folderPath is joined to the name with
                        // no separator, so it must already end with one.
                        bitmap.Save((folderPath + nameExt).Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                        bitmap.Dispose();
                        bitmap = null;
                        // The unit is pointed at the converted BMP, and the source path is no
                        // longer kept on it.
                        pictureUnit.file_path = folderPath + nameExt;
                        picturesCollection.Add(pictureUnit);
                    }
                }
                return picturesCollection;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller gets null even if some units
                // were already built.
                logger.ErrorFormat("ConvertFileToPic >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

    }
}
