/*
 * Turns sensor port labels into hexadecimal address strings, and expands the items of a picture
 * area into picture units whose image files are written to disk. ConvertSensorPanel rewrites one
 * SensorType passed by ref. It reads the localized port name and a two-character serial from the
 * label. ConvertFileToPic walks the area's items under a lock and renders or resizes each source
 * (text, rich text, slides, office pages, weather, gifs, still images) into files under
 * folderPath. It returns a flat list of units, and for protocol type 2 most branches remap effect
 * and speed codes the same way. Any exception makes it log the message and return null.
 */
using Alrerel.DBUtils;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using log4net;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using YBObjectPreview;
using RTXINFO = Alrerel.DynamicallyPre.LedPadInfo.RTXINFO;
using RTFINFO = Alrerel.DynamicallyPre.LedPadInfo.RTFINFO;
using WeathterAreaData = Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// Rewrites st.sensorAddrType from a label, such as a localized port name followed by a
        /// two-character serial, into a "0x" address string. The branch is chosen by physicalType
        /// and, for some branches, by sensor_type. Every branch except the final else splits the
        /// label with Substring, so there the label must be at least two characters long or
        /// Substring throws. Example: physicalType 0, sensor_type 0 and the localized "Temperature
        /// Port" label followed by " 1" becomes "0x0701"; with " 2" it becomes "0x0702".
        /// </summary>
        public static void ConvertSensorPanel(ref SensorType st)
        {
            string sensorAddress = "";
            string visiualName = "";
            string serial = "";
            if (st.physicalType == 0 && st.sensor_type == 0)
            {
                // Temperature sensors get "07" after the prefix only when the label names the
                // temperature port; on a mismatch sensorAddrType is left as it was.
                sensorAddress = "0x";
                visiualName = GobalData.allcatalog.GetString("Temperature Port");
                // The port name is everything but the last two characters and the serial is those
                // two, so a label ending in " 1", with its leading space, is what selects the
                // first address.
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                if (visiual == visiualName)
                {
                    sensorAddress = sensorAddress + "07";
                    // Any other serial, such as " 2" or "12", selects the second address "02".
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "01";
                    }
                    else
                    {
                        sensorAddress = sensorAddress + "02";
                    }
                    st.sensorAddrType = sensorAddress;
                }
            }
            else if (st.physicalType == 0)
            {
                sensorAddress = "0x";
                visiualName = GobalData.allcatalog.GetString("Humiture Port");
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                if (visiual == visiualName)
                {
                    sensorAddress = sensorAddress + "01";
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "03";
                    }
                    else
                    {
                        sensorAddress = sensorAddress + "04";
                    }
                }
                st.sensorAddrType = sensorAddress;
            }
            else if (st.physicalType == 1)
            {
                sensorAddress = "0x";
                visiualName = GobalData.allcatalog.GetString("Humiture Port");
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                if (visiual == visiualName)
                {
                    sensorAddress = sensorAddress + "01";
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "03";
                    }
                    else
                    {
                        sensorAddress = sensorAddress + "04";
                    }
                    st.sensorAddrType = sensorAddress;
                }
            }
            else if (st.physicalType == 2)
            {
                sensorAddress = "0x";
                if (st.sensor_type == 0)
                {//PM25
                    sensorAddress = sensorAddress + "03";
                }
                else if (st.sensor_type == 1)
                {//PM10
                    sensorAddress = sensorAddress + "04";
                }
                else if (st.sensor_type == 2)
                {//TSP
                    sensorAddress = sensorAddress + "05";
                }
                else if (st.sensor_type == 3)
                {
                    sensorAddress = sensorAddress + "0C";
                }
                visiualName = GobalData.allcatalog.GetString("Noise Port");
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                // Example: sensor_type 1 on the noise port with serial " 1" yields "0x0406"; the
                // field changes only when the port name matches.
                if (visiual == visiualName)
                {
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "06";
                    }
                    st.sensorAddrType = sensorAddress;
                }
            }
            else if (st.physicalType == 5)
            {
                sensorAddress = "0x";
                visiualName = GobalData.allcatalog.GetString("Water Port");
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                if (visiual == visiualName)
                {
                    sensorAddress = sensorAddress + "09";
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "0B";
                    }
                    st.sensorAddrType = sensorAddress;
                }
            }
            else if (st.physicalType == 6)
            {
                sensorAddress = "0x";
                visiualName = GobalData.allcatalog.GetString("Liquid Port");
                string visiual = st.sensorAddrType.Substring(0, st.sensorAddrType.Length - 2);
                serial = st.sensorAddrType.Substring(st.sensorAddrType.Length - 2);
                if (visiual == visiualName)
                {
                    sensorAddress = sensorAddress + "0A";
                    if (serial == " 1")
                    {
                        sensorAddress = sensorAddress + "0B";
                    }
                    st.sensorAddrType = sensorAddress;
                }
            }
            else
            {
                st.sensorAddrType = "0x0B0B";
            }
        }

        /// <summary>
        /// Expands each item of pt into one or more picture units with files written under
        /// folderPath. Text, rich-text and weather sources are rendered at broderW by broderH, and
        /// still images and Word pages are resized to pt.w by pt.h. Both sizes are swapped when
        /// rotation is true. A potocol_type of 2 turns on the effect and speed remapping. Items
        /// whose source cannot be resolved are skipped rather than failing the call. Items of pt
        /// are updated in place, and pt.window_type can be overwritten while items are processed.
        /// </summary>
        public static List<PictureUnitType> ConvertFileToPic(string folderPath, PictureType pt, int potocol_type = 0, int broderW = 0, int broderH = 0, bool rotation = false)
        {
            // Holding the lock on key for the whole conversion means two calls that lock the same
            // object never render at the same time; the lock is also released when the catch
            // returns.
            lock (key)
            {
                // Output follows the processing order; it is returned only on success, and a
                // failure anywhere discards it in favour of null.
                List<PictureUnitType> picList = new List<PictureUnitType>();

                try
                {
                    // Counts source items that passed the file check, not pictures produced; it
                    // seeds each item's order, and derived pictures add their page index to it.
                    // Example: the second kept item gets order 1, and three slices from it get
                    // orders 1, 2 and 3.
                    int pictureCount = 0;

                    for (int i = 0; i < pt.Items.Count; i++)
                    {
                        // Null entries are skipped without consuming an order number.
                        if (pt.Items[i] == null)
                        {
                            continue;
                        }

                        PictureUnitType pictureUnit = pt.Items[i];
                        // order is assigned before the existence check, but pictureCount advances
                        // only after it, so a dropped item leaves the next item the same number.
                        pictureUnit.order = pictureCount;
                        string dataFile = pictureUnit.file_path;

                        // Weather areas (window_type 5) have no source file to look up, so their
                        // stored path is kept; every other area resolves the path through
                        // OnCheckFileExist and drops the item when the result is null or empty.
                        if (pt.window_type != 5)
                        {
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                continue;
                            }
                        }
                        pictureUnit.file_path = dataFile;
                        pictureCount++;

                        // Branch selection uses this extension: the text, rich-text, gif and jpeg
                        // comparisons are case-sensitive, while the slide and office checks
                        // lower-case it first, so ".TXS" would fall through to the still-image
                        // branch.
                        string strExt = Path.GetExtension(pictureUnit.file_path);
                        string strName = Path.GetFileNameWithoutExtension(pictureUnit.file_path);

                        // Text-like sources are rendered by the preview library into a number of
                        // slice files that this branch then lists.
                        if (strExt == ".txs" || strExt == ".txf" || strExt == ".grd")
                        {
                            // nType (0, 1 or 2) tells the renderer which kind of text file it
                            // gets; bitMapType picks bmp (0) or png (1) for the slices and later
                            // decides each slice's extension and file_type; fileNameSub becomes
                            // the middle of the slice names.
                            int nType = 0;
                            int bitMapType = 0;//0bmp,1png
                            string fileNameSub = "";
                            if (strExt == ".txf")
                            {
                                nType = 1;
                                if (pt.window_type == 1 && pictureUnit.bg_transparency == 0)
                                {
                                    bitMapType = 0;
                                }
                                else
                                {
                                    bitMapType = 1;
                                }
                                fileNameSub += ".txf-";
                            }
                            else if (strExt == ".txs")
                            {
                                nType = 0;
                                if (pt.window_type == 1 && pictureUnit.bg_transparency == 1)
                                {
                                    bitMapType = 0;
                                }
                                else
                                {
                                    bitMapType = 1;
                                }
                                fileNameSub += ".txs-";
                            }
                            else if (strExt == ".grd")
                            {
                                nType = 2;
                                if(pt.window_type == 1 && pictureUnit.bg_transparency == 0)
                                {
                                    bitMapType = 0;
                                }
                                else
                                {
                                    bitMapType = 1;
                                }
                                fileNameSub += ".grd-";
                                // A .grd item switches pt.window_type to 111, and later items of
                                // this call read that value in the window_type 1 and 5 checks
                                // unless another branch sets it again.
                                pt.window_type = 111;
                            }

                            // cutImageCount is the number of slices reported by the renderer;
                            // cutImageHeight is filled by reference only on the nType 0 call and
                            // stays 0 for .txf and .grd, ending up in every slice's move_w.
                            int cutImageCount = 0;
                            int cutImageHeight = 0;
                            if (nType == 0)
                            {
                                // The .txs call also passes the configured blank count and the
                                // protocol type; width and height are swapped under rotation, so a
                                // 64 by 32 border is requested as 32 by 64.
                                cutImageCount = YBObjPreview.OnPreviewTextToPic2(folderPath, pictureUnit.file_path, nType, pictureUnit.display_effects, rotation? broderH: broderW, rotation ? broderW : broderH, bitMapType, GobalData.pictureUnitDefaultValueSettings.blank_num, potocol_type, ref cutImageHeight);
                            }
                            else
                            {
                                cutImageCount = YBObjPreview.YB_Led_Preview_TextToPic(folderPath, pictureUnit.file_path, nType, pictureUnit.display_effects, rotation ? broderH : broderW, rotation ? broderW : broderH, bitMapType, 0);
                            }

                            // One unit per reported slice; a count of zero or less adds nothing
                            // for this item.
                            for (int picIndex = 0; picIndex < cutImageCount; picIndex++)
                            {
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // For protocol type 2, speeds 1 to 4 of effects 2 to 6 and 44 to
                                // 47 become 6, 8, 10 and 12, and other speeds in those ranges are
                                // copied unchanged. Effect 10000 becomes 0 with its speed capped
                                // at 15, 10001 and 10002 become 46 and 47, and effect 0 forces
                                // speed 16.
                                if (potocol_type == 2)
                                {
                                    if ((puType.display_effects >= 2 && puType.display_effects <= 6) || (puType.display_effects >= 44 && puType.display_effects <= 47))
                                    {
                                        if (pictureUnit.display_speed == 1)
                                        {
                                            puType.display_speed = 6;
                                        }
                                        else if (pictureUnit.display_speed == 2)
                                        {
                                            puType.display_speed = 8;
                                        }
                                        else if (pictureUnit.display_speed == 3)
                                        {
                                            puType.display_speed = 10;
                                        }
                                        else if (pictureUnit.display_speed == 4)
                                        {
                                            puType.display_speed = 12;
                                        }
                                    }
                                    else if (puType.display_effects == 10000)
                                    {
                                        if (pictureUnit.display_speed > 15)
                                        {
                                            puType.display_speed = 15;
                                        }
                                        puType.display_effects = 0;
                                    }
                                    else if (pictureUnit.display_effects == 10001)
                                    {
                                        puType.display_effects = 46;
                                    }
                                    else if (pictureUnit.display_effects == 10002)
                                    {
                                        puType.display_effects = 47;
                                    }
                                    else if (puType.display_effects == 0)
                                    {
                                        puType.display_speed = 16;
                                    }
                                    else
                                    {
                                        puType.display_speed = pictureUnit.display_speed;
                                    }

                                    // This second mapping tests the item's original effect, not
                                    // the value set just above, so 10001 and 10002 keep 46 and 47
                                    // instead of moving on to 52 and 53. Example: effect 5 at
                                    // speed 3 leaves with effect 52 and speed 10.
                                    if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                    {
                                        puType.display_effects = 50;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                    {
                                        puType.display_effects = 51;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                    {
                                        puType.display_effects = 52;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                    {
                                        puType.display_effects = 53;
                                        puType.stay_time = 0;
                                    }
                                }
                                else
                                {
                                    // Outside protocol type 2 the effect and speed are copied
                                    // unchanged.
                                    puType.display_speed = pictureUnit.display_speed;
                                }
                                puType.file = pictureUnit.file;
                                // The slice path is rebuilt from folder, source name, tag and a
                                // 1-based index, e.g. the first png slice of notice.txs is
                                // folder\notice.txs-1.png; nothing here checks that the renderer
                                // wrote that file.
                                string path = folderPath + "\\" + strName + fileNameSub + (picIndex + 1) + ((bitMapType == 0) ? ".bmp" : ".png");
                                puType.file_path = path;
                                puType.move_w = cutImageHeight;
                                // Slices take consecutive orders starting at the item's own order.
                                puType.order = pictureUnit.order + picIndex;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.stay_time = pictureUnit.stay_time;
                                // Each slice gets its own new identifier rather than sharing the
                                // source item's.
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                // file_type follows the bitmap choice: 2 for bmp slices, 0 for
                                // png.
                                puType.file_type = (bitMapType == 0) ? 2 : 0;
                                picList.Add(puType);
                            }
                        }
                        else if (strExt.Equals(".rtxt") || strExt.Equals(".rft"))
                        {
                            // file_type 100 selects data type 0 and any other value 1; bRearrange
                            // stays 1 except for type 101 with effect 44 or 45 and type 100 with
                            // effect 46 or 47, which clear it.
                            int nDataType = pictureUnit.file_type == 100 ? 0 : 1;
                            int bRearrange = 1;
                            if (pictureUnit.file_type == 101 && (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 45))
                            {
                                bRearrange = 0;
                            }
                            if (pictureUnit.file_type == 100 && (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 47))
                            {
                                bRearrange = 0;
                            }
                            // The area's window_type is set to the item's file_type, which later
                            // items of this call see.
                            pt.window_type = pictureUnit.file_type;
                            RTXINFO textInfo = OnCreateColorTextStruct(nDataType, rotation ? broderH : broderW, rotation ? broderW : broderH, bRearrange);
                            // The structure is copied into unmanaged memory of its marshalled size
                            // so the native page call can read and update it in place; both the
                            // skip path below and the end of the loop free this block.
                            int size = Marshal.SizeOf(typeof(RTXINFO));
                            IntPtr allocatedMemory = Marshal.AllocHGlobal(size);
                            Marshal.StructureToPtr(textInfo, allocatedMemory, false);
                            // Caps the loop at 10000 pages in case m_isfinish never becomes 1.
                            int maxTakeNum = 10000;
                            int picIndex = 0;
                            // The path is resolved again here; if it is gone the unmanaged block
                            // is freed before the item is skipped.
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                Marshal.FreeHGlobal(allocatedMemory);
                                continue;
                            }
                            pictureUnit.file_path = dataFile;
                            // A bg_transparency of 0 writes bmp pages and anything else png;
                            // file_type below follows the same test (2 or 0).
                            string fileNameSub = ".png";
                            if (pictureUnit.bg_transparency == 0)
                            {
                                fileNameSub = ".bmp";
                            }
                            while (textInfo.m_isfinish != 1 && maxTakeNum > 0)
                            {
                                // Each page gets a GUID file name, so pages from the same source
                                // never overwrite each other.
                                string imgSvePath = folderPath + "\\" + GlobalHelper.OnCreateGuid() + fileNameSub;
                                // The last argument is 1 only for effect 47, and 0 otherwise.
                                LedPadLib.RtxtPageToPicFile(pictureUnit.file_path, allocatedMemory, imgSvePath, 1, pictureUnit.bg_transparency, "", pictureUnit.display_effects == 47 ? 1 : 0);
                                // The block is read back after every page because the native call
                                // advances its state there; the loop condition and move_w below
                                // depend on this fresh copy.
                                textInfo = (RTXINFO)Marshal.PtrToStructure(allocatedMemory, typeof(RTXINFO));
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // Same protocol type 2 remapping as in the text-slice branch,
                                // tested against the item's original effect.
                                if (potocol_type == 2)
                                {
                                    if ((puType.display_effects >= 2 && puType.display_effects <= 6) || (puType.display_effects >= 44 && puType.display_effects <= 47))
                                    {
                                        if (pictureUnit.display_speed == 1)
                                        {
                                            puType.display_speed = 6;
                                        }
                                        else if (pictureUnit.display_speed == 2)
                                        {
                                            puType.display_speed = 8;
                                        }
                                        else if (pictureUnit.display_speed == 3)
                                        {
                                            puType.display_speed = 10;
                                        }
                                        else if (pictureUnit.display_speed == 4)
                                        {
                                            puType.display_speed = 12;
                                        }
                                    }
                                    else if (puType.display_effects == 10000)
                                    {
                                        if (pictureUnit.display_speed > 15)
                                        {
                                            puType.display_speed = 15;
                                        }
                                        puType.display_effects = 0;
                                    }
                                    else if (pictureUnit.display_effects == 10001)
                                    {
                                        puType.display_effects = 46;
                                    }
                                    else if (pictureUnit.display_effects == 10002)
                                    {
                                        puType.display_effects = 47;
                                    }
                                    else if (puType.display_effects == 0)
                                    {
                                        puType.display_speed = 16;
                                    }
                                    else
                                    {
                                        puType.display_speed = pictureUnit.display_speed;
                                    }

                                    if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                    {
                                        puType.display_effects = 50;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                    {
                                        puType.display_effects = 51;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                    {
                                        puType.display_effects = 52;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                    {
                                        puType.display_effects = 53;
                                        puType.stay_time = 0;
                                    }
                                }
                                else
                                {
                                    puType.display_speed = pictureUnit.display_speed;
                                }
                                puType.file = pictureUnit.file;
                                puType.file_path = imgSvePath;
                                // Only the final page gets a move_w, the remainder of m_y divided
                                // by m_w; e.g. m_y 70 and m_w 32 give 6. A zero m_w would throw
                                // DivideByZeroException, and the call would then return null
                                // through the catch.
                                if (textInfo.m_isfinish == 1)
                                {
                                    puType.move_w = textInfo.m_y % textInfo.m_w;
                                }
                                else
                                {
                                    puType.move_w = 0;
                                }
                                // Pages take orders from the item's order upward, counting from 0.
                                puType.order = pictureUnit.order + picIndex;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.stay_time = pictureUnit.stay_time;
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                puType.file_type = (pictureUnit.bg_transparency == 0 ? 2 : 0);
                                picList.Add(puType);
                                maxTakeNum--;
                                picIndex++;
                            }
                            Marshal.FreeHGlobal(allocatedMemory);
                        }
                        else if (strExt == ".rtfx")
                        {
                            int bRearrange = 1;
                            if (pictureUnit.file_type == 101 && (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 45))
                            {
                                bRearrange = 0;
                            }
                            if (pictureUnit.file_type == 100 && (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 47))
                            {
                                bRearrange = 0;
                            }
                            pt.window_type = pictureUnit.file_type;
                            RTFINFO textInfo = OnCreateWordStruct(rotation ? broderH : broderW, rotation ? broderW : broderH, bRearrange);
                            int size = Marshal.SizeOf(typeof(RTFINFO));
                            IntPtr allocatedMemory = Marshal.AllocHGlobal(size);
                            Marshal.StructureToPtr(textInfo, allocatedMemory, false);
                            int maxTakeNum = 10000;
                            int picIndex = 0;
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                Marshal.FreeHGlobal(allocatedMemory);
                                continue;
                            }
                            pictureUnit.file_path = dataFile;
                            // The document is loaded once, and the returned handle is reused for
                            // every page call in the loop.
                            uint rtfFile = LedPadLib.LoadRtf(pictureUnit.file_path);
                            string fileNameSub = ".png";
                            if (pictureUnit.bg_transparency == 0)
                            {
                                fileNameSub = ".bmp";
                            }
                            while (textInfo.m_isfinish != 1 && maxTakeNum > 0)
                            {
                                string imgSvePath = folderPath + "\\" + GlobalHelper.OnCreateGuid() + fileNameSub;
                                // Unlike the .rtxt call, this page call takes no effect flag.
                                LedPadLib.RtfPageToPicFile(rtfFile, allocatedMemory, imgSvePath, 1, pictureUnit.bg_transparency);
                                textInfo = (RTFINFO)Marshal.PtrToStructure(allocatedMemory, typeof(RTFINFO));
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // Same protocol type 2 remapping as above.
                                if (potocol_type == 2)
                                {
                                    if ((puType.display_effects >= 2 && puType.display_effects <= 6) || (puType.display_effects >= 44 && puType.display_effects <= 47))
                                    {
                                        if (pictureUnit.display_speed == 1)
                                        {
                                            puType.display_speed = 6;
                                        }
                                        else if (pictureUnit.display_speed == 2)
                                        {
                                            puType.display_speed = 8;
                                        }
                                        else if (pictureUnit.display_speed == 3)
                                        {
                                            puType.display_speed = 10;
                                        }
                                        else if (pictureUnit.display_speed == 4)
                                        {
                                            puType.display_speed = 12;
                                        }
                                    }
                                    else if (puType.display_effects == 10000)
                                    {
                                        if (pictureUnit.display_speed > 15)
                                        {
                                            puType.display_speed = 15;
                                        }
                                        puType.display_effects = 0;
                                    }
                                    else if (pictureUnit.display_effects == 10001)
                                    {
                                        puType.display_effects = 46;
                                    }
                                    else if (pictureUnit.display_effects == 10002)
                                    {
                                        puType.display_effects = 47;
                                    }
                                    else if (puType.display_effects == 0)
                                    {
                                        puType.display_speed = 16;
                                    }
                                    else
                                    {
                                        puType.display_speed = pictureUnit.display_speed;
                                    }

                                    if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                    {
                                        puType.display_effects = 50;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                    {
                                        puType.display_effects = 51;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                    {
                                        puType.display_effects = 52;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                    {
                                        puType.display_effects = 53;
                                        puType.stay_time = 0;
                                    }
                                }
                                else
                                {
                                    puType.display_speed = pictureUnit.display_speed;
                                }
                                puType.file = pictureUnit.file;
                                puType.file_path = imgSvePath;
                                // Same final-page rule as in the .rtxt branch: m_y modulo m_w, and
                                // 0 on earlier pages.
                                if (textInfo.m_isfinish == 1)
                                {
                                    puType.move_w = textInfo.m_y % textInfo.m_w;
                                }
                                else
                                {
                                    puType.move_w = 0;
                                }
                                puType.order = pictureUnit.order + picIndex;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.stay_time = pictureUnit.stay_time;
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                puType.file_type = (pictureUnit.bg_transparency == 0 ? 2 : 0);
                                picList.Add(puType);
                                maxTakeNum--;
                                picIndex++;
                            }
                            Marshal.FreeHGlobal(allocatedMemory);
                        }
                        //PPT
                        else if ((strExt.ToLower().Equals(".ppt")) || (strExt.ToLower().Equals(".pptx")))
                        {
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                continue;
                            }
                            pictureUnit.file_path = dataFile;
                            Microsoft.Office.Interop.PowerPoint.Application adPowerPoint = new Microsoft.Office.Interop.PowerPoint.Application();
                            Microsoft.Office.Interop.PowerPoint.Presentation prPresentation = adPowerPoint.Presentations.Open(pictureUnit.file_path, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                            Microsoft.Office.Interop.PowerPoint.Slides sd = prPresentation.Slides;
                            // Slide indexes are 1-based, and order adds the slide number, so the
                            // first slide gets the item's order plus 1.
                            for (int page = 1; page <= prPresentation.Slides.Count; ++page)
                            {
                                // Slide units keep the item's effect and speed whatever
                                // potocol_type is, and always get file_type 0.
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // Pages go into the project resource folder named after the item's
                                // identifier, e.g. <identifier>page1.png, so exporting the same
                                // item again reuses the same names.
                                string strTmp = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + pictureUnit.unique_identifier + string.Format("page{0}.png", page.ToString()); //format
                                prPresentation.Slides[page].Export(strTmp, "png", pt.w, pt.h);
                                puType.file = pictureUnit.file;
                                puType.file_path = strTmp;
                                puType.order = pictureUnit.order + page;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.stay_time = pictureUnit.stay_time;
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                puType.file_type = 0;
                                picList.Add(puType);
                            }
                            prPresentation.Close();
                            adPowerPoint.Quit();
                        }
                        //ExcelWord
                        else if ((strExt.ToLower().Equals(".xlsx")) || (strExt.ToLower().Equals(".xls")) || (strExt.ToLower().Equals(".doc")) || (strExt.ToLower().Equals(".docx")))
                        {
                            string srcPath = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(srcPath))
                            {
                                continue;
                            }

                            for (int page = 1; page <= pt.icon_h; page++)
                            {
                                // Word pages are named <identifier>1.png and so on, while Excel
                                // pages carry an underscore, <identifier>_1.png.
                                string strTmp = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + pictureUnit.unique_identifier + (((strExt.ToLower().Equals(".doc")) || (strExt.ToLower().Equals(".docx"))) ? "" : "_") + page + ".png"; //format
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // stay_time is copied before the protocol remapping in this
                                // branch.
                                puType.stay_time = pictureUnit.stay_time;
                                // Same protocol type 2 remapping as in the text-slice branch.
                                if (potocol_type == 2)
                                {
                                    if ((puType.display_effects >= 2 && puType.display_effects <= 6) || (puType.display_effects >= 44 && puType.display_effects <= 47))
                                    {
                                        if (pictureUnit.display_speed == 1)
                                        {
                                            puType.display_speed = 6;
                                        }
                                        else if (pictureUnit.display_speed == 2)
                                        {
                                            puType.display_speed = 8;
                                        }
                                        else if (pictureUnit.display_speed == 3)
                                        {
                                            puType.display_speed = 10;
                                        }
                                        else if (pictureUnit.display_speed == 4)
                                        {
                                            puType.display_speed = 12;
                                        }
                                    }
                                    else if (puType.display_effects == 10000)
                                    {
                                        if (pictureUnit.display_speed > 15)
                                        {
                                            puType.display_speed = 15;
                                        }
                                        puType.display_effects = 0;
                                    }
                                    else if (pictureUnit.display_effects == 10001)
                                    {
                                        puType.display_effects = 46;
                                    }
                                    else if (pictureUnit.display_effects == 10002)
                                    {
                                        puType.display_effects = 47;
                                    }
                                    else if (puType.display_effects == 0)
                                    {
                                        puType.display_speed = 16;
                                    }
                                    else
                                    {
                                        puType.display_speed = pictureUnit.display_speed;
                                    }

                                    if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                    {
                                        puType.display_effects = 50;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                    {
                                        puType.display_effects = 51;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                    {
                                        puType.display_effects = 52;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                    {
                                        puType.display_effects = 53;
                                        puType.stay_time = 0;
                                    }
                                }
                                else
                                {
                                    puType.display_speed = pictureUnit.display_speed;
                                }
                                // Word pages are resized to the panel size, swapped under
                                // rotation, and re-saved as bmp under folderPath; Excel pages keep
                                // the resource-folder path as it is.
                                if ((strExt.ToLower().Equals(".doc")) || (strExt.ToLower().Equals(".docx")))
                                {
                                    Bitmap bmp = FormPublicMethod.OnConvertPicture(strTmp, new Size(rotation? pt.h: pt.w, rotation ? pt.w : pt.h), 0);
                                    string svePath = GlobalHelper.OnCreateGuid() + ".bmp";
                                    // The GUID name is appended to folderPath with no separator
                                    // inserted, and backslashes become the platform separator
                                    // before saving.
                                    bmp.Save((folderPath + svePath).Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                                    bmp.Dispose();
                                    bmp = null;
                                    puType.file_path = folderPath + svePath;
                                }
                                else
                                {
                                    puType.file_path = strTmp;
                                }
                                puType.file = pictureUnit.file;
                                // Office pages take the item's order plus the 1-based page number.
                                puType.order = pictureUnit.order + page;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                puType.file_type = 0;
                                picList.Add(puType);
                            }
                        }
                        else if (strExt == ".gif")
                        {
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                continue;
                            }
                            pictureUnit.file_path = dataFile;
                            pictureUnit.file_type = 1;
                            picList.Add(pictureUnit);
                        }
                        else if (pt.window_type == 5)
                        {
                            bool isForeign = false;
                            // isForeign is false only when the interface language is one of the
                            // two Chinese variants and data_source equals one of the two listed
                            // values. When the language matches, a null data_source would throw,
                            // and the call would return null.
                            if ((GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.TraditionalChinese) && (pt.data_source.Equals("China") || pt.data_source.Equals("中国")))
                            {
                                isForeign = false;
                            }
                            else
                            {
                                isForeign = true;
                            }
                            // The weather structure is built from pt and copied into unmanaged
                            // memory so the native drawing call can read it.
                            WeathterAreaData wad = OnCreateWeaterStruct(pt, isForeign, true);

                            IntPtr allocatedMemory = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WeathterAreaData)));
                            Marshal.StructureToPtr(wad, allocatedMemory, false);
                            // nRefuse starts at -1 so the loop always draws at least once; it ends
                            // when DrawWeatherPic returns 0 or after 1000 attempts.
                            int maxTakeNum = 1000;
                            int nRefuse = -1;
                            int picIndex = 0;
                            while (nRefuse != 0 && maxTakeNum > 0)
                            {
                                string imgSvePath = folderPath + "\\" + GlobalHelper.OnCreateGuid() + ".png";
                                // Each call asks for page picIndex at the rendering size, swapped
                                // under rotation, and writes it to a fresh GUID-named PNG.
                                nRefuse = LedScreen.DrawWeatherPic(allocatedMemory, 1, pictureUnit.display_effects, rotation ? broderH : broderW, rotation ? broderW : broderH, picIndex, imgSvePath);
                                // When no file was written, the item is skipped before picIndex is
                                // advanced, so the next call asks for the same page index again;
                                // the call still counts against maxTakeNum, which ends such a run.
                                if (!File.Exists(imgSvePath))
                                {
                                    maxTakeNum--;
                                    continue;
                                }
                                PictureUnitType puType = new PictureUnitType();
                                puType.display_effects = pictureUnit.display_effects;
                                puType.display_speed = pictureUnit.display_speed;
                                // Weather pages are ordered by page index alone, without the
                                // item's order offset used by other branches.
                                puType.order = picIndex;
                                puType.file = pictureUnit.file;
                                puType.file_path = imgSvePath;
                                puType.pixel_speed = pictureUnit.pixel_speed;
                                puType.unique_identifier = GlobalHelper.OnCreateGuid();
                                puType.file_type = 0;
                                // Same protocol type 2 remapping as in the text-slice branch.
                                if (potocol_type == 2)
                                {
                                    if ((puType.display_effects >= 2 && puType.display_effects <= 6) || (puType.display_effects >= 44 && puType.display_effects <= 47))
                                    {
                                        if (pictureUnit.display_speed == 1)
                                        {
                                            puType.display_speed = 6;
                                        }
                                        else if (pictureUnit.display_speed == 2)
                                        {
                                            puType.display_speed = 8;
                                        }
                                        else if (pictureUnit.display_speed == 3)
                                        {
                                            puType.display_speed = 10;
                                        }
                                        else if (pictureUnit.display_speed == 4)
                                        {
                                            puType.display_speed = 12;
                                        }
                                    }
                                    else if (puType.display_effects == 10000)
                                    {
                                        if (pictureUnit.display_speed > 15)
                                        {
                                            puType.display_speed = 15;
                                        }
                                        puType.display_effects = 0;
                                    }
                                    else if (pictureUnit.display_effects == 10001)
                                    {
                                        puType.display_effects = 46;
                                    }
                                    else if (pictureUnit.display_effects == 10002)
                                    {
                                        puType.display_effects = 47;
                                    }
                                    else if (puType.display_effects == 0)
                                    {
                                        puType.display_speed = 16;
                                    }
                                    else
                                    {
                                        puType.display_speed = pictureUnit.display_speed;
                                    }

                                    if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                    {
                                        puType.display_effects = 50;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                    {
                                        puType.display_effects = 51;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                    {
                                        puType.display_effects = 52;
                                        puType.stay_time = 0;
                                    }
                                    else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                    {
                                        puType.display_effects = 53;
                                        puType.stay_time = 0;
                                    }
                                }
                                else
                                {
                                    puType.display_speed = pictureUnit.display_speed;
                                }
                                // stay_time is copied after the remapping block.
                                puType.stay_time = pictureUnit.stay_time;
                                picList.Add(puType);
                                picIndex++;
                                maxTakeNum--;
                            }
                        }
                        else
                        {
                            // Every other extension is treated as a still image: the item itself
                            // is remapped in place, resized to the panel, re-saved under
                            // folderPath and added to the list.
                            dataFile = OnCheckFileExist(pictureUnit.file_path);
                            if (String.IsNullOrEmpty(dataFile))
                            {
                                continue;
                            }
                            // The remapping here writes straight into the item. Because the second
                            // chain reads the already changed effect, 10001 and 10002 are handled
                            // there, with the same end result of 46 and 47. Example: effect 44 at
                            // speed 4 ends as effect 50 at speed 12.
                            if (potocol_type == 2)
                            {
                                if ((pictureUnit.display_effects >= 2 && pictureUnit.display_effects <= 6) || (pictureUnit.display_effects >= 44 && pictureUnit.display_effects <= 47))
                                {
                                    if (pictureUnit.display_speed == 1)
                                    {
                                        pictureUnit.display_speed = 6;
                                    }
                                    else if (pictureUnit.display_speed == 2)
                                    {
                                        pictureUnit.display_speed = 8;
                                    }
                                    else if (pictureUnit.display_speed == 3)
                                    {
                                        pictureUnit.display_speed = 10;
                                    }
                                    else if (pictureUnit.display_speed == 4)
                                    {
                                        pictureUnit.display_speed = 12;
                                    }
                                }
                                else if (pictureUnit.display_effects == 10000)
                                {
                                    if (pictureUnit.display_speed > 15)
                                    {
                                        pictureUnit.display_speed = 15;
                                    }
                                    pictureUnit.display_effects = 0;
                                }
                                else if (pictureUnit.display_effects == 0)
                                {
                                    pictureUnit.display_speed = 16;
                                }
                                else
                                {
                                    pictureUnit.display_speed = pictureUnit.display_speed;
                                }

                                if (pictureUnit.display_effects == 44 || pictureUnit.display_effects == 3)
                                {
                                    pictureUnit.display_effects = 50;
                                }
                                else if (pictureUnit.display_effects == 45 || pictureUnit.display_effects == 4)
                                {
                                    pictureUnit.display_effects = 51;
                                }
                                else if (pictureUnit.display_effects == 46 || pictureUnit.display_effects == 5)
                                {
                                    pictureUnit.display_effects = 52;
                                }
                                else if (pictureUnit.display_effects == 47 || pictureUnit.display_effects == 6)
                                {
                                    pictureUnit.display_effects = 53;
                                }
                                else if (pictureUnit.display_effects == 10001)
                                {
                                    pictureUnit.display_effects = 46;
                                }
                                else if (pictureUnit.display_effects == 10002)
                                {
                                    pictureUnit.display_effects = 47;
                                }
                            }
                            else
                            {
                                pictureUnit.display_speed = pictureUnit.display_speed;
                            }
                            // Only lower-case .jpg and .jpeg take the JPEG path with file_type 3;
                            // every other still image, including ".JPG", is converted to PNG with
                            // file_type 2.
                            if (!strExt.Equals(".jpg") && !strExt.Equals(".jpeg"))
                            {
                                // The picture is converted to the area size, with width and height
                                // swapped under rotation.
                                Bitmap bmp = FormPublicMethod.OnConvertPicture(dataFile, new Size(rotation ? pt.h : pt.w, rotation ? pt.w : pt.h), 0);
                                // The new name is the source name plus a GUID, e.g.
                                // logo<guid>.png, appended to folderPath with no separator
                                // inserted.
                                strName = strName + GlobalHelper.OnCreateGuid() + ".png";
                                bmp.Save((folderPath + strName).Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                                bmp.Dispose();
                                bmp = null;
                                pictureUnit.file_path = folderPath + strName;
                                pictureUnit.file_type = 2;
                                picList.Add(pictureUnit);
                            }
                            else
                            {
                                Image img = Image.FromFile(dataFile);
                                // Fully transparent white is passed as the background colour for
                                // the zoomed image.
                                Color backcolor = Color.FromArgb(0, 255, 255, 255);
                                Image mg = GobalData.ImgUtils.ZoomPicture1(img, rotation ? pt.h : pt.w, rotation ? pt.w : pt.h, backcolor);
                                strName = strName + GlobalHelper.OnCreateGuid() + ".jpeg";
                                pictureUnit.file_path = folderPath + strName;
                                // The JPEG encoder is given a single Quality parameter of 90 on
                                // the 0 to 100 scale.
                                ImageCodecInfo CodecInfo = GetEncoderInfo("image/jpeg");
 
                                System.Drawing.Imaging.Encoder myEncoder2 = System.Drawing.Imaging.Encoder.Quality;
 
                                EncoderParameters myEncoderParameters = new EncoderParameters(1);
 
                                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder2, 90L);
 
                                myEncoderParameters.Param[0] = myEncoderParameter;
 
                                mg.Save(pictureUnit.file_path.Replace('\\', System.IO.Path.DirectorySeparatorChar), CodecInfo, myEncoderParameters);

                                // Disposing both images releases the source file, which
                                // Image.FromFile keeps open until its image is disposed.
                                if (mg != null)
                                {
                                    mg.Dispose();
                                    mg = null;
                                }
                                if (img != null)
                                {
                                    img.Dispose();
                                    img = null;
                                }
                                pictureUnit.file_type = 3;
                                picList.Add(pictureUnit);
                            }
                        }
                    }

                    return picList;
                }
                catch (Exception e)
                {
                    // Any exception from any branch is logged by message only, and null is
                    // returned in place of the partial list, so callers must handle a null result.
                    logger.ErrorFormat("ConvertFileToPic >> ERROR>{0:s}", e.Message);
                    return null;
                }
            }
        }
    }
}
