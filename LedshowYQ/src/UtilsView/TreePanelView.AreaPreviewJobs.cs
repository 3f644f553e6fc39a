/*
 * Registers the areas of a program tree with a live preview screen, one static method per area
 * kind. Each method casts the generic tree node to its concrete type and calls LedScreen methods
 * keyed by the screen's DisplayKey, the program's unique_identifier and the area's
 * unique_identifier. Several methods build a settings struct through UtiltsHelper and copy it into
 * unmanaged memory; they pass the pointer to an Add call and free the block straight after. Area
 * rectangles are sent as left, top, right and bottom edges, and the percent transparency is sent
 * as a fraction. Some methods then scan the program's children for border nodes tied to the area,
 * and some act only when the screen uses Protocol_Second.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LedshowYQ.Model;
using Ledshow.Controller;

namespace LedshowYQ.UtilsView
{
    [Serializable]
    public partial class TreePanelView : UserControl
    {
        /// <summary>
        /// Chooses the area kind from window_type: 0 registers a time area from TimeAreaData, and 1
        /// registers a lunar area from LunarAreaData. Any other value registers no area, but the
        /// border pass below still runs. For example, x=10, w=64 and transparency=80 are sent as
        /// left 10, right 74 and alpha 0.8f.
        /// </summary>
        private static void JobTime(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            // The cast throws InvalidCastException if the node is not a TimeNode, so the caller
            // must route each node type to its matching Job method.
            LedshowYQ.Model.TimeNode timeSN = (LedshowYQ.Model.TimeNode)node;
            // ptrSize and ptrRet are shared by both branches, but each branch allocates and
            // releases its own block.
            int ptrSize;
            IntPtr ptrRet ;
            if (timeSN.Obj.window_type == 0)
            {
                Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateTimeStruct(timeSN);

                // Marshal.SizeOf gives the size of the struct's unmanaged layout, which can differ
                // from its managed size. The allocation has to use it so that StructureToPtr stays
                // inside the block.
                ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData));
                ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
                // Passes false for fDeleteOld because the block has just been allocated and holds
                // no earlier structure whose unmanaged fields would need freeing.
                System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);

                // Right and bottom are computed as x + w and y + h. Dividing transparency by 100.0
                // maps percentages 0 to 100 onto 0.0 to 1.0.
                Alrerel.DynamicallyPre.LedScreen.AddTimeObj(screenSN.DisplayKey, pin.Obj.unique_identifier, timeSN.Obj.unique_identifier,
                    timeSN.Obj.x, timeSN.Obj.y, timeSN.Obj.x + timeSN.Obj.w, timeSN.Obj.y + timeSN.Obj.h, (float)(timeSN.Obj.transparency / 100.0),
                    timeSN.Obj.z_order, ptrRet);
                // The block is released as soon as AddTimeObj returns, so this code depends on the
                // call reading the struct only while it runs.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);

            }
            else if (timeSN.Obj.window_type == 1)
            {
                // Mirrors the time branch, but uses the lunar struct and AddLunarObj.
                Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateLunarStruct(timeSN);

                ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData));
                ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
                System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);

                Alrerel.DynamicallyPre.LedScreen.AddLunarObj(screenSN.DisplayKey, pin.Obj.unique_identifier, timeSN.Obj.unique_identifier,
                    timeSN.Obj.x, timeSN.Obj.y, timeSN.Obj.x + timeSN.Obj.w, timeSN.Obj.y + timeSN.Obj.h, (float)(timeSN.Obj.transparency / 100.0),
                    timeSN.Obj.z_order, ptrRet);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);
            }

            // Scans every child of the program, not only this area, and keeps the BroderNode
            // entries whose association_panel equals this area's identifier. More than one border
            // node can match, and each adds all of its units.
            for (int i = 0; i < pin.Children.Count; i++)
            {
                if (pin.Children[i] is LedshowYQ.Model.BroderNode)
                {
                    LedshowYQ.Model.BroderNode brodernode = (LedshowYQ.Model.BroderNode)pin.Children[i];
                    if (brodernode.Obj.association_panel.Equals(timeSN.Obj.unique_identifier))
                    {
                        // Each border unit becomes a separate border object on the same area.
                        foreach (Alrerel.Xml.BroderUnitType item in brodernode.Obj.broder_unit)
                        {
                            string showpicDir, convertpicDir;
                            //              显示边框
                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            // Builds the cached file name from the source file's base name and the
                            // border width, with no extension. For example, "frame.png" with
                            // border_w 6 gives "<base dir>image\border\convert\frame_6".
                            showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            convertpicDir = item.file_path;
                            convertpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            // Conversion runs only when that cached file is missing, so later
                            // previews reuse it. A changed source picture with the same name and
                            // width keeps the old cached image.
                            if (!File.Exists(convertpicDir))
                            {
                                // Renders the source picture at 64 by border_w pixels. The result
                                // is saved, then disposed to release its GDI+ handle.
                                Bitmap converBitmap = FormPublicMethod.OnConvertPicture(item.file_path, new Size(64, item.border_w), 0);
                                // Swaps backslashes for the platform separator before saving. On
                                // Windows this changes nothing.
                                converBitmap.Save(convertpicDir.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                converBitmap.Dispose();
                                converBitmap = null;
                            }
                            // Registers the cached converted file rather than the original
                            // file_path. display_speed is raised by 8 before it is sent, so speed
                            // 2 becomes 10. The last argument is the area's own broder_enable
                            // flag, not a field of the border unit.
                            Alrerel.DynamicallyPre.LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, timeSN.Obj.unique_identifier,
                                convertpicDir, "", item.display_effects, item.display_speed + 8, 4, timeSN.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers a clock area from a ClockAreaData struct, then sets up to three inner
        /// positions. Unlike the time area, it has no border pass.
        /// </summary>
        private static void JobClock(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.ClockNode clockSN = (LedshowYQ.Model.ClockNode)node;

            // The screen's protocol version is passed in, so the struct's contents can depend on
            // the device protocol.
            Alrerel.DynamicallyPre.LedAreaInfo.ClockAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateClockStruct(clockSN, screenSN.Obj.potocol_version);
            int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.ClockAreaData));
            IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
            System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);

            // Sent with the same left, top, right, bottom and fractional transparency conventions
            // as the other areas.
            Alrerel.DynamicallyPre.LedScreen.AddClockObj(screenSN.DisplayKey, pin.Obj.unique_identifier, clockSN.Obj.unique_identifier,
                clockSN.Obj.x, clockSN.Obj.y, clockSN.Obj.x + clockSN.Obj.w, clockSN.Obj.y + clockSN.Obj.h, (float)(clockSN.Obj.transparency / 100.0),
                clockSN.Obj.z_order, ptrRet);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);

            // Each enable flag is an int turned into a bool. The three position calls run after
            // AddClockObj and address that clock through the same program and area identifiers.
            if (FormPublicMethod.OnConvertInt32ToBool(clockSN.Obj.fixed_enable))
            {
                // Unlike the area rectangle, these inner positions are sent as x, y, width and
                // height, not as right and bottom edges.
                Alrerel.DynamicallyPre.LedScreen.SetClockTextPos(screenSN.DisplayKey, pin.Obj.unique_identifier, clockSN.Obj.unique_identifier,
                    clockSN.Obj.fixed_text_x, clockSN.Obj.fixed_text_y, clockSN.Obj.fixed_text_w, clockSN.Obj.fixed_text_h);
            }
            if (FormPublicMethod.OnConvertInt32ToBool(clockSN.Obj.week_enable))
            {
                // The week block is placed only when week_enable converts to true.
                Alrerel.DynamicallyPre.LedScreen.SetClockWeekPos(screenSN.DisplayKey, pin.Obj.unique_identifier, clockSN.Obj.unique_identifier,
                    clockSN.Obj.week_x, clockSN.Obj.week_y, clockSN.Obj.week_w, clockSN.Obj.week_h);
            }
            if (FormPublicMethod.OnConvertInt32ToBool(clockSN.Obj.ymd_enable))
            {
                // The year-month-day block is placed only when ymd_enable converts to true.
                Alrerel.DynamicallyPre.LedScreen.SetClockDayPos(screenSN.DisplayKey, pin.Obj.unique_identifier, clockSN.Obj.unique_identifier,
                    clockSN.Obj.ymd_x, clockSN.Obj.ymd_y, clockSN.Obj.ymd_w, clockSN.Obj.ymd_h);
            }
        }

        /// <summary>
        /// Registers a count-down area from a CounterAreaData struct, using the same allocate,
        /// marshal, add and free sequence as the time area. It then attaches any border units
        /// linked to it.
        /// </summary>
        private static void JobDown(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.CountDownNode countDownNode = (LedshowYQ.Model.CountDownNode)node;
            Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateCountDownStruct(countDownNode);
            int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData));
            IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
            System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);

            // Right and bottom are computed from w and h, and transparency 100 becomes 1.0f.
            Alrerel.DynamicallyPre.LedScreen.AddCounterObj(screenSN.DisplayKey, pin.Obj.unique_identifier, countDownNode.Obj.unique_identifier,
                countDownNode.Obj.x, countDownNode.Obj.y, countDownNode.Obj.x + countDownNode.Obj.w, countDownNode.Obj.y + countDownNode.Obj.h, (float)(countDownNode.Obj.transparency / 100.0),
                countDownNode.Obj.z_order, ptrRet);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);

            // Same border pass as the time area, matched on the count-down node's identifier.
            for (int i = 0; i < pin.Children.Count; i++)
            {
                if (pin.Children[i] is LedshowYQ.Model.BroderNode)
                {
                    LedshowYQ.Model.BroderNode brodernode = (LedshowYQ.Model.BroderNode)pin.Children[i];
                    if (brodernode.Obj.association_panel.Equals(countDownNode.Obj.unique_identifier))
                    {
                        foreach (Alrerel.Xml.BroderUnitType item in brodernode.Obj.broder_unit)
                        {
                            string showpicDir, convertpicDir;

                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            convertpicDir = item.file_path;
                            convertpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            // A cached border is converted and saved only once for each base name
                            // and width pair.
                            if (!File.Exists(convertpicDir))
                            {
                                Bitmap converBitmap = FormPublicMethod.OnConvertPicture(item.file_path, new Size(64, item.border_w), 0);
                                converBitmap.Save(convertpicDir.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                converBitmap.Dispose();
                                converBitmap = null;
                            }
                            // The border speed is sent as display_speed + 8, and the area's
                            // broder_enable is sent last.
                            Alrerel.DynamicallyPre.LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, countDownNode.Obj.unique_identifier,
                                convertpicDir, "", item.display_effects, item.display_speed + 8, 4, countDownNode.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers a sensor area from a SensorAreaData struct built with the screen's protocol
        /// version, then attaches linked border units.
        /// </summary>
        private static void JobSensor(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.SensorNode sensornode = (LedshowYQ.Model.SensorNode)node;

            Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sensornode, screenSN.Obj.potocol_version);
            int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData));
            IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
            System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);

            // The pointer is valid only until the FreeHGlobal call right after this one.
            Alrerel.DynamicallyPre.LedScreen.AddSensorObj(screenSN.DisplayKey, pin.Obj.unique_identifier, sensornode.Obj.unique_identifier,
                sensornode.Obj.x, sensornode.Obj.y, sensornode.Obj.x + sensornode.Obj.w, sensornode.Obj.y + sensornode.Obj.h, (float)(sensornode.Obj.transparency / 100.0),
                sensornode.Obj.z_order, ptrRet);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);

            // Same border pass as the time area, matched on the sensor node's identifier.
            for (int i = 0; i < pin.Children.Count; i++)
            {
                if (pin.Children[i] is LedshowYQ.Model.BroderNode)
                {
                    LedshowYQ.Model.BroderNode brodernode = (LedshowYQ.Model.BroderNode)pin.Children[i];
                    if (brodernode.Obj.association_panel.Equals(sensornode.Obj.unique_identifier))
                    {
                        foreach (Alrerel.Xml.BroderUnitType item in brodernode.Obj.broder_unit)
                        {
                            string showpicDir, convertpicDir;

                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            convertpicDir = item.file_path;
                            convertpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            // Conversion is skipped when the cached file already exists on disk.
                            if (!File.Exists(convertpicDir))
                            {
                                Bitmap converBitmap = FormPublicMethod.OnConvertPicture(item.file_path, new Size(64, item.border_w), 0);
                                converBitmap.Save(convertpicDir.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                converBitmap.Dispose();
                                converBitmap = null;
                            }

                            Alrerel.DynamicallyPre.LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, sensornode.Obj.unique_identifier,
                                convertpicDir, "", item.display_effects, item.display_speed + 8, 4, sensornode.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers the database area. Each database unit is then turned into DatabaseAreaData and
        /// added to it as an item with its rows.
        /// </summary>
        private static void JobDB(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.DatabaseNode dbnode = (LedshowYQ.Model.DatabaseNode)node;

            // Creates the area container with its name and no struct. The container must exist
            // before any AddDBItem call refers to its identifier.
            Alrerel.DynamicallyPre.LedScreen.AddDBObj(screenSN.DisplayKey, pin.Obj.unique_identifier, dbnode.Obj.unique_identifier, dbnode.Obj.name,
                dbnode.Obj.x, dbnode.Obj.y, dbnode.Obj.x + dbnode.Obj.w, dbnode.Obj.y + dbnode.Obj.h, (float)(dbnode.Obj.transparency / 100.0), dbnode.Obj.z_order);

            // Units are added in list order. An empty db_unit list leaves an area with no items.
            foreach (Alrerel.Xml.DatabaseUnitType item in dbnode.Obj.db_unit)
            {
                // The effect index passed to AddDBItem comes from display_effects_name, with 0 as
                // the second argument. It is not read from a numeric effect field.
                int display_effects = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item.display_effects_name, 0);

                // Each unit gets its own struct and its own unmanaged block, released at the end
                // of the iteration.
                Alrerel.DynamicallyPre.LedAreaInfo.DatabaseAreaData data = LedshowYQ.Utils.UtiltsHelper.OnCreateDBStruct(dbnode, item);
                int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.DatabaseAreaData));
                IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);

                // Replaces every space with a tab and writes the result back to the model item.
                // For example, "a b c" becomes "a\tb\tc". Because this runs after
                // OnCreateDBStruct, the struct was built before the replacement.
                item.display_data = item.display_data.Replace(' ', '\t');

                System.Runtime.InteropServices.Marshal.StructureToPtr(data, ptrRet, false);
                // row_count and column_count are sent with the tab-separated display_data and the
                // per-unit speed and stay time.
                Alrerel.DynamicallyPre.LedScreen.AddDBItem(screenSN.DisplayKey, pin.Obj.unique_identifier, dbnode.Obj.unique_identifier, item.bg_file_image,
                    display_effects, item.display_speed, item.stay_time, item.row_count, item.column_count, item.display_data, ptrRet);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);
            }
        }

        /// <summary>
        /// Registers a particle animation area, but only when the screen uses Protocol_Second. For
        /// any other protocol the method does nothing.
        /// </summary>
        private static void JobAnimation(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.AnimationNode animation = (LedshowYQ.Model.AnimationNode)node;
            if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                // Maps the stored direction through GobalData.OnGetAnimationDirection before it is
                // sent.
                int direction = GobalData.OnGetAnimationDirection(animation.Obj.direction);
                // The picture path pads display_pic to two digits and picks ".gif" for values of
                // 46 and above, ".png" otherwise. For example, 7 gives "07.png" and 46 gives
                // "46.gif". PadLeft never shortens, so 120 gives "120.gif". The path uses forward
                // slashes after ProjectPath.
                Alrerel.DynamicallyPre.LedScreen.AddParticleObj(screenSN.DisplayKey, pin.Obj.unique_identifier, animation.Obj.unique_identifier, "",
                    animation.Obj.x, animation.Obj.y, animation.Obj.x + animation.Obj.w, animation.Obj.y + animation.Obj.h, (float)(animation.Obj.transparency / 100.0),
                    animation.Obj.z_order,
                    GobalData.ProjectPath + @"/image/animation/" + animation.Obj.display_pic.ToString().PadLeft(2, '0') + (animation.Obj.display_pic >= 46 ? ".gif" : ".png"),
                   animation.Obj.display_effects, animation.Obj.display_speed, animation.Obj.display_density, animation.Obj.display_size, direction);
            }
        }

        /// <summary>
        /// Registers a colourful text area on Protocol_Second screens. It creates a picture
        /// container, adds its mixed items by type, and then attaches linked borders with a
        /// fallback border image.
        /// </summary>
        private static void JobColorText(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.ColorTextNode colortext = (LedshowYQ.Model.ColorTextNode)node;
            if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                // The container is created first, because the text items, image items and particle
                // layer below all refer to the area identifier.
                Alrerel.DynamicallyPre.LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, colortext.Obj.unique_identifier,
                                colortext.Obj.x, colortext.Obj.y, colortext.Obj.x + colortext.Obj.w, colortext.Obj.y + colortext.Obj.h, (float)(colortext.Obj.transparency / 100.0),
                                colortext.Obj.z_order, colortext.Obj.name);

                // Items holds mixed types. Text units, style image units and background particle
                // settings are handled, and entries of any other type are skipped silently.
                for (int i = 0; i < colortext.Obj.Items.Count; i++)
                {
                    if (colortext.Obj.Items[i] is Alrerel.Xml.PictureColorfulUnitType)
                    {
                        Alrerel.Xml.PictureColorfulUnitType item = (Alrerel.Xml.PictureColorfulUnitType)colortext.Obj.Items[i];

                        // Units whose order is -10 are skipped entirely.
                        if (item.order == -10) continue;

                        int speed = item.display_speed;

                        // Because && binds tighter than ||, this condition tests two ranges:
                        // effects 2 to 6 and effects 44 to 47. Within them, speeds 1 to 4 become
                        // 14 to 17. For example, effect 3 with speed 2 gives 15, while speed 5 or
                        // effect 10 keeps the original speed.
                        if (item.display_effects >= 2 && item.display_effects <= 6 || item.display_effects >= 44 && item.display_effects <= 47)
                        {
                            if (item.display_speed == 1) speed = 14;
                            else if (item.display_speed == 2) speed = 15;
                            else if (item.display_speed == 3) speed = 16;
                            else if (item.display_speed == 4) speed = 17;
                        }

                        // Resolves the unit's file through OnCheckFileExist and skips the unit
                        // when no resolved path exists on disk.
                        string filename = LedshowYQ.Utils.UtiltsHelper.OnCheckFileExist(item.file);
                        if (string.IsNullOrEmpty(filename) || !File.Exists(filename)) continue;
                        // An amplitude of 1 stays 1. Other values are multiplied by 2.5 and
                        // truncated, then divided by 1000f when sent. For example, 4 becomes 10
                        // and then 0.01, 3 becomes 7 and then 0.007, and 1 becomes 0.001.
                        int waveAmplitude = item.wave_amplitude == 1 ? 1 : (int)(item.wave_amplitude * 2.5);
                        // Layout and background transparency are taken from the area, not the
                        // unit, so all text units in one area share them.
                        Alrerel.DynamicallyPre.LedScreen.AddTxtItem(screenSN.DisplayKey, pin.Obj.unique_identifier, colortext.Obj.unique_identifier,
                            filename, item.display_effects, speed, item.stay_time, colortext.Obj.layout, colortext.Obj.bg_transparency,
                            item.wave_effects, item.wave_count, item.wave_speed, (waveAmplitude / 1000f));
                    }
                    else if (colortext.Obj.Items[i] is Alrerel.Xml.PictureColorfulStyleUnitType)
                    {
                        Alrerel.Xml.PictureColorfulStyleUnitType item = (Alrerel.Xml.PictureColorfulStyleUnitType)colortext.Obj.Items[i];

                        // Style image units use the same existence check but send display_speed
                        // unchanged, without the 14 to 17 remap.
                        string filename = LedshowYQ.Utils.UtiltsHelper.OnCheckFileExist(item.file);
                        if (string.IsNullOrEmpty(filename) || !File.Exists(filename)) continue;
                        int Imageid = Alrerel.DynamicallyPre.LedScreen.AddTextColorImg(screenSN.DisplayKey, pin.Obj.unique_identifier, colortext.Obj.unique_identifier,
                                                        filename, item.display_effects, item.display_speed, item.stay_time);
                    }
                    else if (colortext.Obj.Items[i] is Alrerel.Xml.PictureColorfulBGType)
                    {
                        Alrerel.Xml.PictureColorfulBGType item = (Alrerel.Xml.PictureColorfulBGType)colortext.Obj.Items[i];
                        // colorful_enable is turned into a string and then a bool. The particle
                        // background is added only when it converts to true.
                        if (FormPublicMethod.OnConvertStringToBool(colortext.Obj.colorful_enable.ToString()))
                        {
                            int direction = GobalData.OnGetAnimationDirection(item.direction);
                            // The particle layer gets its own identifier, the area identifier plus
                            // "-colorful". The area identifier is passed next to it, along with
                            // the same rectangle, transparency and z_order as the text area.
                            Alrerel.DynamicallyPre.LedScreen.AddParticleObj(screenSN.DisplayKey, pin.Obj.unique_identifier, colortext.Obj.unique_identifier + "-colorful", colortext.Obj.unique_identifier,
                             colortext.Obj.x, colortext.Obj.y, colortext.Obj.x + colortext.Obj.w, colortext.Obj.y + colortext.Obj.h, (float)(colortext.Obj.transparency / 100.0), colortext.Obj.z_order,
                             GobalData.ProjectPath + @"/image/animation/" + item.display_pic.ToString().PadLeft(2, '0') + (item.display_pic >= 46 ? ".gif" : ".png"),
                            item.display_effects, item.display_speed, item.display_density, item.display_size, direction);
                        }
                    }
                }

                // Border pass for colourful text. Unlike the other methods, it falls back to a
                // built-in converted border and tolerates a failed conversion.
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is LedshowYQ.Model.BroderNode)
                    {
                        LedshowYQ.Model.BroderNode brodernode = (LedshowYQ.Model.BroderNode)pin.Children[i];
                        if (brodernode.Obj.association_panel.Equals(colortext.Obj.unique_identifier))
                        {
                            foreach (Alrerel.Xml.BroderUnitType item in brodernode.Obj.broder_unit)
                            {
                                string showpicDir, convertpicDir;
                                string backName = Path.GetFileNameWithoutExtension(item.file_path);
                                showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                                // If no cached file exists for this name and width, the source
                                // switches to the cached "M8_0" file and border_w is set to 8 on
                                // the model item. For example, "frame" at width 6 with no frame_6
                                // reads from M8_0 and targets frame_8.
                                if (!File.Exists(showpicDir))
                                {
                                    showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + "M8_0";
                                    item.border_w = 8;
                                }
                                convertpicDir = item.file_path;
                                // When the first cached file exists, this path equals showpicDir,
                                // so the existence check passes and nothing is converted.
                                convertpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                                if (!File.Exists(convertpicDir))
                                {
                                    // Converts from showpicDir, which is itself a cached file,
                                    // rather than from item.file_path. A null bitmap skips the
                                    // save, and the border is still registered below with
                                    // convertpicDir.
                                    Bitmap converBitmap = FormPublicMethod.OnConvertPicture(showpicDir, new Size(64, item.border_w), 0);
                                    if (converBitmap != null)
                                    {
                                        converBitmap.Save(convertpicDir.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                        converBitmap.Dispose();
                                        converBitmap = null;
                                    }
                                }

                                // The border uses speed display_speed + 8 and the colourful text
                                // area's broder_enable flag.
                                Alrerel.DynamicallyPre.LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, colortext.Obj.unique_identifier,
                                    convertpicDir, "", item.display_effects, item.display_speed + 8, 4, colortext.Obj.broder_enable);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On Protocol_Second screens, registers a picture container and adds each dynamic unit as
        /// either a text item or a picture item, decided by the unit's file extension.
        /// </summary>
        private static void JobDynamic(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.DynamicNode dynamicnode = (LedshowYQ.Model.DynamicNode)node;

            if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                Alrerel.DynamicallyPre.LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, dynamicnode.Obj.unique_identifier,
                                            dynamicnode.Obj.x, dynamicnode.Obj.y, dynamicnode.Obj.x + dynamicnode.Obj.w, dynamicnode.Obj.y + dynamicnode.Obj.h, (float)(dynamicnode.Obj.transparency / 100.0),
                                            dynamicnode.Obj.z_order, dynamicnode.Obj.name);

                foreach (Alrerel.Xml.DynamicUnitType item in dynamicnode.Obj.Items)
                {
                    int speed = item.display_speed;
                    // Same speed remap as the colourful text units. For example, effect 45 with
                    // speed 4 sends 17.
                    if (item.display_effects >= 2 && item.display_effects <= 6 || item.display_effects >= 44 && item.display_effects <= 47)
                    {
                        if (item.display_speed == 1) speed = 14;
                        else if (item.display_speed == 2) speed = 15;
                        else if (item.display_speed == 3) speed = 16;
                        else if (item.display_speed == 4) speed = 17;
                    }

                    // The extension check is case-sensitive, so a ".TXT" file goes to the picture
                    // branch.
                    string fileextend = Path.GetExtension(item.file_path);
                    // The resolved path is passed to both branches with no existence check, unlike
                    // the colourful text units.
                    string fileinfo = LedshowYQ.Utils.UtiltsHelper.OnCheckFileExist(item.file_path);
                    if (fileextend.Equals(".txt"))
                    {
                        // Text units send a PlainTxtData struct through unmanaged memory, freed
                        // right after AddDynamicTextItem. The unit's own bg_transparency is passed
                        // with it.
                        Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData txtdata = LedshowYQ.Utils.UtiltsHelper.OnCreateDynamicTextStruct(item);
                        int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData));
                        IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
                        System.Runtime.InteropServices.Marshal.StructureToPtr(txtdata, ptrRet, false);
                        Alrerel.DynamicallyPre.LedScreen.AddDynamicTextItem(screenSN.DisplayKey, pin.Obj.unique_identifier, dynamicnode.Obj.unique_identifier, fileinfo, ptrRet,
                            item.display_effects, speed, item.stay_time, item.bg_transparency);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);
                    }
                    else
                    {
                        // Any other extension is added as a picture item with the remapped speed
                        // and the unit's stay time.
                        Alrerel.DynamicallyPre.LedScreen.AddPicItem(screenSN.DisplayKey, pin.Obj.unique_identifier, dynamicnode.Obj.unique_identifier, fileinfo, item.display_effects, speed, item.stay_time);
                    }
                }
            }
        }

        private static void JobTTS(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.TTSNode ttsnode = (LedshowYQ.Model.TTSNode)node;

            if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                foreach (Alrerel.Xml.TTSUnitType item in ttsnode.Obj.Items)
                {

                }
            }
        }

        /// <summary>
        /// Registers a video area for any protocol version, passing the area name, rotation_mode
        /// and volume_mode. It then adds one video item per unit and attaches linked borders.
        /// </summary>
        private static void JobNvr(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.NvrNode nvrnode = (LedshowYQ.Model.NvrNode)node;
            Alrerel.DynamicallyPre.LedScreen.AddVideoObj(screenSN.DisplayKey, pin.Obj.unique_identifier, nvrnode.Obj.unique_identifier, nvrnode.Obj.x,
                nvrnode.Obj.y, nvrnode.Obj.x + nvrnode.Obj.w, nvrnode.Obj.y + nvrnode.Obj.h, (float)(nvrnode.Obj.transparency / 100.0),
                nvrnode.Obj.z_order, nvrnode.Obj.name, nvrnode.Obj.rotation_mode, nvrnode.Obj.volume_mode);
            // Each unit's string is built by OnGetUri from its username, password, address and the
            // value 80. It is sent with the unit's own identifier and 0.
            foreach (Alrerel.Xml.NvrUnitType item in nvrnode.Obj.nvr_unit)
            {
                string xmlstring = LedshowYQ.Utils.UtiltsHelper.OnGetUri(item.username, item.pwd, item.addr, 80);
                Alrerel.DynamicallyPre.LedScreen.AddVideoItem(screenSN.DisplayKey, pin.Obj.unique_identifier, nvrnode.Obj.unique_identifier, xmlstring, item.unique_identifier, 0);
            }

            // Same border pass as the time area, matched on the video node's identifier.
            for (int i = 0; i < pin.Children.Count; i++)
            {
                if (pin.Children[i] is LedshowYQ.Model.BroderNode)
                {
                    LedshowYQ.Model.BroderNode brodernode = (LedshowYQ.Model.BroderNode)pin.Children[i];
                    if (brodernode.Obj.association_panel.Equals(nvrnode.Obj.unique_identifier))
                    {
                        foreach (Alrerel.Xml.BroderUnitType item in brodernode.Obj.broder_unit)
                        {
                            string showpicDir, convertpicDir;
                            //              显示边框
                            string backName = Path.GetFileNameWithoutExtension(item.file_path);
                            showpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            convertpicDir = item.file_path;
                            convertpicDir = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + backName + "_" + item.border_w;
                            // Conversion runs only when the cached border file is missing.
                            if (!File.Exists(convertpicDir))
                            {
                                Bitmap converBitmap = FormPublicMethod.OnConvertPicture(item.file_path, new Size(64, item.border_w), 0);
                                converBitmap.Save(convertpicDir.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                converBitmap.Dispose();
                                converBitmap = null;
                            }
                            Alrerel.DynamicallyPre.LedScreen.AddBolderObj(screenSN.DisplayKey, pin.Obj.unique_identifier, nvrnode.Obj.unique_identifier, convertpicDir, "", item.display_effects,
                                item.display_speed + 8, 4, nvrnode.Obj.broder_enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On Protocol_Second screens, shows the JSON area's fixed text. It builds a temporary
        /// DynamicUnitType from the area's font settings so that the dynamic text struct builder
        /// can be reused.
        /// </summary>
        private static void JobJson(AbstractTreeNode node, ProgramInfoNode pin, ScreenNode screenSN)
        {
            LedshowYQ.Model.JsonNode jsonNode = (LedshowYQ.Model.JsonNode)node;

            if (screenSN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
            {
                // The picture container must exist before the JSON text item is added under the
                // same area identifier.
                Alrerel.DynamicallyPre.LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, jsonNode.Obj.unique_identifier,
                                            jsonNode.Obj.x, jsonNode.Obj.y, jsonNode.Obj.x + jsonNode.Obj.w, jsonNode.Obj.y + jsonNode.Obj.h,
                                            (float)(jsonNode.Obj.transparency / 100.0), jsonNode.Obj.z_order, jsonNode.Obj.name);

                Alrerel.Xml.DynamicUnitType item = new Alrerel.Xml.DynamicUnitType();
                // font_align is converted to a string because the unit's alignment_h field holds
                // text.
                item.alignment_h = jsonNode.Obj.font_align.ToString();
                item.font_size = jsonNode.Obj.font_size;
                item.font_bold = jsonNode.Obj.font_bold;
                item.font_italic = jsonNode.Obj.font_italic;
                item.font_underline = jsonNode.Obj.font_underline;
                // The unit's remaining fields are fixed values, not area settings. Only the font
                // fields, colours, fixed_text and identifier come from the JSON node.
                item.bg_transparency = 1;
                item.font_color = jsonNode.Obj.font_color;
                item.bg_color = jsonNode.Obj.bg_color;
                item.font = jsonNode.Obj.font;
                item.gif_flag = "0";
                item.rotation_mode = 0;
                item.scale_mode = 1;
                item.unit_type = "0";
                item.volume = 50;
                item.display_speed = 16;
                item.stay_time = 5;
                item.display_effects = 2;
                // The same fixed_text is also sent directly as the content argument of
                // AddDynamicJsonTextItem below.
                item.content = jsonNode.Obj.fixed_text;
                item.unique_identifier = jsonNode.Obj.unique_identifier;
                // The file fields are left empty because the text comes from content, not from a
                // file on disk.
                item.file = "";
                item.file_path = "";
                item.file_type = 0;

                Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData txtdata = LedshowYQ.Utils.UtiltsHelper.OnCreateDynamicTextStruct(item);
                int ptrSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.PlainTxtData));
                IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(ptrSize);
                System.Runtime.InteropServices.Marshal.StructureToPtr(txtdata, ptrRet, false);
                // Sends 0, 1 and 5 as literal arguments rather than the unit's display_effects 2
                // and display_speed 16. Only bg_transparency is read back from the unit.
                int ret = Alrerel.DynamicallyPre.LedScreen.AddDynamicJsonTextItem(screenSN.DisplayKey, pin.Obj.unique_identifier, jsonNode.Obj.unique_identifier, item.content, ptrRet, 0, 1,
                                                                                  5, item.bg_transparency);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);
            }
        }
    }
}
