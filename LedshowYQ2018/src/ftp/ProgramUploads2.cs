/*
 * Builds the sending playlist for one screen through NetCommSecondGeneration, once ScreenNode is
 * set. Execute walks the screen's ProgramInfoNode children and skips unchecked or empty ones. It
 * clones each remaining program with normalized times and a new guid and hands the clone to
 * Analysis. Analysis creates a program handle, creates one screen-sized area playlist the first
 * time it is needed, and adds each DynamicNode as a numbered area with its units; Execute then
 * puts the program into that playlist. Failures count into GobalData.ErrorCount and clear the
 * playlist handle.
 */
using System;
using System.IO;
using System.Timers;
using System.Xml.Serialization;
using LedshowYQ2018.Model;
using LedshowYQ2018.Utils;
using LeshowSecondCommand;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using UIA.Utils;
using Timer = System.Timers.Timer;
using System.Windows.Forms;

namespace LedshowYQ2018.ftp
{
    /// <summary>
    /// 节目上传
    /// </summary>
    public class ProgramUploads2 : ITask
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ProgramUploads2));
        /// <summary>
        /// Handle of the program being built; each Analysis call replaces it, and Execute reads it
        /// right after.
        /// </summary>
        private IntPtr dynamicProgramList;
        /// <summary>
        /// Area number passed to add_dynamic. Nothing resets it, so numbers keep rising across
        /// programs and across Execute calls on one instance; e.g. two areas in the first program
        /// get 0 and 1, and the next program's first area gets 2.
        /// </summary>
        private int dynamicId = 0;

        private ScreenNode screenNode;

        public ScreenNode ScreenNode
        {
            get { return screenNode; }
            set { screenNode = value; }
        }

        /// <summary>
        /// One playlist for the whole screen. IntPtr.Zero means none has been made yet, or it was
        /// cleared after a failure.
        /// </summary>
        private IntPtr dynamicAreaPlayList;

        public IntPtr DynamicAreaPlayList
        {
            get { return dynamicAreaPlayList; }
            private set { dynamicAreaPlayList = value; }
        }

        private bool dynamicIsFile;

        public bool DynamicIsFile
        {
            get { return dynamicIsFile; }
            private set { dynamicIsFile = value; }
        }

        /// <summary>
        /// ScreenNode must be assigned before Execute; if it is null, Execute's loop throws and the
        /// catch returns false.
        /// </summary>
        public ProgramUploads2()
        {
        }


        /// <summary>
        /// 解析一个节目
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="programIndx"></param>
        /// <returns></returns>
        private bool Analysis(ProgramInfoNode pin, string programIndx)
        {
            // This call sits outside the try, so a failure here skips this method's cancel and
            // reaches the catch in Execute.
            dynamicProgramList = NetCommSecondGeneration.create_program(programIndx, pin.Obj.bg_color); //创建节目
            try
            {
                #region 解析动态区

                foreach (var dn in pin.Children)
                {
                    if (dn is DynamicNode)
                    {
                        DynamicNode dynnode = (DynamicNode) dn;
                        DynamicType dynamic = dynnode.Obj;

                        //如果没有guid就生成一个guid
                        if (string.IsNullOrEmpty(dynamic.unique_identifier))
                            dynamic.unique_identifier = GlobalHelper.OnCreateGuid();

                        // Created once and then reused by later programs, so its size and device
                        // type come from ScreenNode at first use.
                        if (dynamicAreaPlayList == IntPtr.Zero)
                        {
                            dynamicAreaPlayList = NetCommSecondGeneration.create_playlist(ScreenNode.Obj.w,
                                ScreenNode.Obj.h, ScreenNode.Obj.device_type);
                        }

                        // This handle is the unit list for this one area; it is filled below and
                        // then attached by add_dynamic.
                        IntPtr playlist = NetCommSecondGeneration.create_dynamic();
                        DynamicIsFile = true;  //固定格式

                        foreach (DynamicUnitType item in dynamic.Items)
                        {
                            //如果没有guid就生成新的guid
                            item.link = 1;
                            if (string.IsNullOrEmpty(item.unique_identifier))
                                item.unique_identifier = GlobalHelper.OnCreateGuid();

                            // Both values start from the unit and can change below. Effects 3 to 6
                            // are sent as 50 to 53. Effects 44 to 47 map to the same 50 to 53 and
                            // also force a stay time of 0, e.g. 45 sends 51 with stay 0. Any other
                            // code is sent unchanged.
                            int displayeffect = item.display_effects;
                            int staytime = item.stay_time;

                            if (item.file_type == 1)
                            {
                                staytime = 0; //如果是视频停留时间为0
                            }

                            // Font style from the two flags: both give "bold&italic", bold alone
                            // gives "bold", italic alone "italic", neither "normal".
                            string fonttype = "normal";
                            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_bold)))
                            {
                                fonttype = "bold";
                                if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_italic)))
                                {
                                    fonttype += "&italic";
                                }
                            }
                            else if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(item.font_italic)))
                            {
                                fonttype = "italic";
                            }

                            string dynfile = "";
                            string Extension = Path.GetExtension(item.file_path);
                            string filepath = item.file_path;
                            // When the stored path is gone, the file is searched by name alone,
                            // and whatever OnCheckFileExist returns is what gets sent.
                            if (!System.IO.File.Exists(filepath))
                            {
                                filepath = UtiltsHelper.OnCheckFileExist(Path.GetFileName(item.file_path));
                            }

                            // unit_type must parse as an integer, or the catch ends the upload.
                            // The type that is sent comes from the extension: ".txt" gives 1 and
                            // anything else 0, case-sensitively, so ".TXT" gives 0.
                            int unittype = int.Parse(item.unit_type);
                            dynfile = filepath;
                            if (Extension.Equals(".txt"))
                            {
                                unittype = 1;
                            }
                            else
                            {
                                unittype = 0;
                            }

                            //水平消隐
                            if (item.display_effects == 3) //水平消隐
                            {
                                displayeffect = 50;
                            }
                            else if (item.display_effects == 4) //水平闭合展开
                            {
                                displayeffect = 51;
                            }
                            else if (item.display_effects == 5) //垂直闭合展开
                            {
                                displayeffect = 52;
                            }
                            else if (item.display_effects == 6) //垂直消隐
                            {
                                displayeffect = 53;
                            }
                            //以下为打包的特效
                            else if (item.display_effects == 44) //水平消隐
                            {
                                displayeffect = 50;
                                staytime = 0;
                            }
                            else if (item.display_effects == 45) //水平闭合展开
                            {
                                displayeffect = 51;
                                staytime = 0;
                            }
                            else if (item.display_effects == 46) //垂直闭合展开
                            {
                                displayeffect = 52;
                                staytime = 0;
                            }
                            else if (item.display_effects == 47) //垂直消隐
                            {
                                displayeffect = 53;
                                staytime = 0;
                            }

                            // gif_flag must parse as an integer. The final argument is always an
                            // empty string.
                            NetCommSecondGeneration.add_dynamic_unit(playlist,
                                unittype, displayeffect,
                                item.display_speed, staytime,
                                dynfile,
                                int.Parse(item.gif_flag),
                                item.bg_color,
                                item.font_size,
                                item.font, item.font_color,
                                fonttype,
                                item.alignment_h, item.alignment_v,
                                item.volume, item.scale_mode,
                                item.rotation_mode,
                                ""
                            );
                        }

                        // Attaches this area's unit list to the program with its number, position,
                        // size and run mode; run_mode must parse as an integer.
                        NetCommSecondGeneration.add_dynamic(dynamicProgramList, playlist,
                            dynamicId, 
                            dynamic.x, dynamic.y,
                            dynamic.w, dynamic.h,
                            dynamic.relative_program,
                            int.Parse(dynamic.run_mode),
                            dynamic.update_frequency,
                            dynamic.transparency
                            );
                        dynamicId++;
                    }
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // The send is cancelled while the handle is still set, and only then cleared.
                // Clearing it first would make QuitImmediately skip the cancel, because it checks
                // for a non-zero handle.
                GobalData.ErrorCount++;
                logger.ErrorFormat("Analysis >> ERROR>{0:s}", ex.Message);


                QuitImmediately(true);
                dynamicAreaPlayList = IntPtr.Zero;
                return false;
            }
            finally
            {
            }
        }

        /// <summary> 执行 </summary>
        /// <returns></returns>
        public bool Execute()
        {
            try
            {
                // packedIndex counts only the programs handed to Analysis and becomes their order.
                // programIndex counts every ProgramInfoNode and names it. For example, with an
                // unchecked first program and a checked second, the second is sent as "program_1"
                // with order 0.
                int packedIndex = 0;
                int programIndex = 0;
                foreach (var item in ScreenNode.Children)
                {
                    string programName = "program_" + programIndex;
                    if (item is ProgramInfoNode)
                    {
                        //节目
                        ProgramInfoNode pin = (ProgramInfoNode) item;
                        // The guid is set on the original before the skip checks, so unchecked and
                        // empty programs get one too.
                        if (string.IsNullOrEmpty(pin.Obj.unique_identifier))
                            pin.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        programIndex++;
                        if (pin.Obj.is_checked == 0)
                        {
                            continue;
                        }

                        if (pin.Obj.Items.Count <= 0)
                        {
                            continue;
                        }

                        // Size and device type are written on the original before cloning so the
                        // clone carries them. The clone's DeviceType is then replaced with the hex
                        // form; e.g. device_type 255 leaves "255" on the original and "FF" on the
                        // copy.
                        pin.Obj.w = ScreenNode.Obj.w;
                        pin.Obj.h = ScreenNode.Obj.h;
                        pin.Obj.DeviceType = ScreenNode.Obj.device_type.ToString();
                        ProgramInfoNode programCopy = new ProgramInfoNode();
                        programCopy = (ProgramInfoNode) pin.Clone();
                        programCopy.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        // Non-empty times are parsed under the current culture and rewritten as
                        // HH:mm:ss, e.g. "8:05" becomes "08:05:00". The aging values below become
                        // yyyy-MM-dd. Empty or null values stay as they are, and text that can't
                        // be parsed throws into the catch.
                        programCopy.Obj.period_ontime = string.IsNullOrEmpty(programCopy.Obj.period_ontime) ? programCopy.Obj.period_ontime : DateTime.Parse(programCopy.Obj.period_ontime).ToString("HH:mm:ss");
                        programCopy.Obj.period_offtime = string.IsNullOrEmpty(programCopy.Obj.period_offtime) ? programCopy.Obj.period_offtime :DateTime.Parse(programCopy.Obj.period_offtime).ToString("HH:mm:ss");
                        programCopy.Obj.aging_start_time = string.IsNullOrEmpty(programCopy.Obj.aging_start_time) ? programCopy.Obj.aging_start_time : DateTime.Parse(programCopy.Obj.aging_start_time).ToString("yyyy-MM-dd");
                        programCopy.Obj.aging_stop_time = string.IsNullOrEmpty(programCopy.Obj.aging_stop_time) ? programCopy.Obj.aging_stop_time : DateTime.Parse(programCopy.Obj.aging_stop_time).ToString("yyyy-MM-dd");
                        programCopy.Obj.bgmusic_enable = programCopy.Obj.bgmusic_enable;
                        programCopy.Obj.order = packedIndex;
                        programCopy.Obj.DeviceType = ScreenNode.Obj.device_type.ToString("X");
                        // A failed program stops the whole run, and later programs are not
                        // processed.
                        if (!Analysis(programCopy, programName))
                        {
                            return false;
                        }

                        // play_mode 0 sends play_second as the count; any other mode sends
                        // play_time.
                        int playCount = programCopy.Obj.play_mode == 0 ? programCopy.Obj.play_second : programCopy.Obj.play_time;
                        if (dynamicAreaPlayList != IntPtr.Zero && dynamicProgramList != IntPtr.Zero)
                        {
                            NetCommSecondGeneration.add_program_in_playlist(dynamicAreaPlayList, dynamicProgramList,
                                programCopy.Obj.play_mode, playCount, programCopy.Obj.aging_start_time,
                                programCopy.Obj.aging_stop_time, programCopy.Obj.period_ontime,
                                programCopy.Obj.period_offtime, programCopy.Obj.play_week);
                        }


                        // This counter goes up even when the add above was skipped.
                        packedIndex++;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                GobalData.ErrorCount++;
                logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                dynamicAreaPlayList = IntPtr.Zero;
                return false;
            }
            finally
            {
            }
        }

        /// <summary>立即退出</summary>
        /// <param name="isCancel"></param>
        public void QuitImmediately(bool isCancel = false)
        {
            try
            {
                // Nothing happens unless a playlist exists and isCancel is true; with the default
                // of false the call has no effect.
                if (dynamicAreaPlayList != IntPtr.Zero) //区域播放列表
                {
                    if (isCancel) //是否中止
                    {
                        NetCommSecondGeneration.cancel_send_program(dynamicAreaPlayList);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", ex.Message);
                // The handle is cleared here only when cancelling throws; after a cancel that
                // succeeds it stays set, and Analysis clears it itself.
                dynamicAreaPlayList = System.IntPtr.Zero;
            }
        }
    }
}
