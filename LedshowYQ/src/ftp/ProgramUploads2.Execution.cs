/*
 * Builds a screen's playlist through the second-generation command library. Execute walks the
 * screen's program nodes and clones each checked, non-empty one. It normalises the clone's times
 * and passes it to Analysis for a native program handle, then attaches an optional border. Each
 * program goes into PlayList and, when set up, the dynamic-area playlist. With PrivateVerify it
 * signs border images and generated XML files, writing verification lines and registering TLS
 * records on PlayList. QuitImmediately cancels a send on PlayList, and OnGetCrossInfo computes
 * corner cut-outs for cross-shaped screens.
 */
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using LedshowCommand;
using LeshowSecondCommand;
using LedshowYQ.Model;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Ledshow.Controller;

namespace LedshowYQ.ftp
{
    public partial class ProgramUploads2 : UIA.Utils.ITask
    {

        private static readonly ILog logger = LogManager.GetLogger(typeof(ProgramUploads2));

        /// <summary>
        /// Returns true only after every program has been added and, with PrivateVerify, every
        /// generated file registered. It returns false on cancellation, on a failed Analysis, or on
        /// an exception, deleting PlayList in the last case. ExistPlayList is set only on success.
        /// </summary>
        public bool Execute()
        {

            try
            {
                // order numbers only the programs actually added (0, 1, 2 …). index counts every
                // program node, skipped or not, and names its file.
                int order = 0;
                int index = 0;


                GobalData.ScreenNodeDynamicId.Clear();

                //同步播放
                DateTime begin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                DateTime end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                // begin starts at midnight today and advances per program when synchronous display
                // is on. The playlist takes the screen's width, height and device type, where a
                // DeviceType of -1 or below falls back to the screen's own device_type.
                PlayList = NetCommSecondGeneration.create_playlist(ScreenNode.Obj.w, ScreenNode.Obj.h, DeviceType > -1 ? DeviceType : ScreenNode.Obj.device_type);

                IList<IntPtr> programIntlist = new List<IntPtr>();
                // Per-screen output folder: project path + FTP path + screen identifier + a
                // trailing backslash. Border images are copied here, and make_program writes into
                // it.
                string destDir = string.Concat(GobalData.ProjectPath, GobalData.projectFtpPath, ScreenNode.Obj.unique_identifier, "\\");


                #region  文件校验
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }

                // A verification file left from a previous run for this screen is removed before
                // this run writes lines to it.
                verifyFilePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\"
                                      + ScreenNode.Obj.unique_identifier + ".txt";
                if (File.Exists(verifyFilePath))
                {
                    File.Delete(verifyFilePath);
                }

                #endregion

                string cutSpotInfo = "";
                #region 获取交叉信息
                // Only cross-shaped screens (cross_flag 1) get cut-spot rectangles. Otherwise
                // cutSpotInfo stays empty and add_broder receives an empty string.
                if (ScreenNode.Obj.cross_flag == 1)
                {
                    cutSpotInfo = OnGetCrossInfo(ScreenNode, 0, 0);
                }
                #endregion

                #region 判断节目播放表是否有节目
                // This pre-scan clears emptyProgram when a checked, non-empty program has a child
                // other than a border, audio, dynamic or JSON node. It only ever clears the flag,
                // never sets it.
                foreach (AbstractTreeNode item in ScreenNode.Children)
                {
                    if (item is ProgramInfoNode)
                    {
                        ProgramInfoNode fileProgramInfoNode = (ProgramInfoNode)item;
                        if (fileProgramInfoNode.Obj.is_checked == 0)
                        {
                            continue;
                        }
                        if (!(fileProgramInfoNode.Obj.Items.Count > 0))
                        {
                            continue;
                        }

                        foreach (var treeNode in fileProgramInfoNode.Children)
                        {
                            if (treeNode is BroderNode || treeNode is AudioNode)
                            {
                                continue;
                            }
                            else if (treeNode is DynamicNode || treeNode is JsonNode)
                            {
                                continue;
                            }

                            emptyProgram = false;
                        }
                    }
                }
                #endregion

                foreach (AbstractTreeNode item in ScreenNode.Children)
                {
                    // fileName uses index before the increment below, so program nodes get
                    // program_0, program_1, … by position. For children [A, B unchecked, C], A
                    // gets program_0 and C gets program_2, while order gives A 0 and C 1.
                    var fileName = "program_" + index;

                    if (item is ProgramInfoNode)
                    {
                        ProgramInfoNode fileProgramInfoNode = (ProgramInfoNode)item;

                        // A missing identifier is filled in on the original node, so the border
                        // lookup below, which compares against it, has a value to match.
                        if (string.IsNullOrEmpty(fileProgramInfoNode.Obj.unique_identifier))
                        {
                            fileProgramInfoNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        }

                        index++;

                        // Unchecked programs still advance index, so file names stay tied to node
                        // position.
                        if (fileProgramInfoNode.Obj.is_checked == 0)
                        {
                            continue;
                        }


                        if (!(fileProgramInfoNode.Obj.Items.Count > 0))
                        {
                            // Programs with no items are logged by screen and program name and
                            // skipped; they too keep their index.
                            logger.Info(ScreenNode.Obj.name + "  >>" + fileProgramInfoNode.Obj.name + "  >> content empty");
                            continue;
                        }

                        // The original node gets the screen size and a decimal device-type string,
                        // while the clone below gets the device type in hexadecimal. For example,
                        // device type 26 is stored as 26 on the original and 1A on the clone.
                        fileProgramInfoNode.Obj.w = ScreenNode.Obj.w;
                        fileProgramInfoNode.Obj.h = ScreenNode.Obj.h;
                        fileProgramInfoNode.Obj.DeviceType = DeviceType > -1 ? DeviceType.ToString() : ScreenNode.Obj.device_type.ToString();
                        ProgramInfoNode programClone = new ProgramInfoNode();

                        // Cancellation is checked between steps: a pending cancel on the main
                        // form's worker cancels any send on PlayList and ends Execute with false.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            QuitImmediately(true);
                            return false;
                        }
                        programClone = (ProgramInfoNode)fileProgramInfoNode.Clone();

                        //时
                        programClone.Obj.period_ontime = string.IsNullOrEmpty(programClone.Obj.period_ontime) ? programClone.Obj.period_ontime : DateTime.Parse(programClone.Obj.period_ontime).ToString("HH:mm:ss");
                        // Non-empty times are reparsed and rewritten as HH:mm:ss, and aging dates
                        // as yyyy-MM-dd, so 8:05 PM becomes 20:05:00. Empty values are kept. A
                        // string DateTime.Parse cannot read throws and ends Execute through the
                        // outer catch.
                        programClone.Obj.period_offtime = string.IsNullOrEmpty(programClone.Obj.period_offtime) ? programClone.Obj.period_offtime : DateTime.Parse(programClone.Obj.period_offtime).ToString("HH:mm:ss");
                        //年月日
                        programClone.Obj.aging_start_time = string.IsNullOrEmpty(programClone.Obj.aging_start_time) ? programClone.Obj.aging_start_time : DateTime.Parse(programClone.Obj.aging_start_time).ToString("yyyy-MM-dd");
                        programClone.Obj.aging_stop_time = string.IsNullOrEmpty(programClone.Obj.aging_stop_time) ? programClone.Obj.aging_stop_time : DateTime.Parse(programClone.Obj.aging_stop_time).ToString("yyyy-MM-dd");

                        programClone.Obj.bgmusic_enable = programClone.Obj.bgmusic_enable;
                        // order is the position among programs actually added, not among all
                        // nodes.
                        programClone.Obj.order = order;
                        programClone.Obj.w = ScreenNode.Obj.w;
                        programClone.Obj.h = ScreenNode.Obj.h;
                        programClone.Obj.DeviceType = DeviceType > -1 ? DeviceType.ToString("X") : ScreenNode.Obj.device_type.ToString("X");

                        logger.InfoFormat("IP >{0:s}>>  Analysis >> DeviceType>{1:s} >> unique_identifier>{2:s}",
                            ScreenNode.Obj.ip, programClone.Obj.DeviceType, programClone.Obj.unique_identifier);

                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            QuitImmediately(true);
                            return false;
                        }

                        #region  同步显示
                        // With synchronous display each program gets a back-to-back window
                        // starting at midnight, overwriting any configured period. For example,
                        // play_second values 30 and 45 give 00:00:00–00:00:30 and
                        // 00:00:30–00:01:15.
                        if (GobalData.AppSoftConfigInfo.SynchronousDisplay)
                        {
                            programClone.Obj.period_ontime = begin.ToString("HH:mm:ss");
                            begin = begin.AddSeconds(programClone.Obj.play_second);
                            programClone.Obj.period_offtime = begin.ToString("HH:mm:ss");
                        }
                        #endregion

                        //分析主节目
                        if (!Analysis(programClone, fileName, out IntPtr program))
                        {
                            // A failed Analysis of any program ends the whole run with false, and
                            // later programs are not processed.
                            logger.InfoFormat("IP >{0:s}>> Analysis false", ScreenNode.Obj.ip);
                            return false;
                        }

                        //分析边框节目
                        if (FormPublicMethod.OnConvertInt32ToBool(fileProgramInfoNode.Obj.broder_enable) && ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            // Borders are added only when the source program enables them and the
                            // screen uses the second-generation protocol. The first BroderNode
                            // whose association_panel equals the program's identifier supplies the
                            // units, and the loop breaks after it.
                            IntPtr broderunit = NetCommSecondGeneration.create_broder();
                            for (int i = 0; i < fileProgramInfoNode.Children.Count; i++)
                            {
                                if (fileProgramInfoNode.Children[i] is BroderNode)
                                {
                                    BroderNode broderNode = (BroderNode)fileProgramInfoNode.Children[i];
                                    if (broderNode.Obj.association_panel.Equals(fileProgramInfoNode.Obj.unique_identifier))
                                    {
                                        foreach (var unit in broderNode.Obj.broder_unit)
                                        {
                                            // Each unit image is copied under a new GUID .png
                                            // name, so repeated copies of one source get distinct
                                            // names. A missing source file makes File.Copy throw
                                            // into the outer catch.
                                            string destfile = destDir + "\\"
                                                              + GlobalHelper.OnCreateGuid() + ".png";
                                            File.Copy(unit.file_path, destfile);

                                            int velocity = unit.display_speed;

                                            // Speeds 1 to 8 map to 9 to 16 (display_speed + 8, so
                                            // 3 becomes 11). Any other value is passed to
                                            // add_broder unchanged.
                                            if (unit.display_speed == 1)
                                            {
                                                velocity = 9;
                                            }
                                            else if (unit.display_speed == 2)
                                            {
                                                velocity = 10;
                                            }
                                            else if (unit.display_speed == 3)
                                            {
                                                velocity = 11;
                                            }
                                            else if (unit.display_speed == 4)
                                            {
                                                velocity = 12;
                                            }
                                            else if (unit.display_speed == 5)
                                            {
                                                velocity = 13;
                                            }
                                            else if (unit.display_speed == 6)
                                            {
                                                velocity = 14;
                                            }
                                            else if (unit.display_speed == 7)
                                            {
                                                velocity = 15;
                                            }
                                            else if (unit.display_speed == 8)
                                            {
                                                velocity = 16;
                                            }
                                            // With PrivateVerify the copied image is hashed and
                                            // signed. On a zero result, a line
                                            // key,sha1,share/<md5><extension>,size,sign,date is
                                            // written to verifyFilePath. The TLS record is built
                                            // and registered on PlayList by its MD5 whether or not
                                            // verification returned zero.
                                            if (PrivateVerify)
                                            {
                                                long size = 0;
                                                string md5 = FormPublicMethod.OnGetMD5HashFromFile(destfile, out size);
                                                int vsize, vsign;
                                                string vdate;
                                                int result = LedshowYQ.Utils.UtiltsHelper.OnVerifyFileData(destfile, PrivateKeyFile, PrivateKewPwd, out vsign, out vsize, out vdate, false, false);
                                                if (result == 0)
                                                {
                                                    string[] fileAry = new string[1];
                                                    fileAry[0] = PrivateKey + ",sha1,share/" + md5 + Path.GetExtension(destfile) + "," + vsize + "," + vsign + "," + vdate;
                                                    FormPublicMethod.OnWriteFile(verifyFilePath, fileAry);
                                                }
                                                TLSInfo tlsInfo = LedshowYQ.Utils.UtiltsHelper.OnCreateTLS(vsize, vsign, PrivateKey, vdate, "sha1");

                                                // The TLSInfo struct is marshalled into memory from
                                                // AllocHGlobal so that add_tls_md5 receives it as a
                                                // pointer.
                                                int tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                                                IntPtr intPtr = Marshal.AllocHGlobal(tlsSize);
                                                Marshal.StructureToPtr(tlsInfo, intPtr, false);
                                                NetCommSecondGeneration.add_tls_md5(PlayList, md5, intPtr);
                                            }

                                            NetCommSecondGeneration.add_broder_unit(broderunit, unit.duration, unit.border_w,
                                                unit.texture_w, unit.display_effects, velocity, unit.flicker_grade,
                                                destfile, unit.flickerfile_path);
                                        }

                                        // The border covers the whole screen from (0,0) to the
                                        // screen's width and height and carries the cross cut-spot
                                        // string.
                                        NetCommSecondGeneration.add_broder(program, broderunit, 0, 0, ScreenNode.Obj.w, ScreenNode.Obj.h, 100, cutSpotInfo);
                                        break;
                                    }
                                }

                            }
                        }

                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            QuitImmediately(true);
                            return false;
                        }

                        // The clone gets a fresh identifier only after the border lookup, which
                        // used the original node's identifier.
                        programClone.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                        //添加到节目播放表
                        int playTime = programClone.Obj.play_mode == 0 ? programClone.Obj.play_second : programClone.Obj.play_time;

                        // play_mode 0 uses play_second as playTime; any other mode uses play_time.
                        // Dates and times are passed only when play_aging or play_peroid is on;
                        // otherwise empty strings are sent.
                        string startDate = FormPublicMethod.OnConvertStringToBool(programClone.Obj.play_aging) ? programClone.Obj.aging_start_time : "";
                        string stopDate = FormPublicMethod.OnConvertStringToBool(programClone.Obj.play_aging) ? programClone.Obj.aging_stop_time : "";
                        string startTime = FormPublicMethod.OnConvertStringToBool(programClone.Obj.play_peroid) ? programClone.Obj.period_ontime : "";
                        string stopTime = FormPublicMethod.OnConvertStringToBool(programClone.Obj.play_peroid) ? programClone.Obj.period_offtime : "";
                        NetCommSecondGeneration.add_program_in_playlist(PlayList, program, programClone.Obj.play_mode, playTime, startDate, stopDate, startTime, stopTime, programClone.Obj.play_week);

                        //动态
                        if (DynamicAreaPlayList != IntPtr.Zero && dynamicProgramList != IntPtr.Zero)
                        {

                            // The dynamic-area playlist gets the same entry only when both its
                            // handles are set. It receives the raw aging and period fields without
                            // the play_aging and play_peroid checks.
                            NetCommSecondGeneration.add_program_in_playlist(DynamicAreaPlayList, dynamicProgramList, programClone.Obj.play_mode, playTime, programClone.Obj.aging_start_time, programClone.Obj.aging_stop_time, programClone.Obj.period_ontime, programClone.Obj.period_offtime, programClone.Obj.play_week);
                        }


                        programIntlist.Add(program);

                        order++;
                    }

                }

                #region  同步显示
                if (GobalData.AppSoftConfigInfo.SynchronousDisplay)
                {
                    // SynchronousStartTime and SynchronousEndTime are split on ':' and must each
                    // have three numeric parts, so 08:30:00 gives 8, 30, 0. Fewer parts or
                    // non-numbers throw and end Execute through the outer catch.
                    string[] sartSplit = GobalData.AppSoftConfigInfo.SynchronousStartTime.Split(new char[] { ':' });
                    string[] endSplit = GobalData.AppSoftConfigInfo.SynchronousEndTime.Split(new char[] { ':' });
                    NetCommSecondGeneration.set_playlist_style(PlayList, 1, int.Parse(sartSplit[0]),
                        int.Parse(sartSplit[1]), int.Parse(sartSplit[2]), int.Parse(endSplit[0]), int.Parse(endSplit[1]), int.Parse(endSplit[2]));

                }
                #endregion

                //生成节目,默认
                try
                {
                    if (PrivateVerify)
                    {

                        //生成节目
                        NetCommSecondGeneration.make_program(PlayList,
                        GobalData.ProjectPath + GobalData.projectFtpPath + ScreenNode.Obj.unique_identifier + "\\");

                        string plistpath = GobalData.ProjectPath + GobalData.projectFtpPath + ScreenNode.Obj.unique_identifier + "\\"
                                     + "lists" + "\\";

                        string programpath = GobalData.ProjectPath + GobalData.projectFtpPath + ScreenNode.Obj.unique_identifier + "\\"
                                     + "programs" + "\\";

                        // GetDirectories throws if the programs folder does not exist; the catch
                        // below then deletes PlayList and returns false.
                        DirectoryInfo programDir = new DirectoryInfo(programpath);
                        DirectoryInfo[] programFileDirs = programDir.GetDirectories();
                        foreach (var item in programFileDirs)
                        {
                            FileInfo[] programFile = item.GetFiles("*.xml");
                            foreach (var itemp in programFile)
                            {
                                FileInfo obj = itemp;

                                long size = 0;
                                string md5 = FormPublicMethod.OnGetMD5HashFromFile(obj.FullName, out size);
                                int vsize, vsign;
                                string vdate;
                                int result = LedshowYQ.Utils.UtiltsHelper.OnVerifyFileData(obj.FullName, PrivateKeyFile, PrivateKewPwd, out vsign, out vsize, out vdate, false, false);
                                if (result == 0)
                                {
                                    string[] fileAry = new string[1];
                                    fileAry[0] = PrivateKey + ",sha1,programs/" + md5 + Path.GetExtension(obj.FullName) + "," + vsize + "," + vsign + "," + vdate;
                                    FormPublicMethod.OnWriteFile(verifyFilePath, fileAry);
                                }
                                TLSInfo tlsInfo = LedshowYQ.Utils.UtiltsHelper.OnCreateTLS(vsize, vsign, PrivateKey, vdate, "sha1");

                                int tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                                IntPtr intPtr = Marshal.AllocHGlobal(tlsSize);
                                Marshal.StructureToPtr(tlsInfo, intPtr, false);
                                NetCommSecondGeneration.add_tls_md5(PlayList, md5, intPtr);

                            }

                        }

                        // List files sit directly in lists\, while program files sit one folder
                        // down inside programs\.
                        DirectoryInfo plistDir = new DirectoryInfo(plistpath);
                        FileInfo[] fileEntS = plistDir.GetFiles("*.xml");
                        foreach (var item in fileEntS)
                        {
                            FileInfo obj = item;

                            long size = 0;
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(obj.FullName, out size);
                            int vsize, vsign;
                            string vdate;
                            int result = LedshowYQ.Utils.UtiltsHelper.OnVerifyFileData(obj.FullName, PrivateKeyFile, PrivateKewPwd, out vsign, out vsize, out vdate, false, false);
                            if (result == 0)
                            {
                                string[] fileAry = new string[1];
                                fileAry[0] = PrivateKey + ",sha1,lists/" + md5 + Path.GetExtension(obj.FullName) + "," + vsize + "," + vsign + "," + vdate;
                                FormPublicMethod.OnWriteFile(verifyFilePath, fileAry);
                            }

                            TLSInfo tlsInfo = LedshowYQ.Utils.UtiltsHelper.OnCreateTLS(vsize, vsign, PrivateKey, vdate, "sha1");

                            int tlsSize = Marshal.SizeOf(typeof(TLSInfo));
                            IntPtr intPtr = Marshal.AllocHGlobal(tlsSize);
                            Marshal.StructureToPtr(tlsInfo, intPtr, false);
                            NetCommSecondGeneration.add_tls_md5(PlayList, md5, intPtr);
                        }
                    }

                }
                catch (Exception ex)
                {
                    //关闭
                    NetCommSecondGeneration.delete_playlist(PlayList);
                    // Failures while generating or signing delete PlayList and return false
                    // without setting ExistPlayList.
                    logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                    return false;
                }
                // Set only after every step above has succeeded.
                ExistPlayList = true;

                return true;
            }
            catch (Exception ex)
            {
                //关闭
                NetCommSecondGeneration.delete_playlist(PlayList);
                logger.ErrorFormat("Execute >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 中断任务，
        /// true -- 取消发送节目
        /// </summary>
        public void QuitImmediately(bool isCancel = false)
        {
            try
            {
                // Nothing happens unless a playlist exists and isCancel is true, so a call with
                // the default argument has no effect. Errors from the cancel call are logged and
                // swallowed.
                if (PlayList != IntPtr.Zero)
                {
                    if (isCancel)
                    {
                        NetCommSecondGeneration.cancel_send_program(PlayList);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", ex.Message);
            }
        }


        /// <summary>
        /// 获取交叉信息
        /// </summary>
        private string OnGetCrossInfo(ScreenNode sNode, int offsetX, int offsetY)
        {
            try
            {
                // Reads the cross-screen module layout from XSer. It then stores on the screen
                // node cross_w, half the width left beside the top arm, and cross_h, the top arm's
                // height.
                XSer.XSer_YQ.Ttag_CrossScreen crossScreen = new XSer.XSer_YQ.Ttag_CrossScreen();
                XSer.XSer_YQ.GetRxcCrossScreenInfo(ref crossScreen);

                sNode.Obj.cross_w = (sNode.Obj.w - crossScreen.M_Width * crossScreen.Width_Top) / 2;
                sNode.Obj.cross_h = crossScreen.M_Height * crossScreen.Height_Top;

                // cwNum and chNum are the width and height of each corner cut-out. Integer
                // division truncates, so an odd remainder loses one pixel.
                int cwNum = (sNode.Obj.w - crossScreen.M_Width * crossScreen.Width_Top) / 2 - offsetX;
                int chNum = (sNode.Obj.h - crossScreen.M_Height * crossScreen.Height_Center) / 2 - offsetY;

                int x1 = 0 + offsetX;
                int y1 = 0 + offsetY;

                int x2 = cwNum + crossScreen.M_Width * crossScreen.Width_Top + offsetX;
                int y2 = 0 + offsetY;

                int x3 = 0 + offsetX;
                int y3 = chNum + crossScreen.M_Height * crossScreen.Height_Center + offsetY;

                int x4 = x2 + offsetX;
                int y4 = y3 + offsetY;

                // Returns four rectangles as x,y,w,h: top-left, top-right, bottom-right,
                // bottom-left. For example, w 192, h 128, M_Width 32, Width_Top 2, M_Height 16,
                // Height_Center 4 and zero offsets give cwNum 64 and chNum 32. The result is
                // 0,0,64,32,128,0,64,32,128,96,64,32,0,96,64,32.
                return x1 + "," + y1
                    + "," + cwNum
                    + "," + chNum
                    + "," + x2 + "," + y2
                    + "," + cwNum
                    + "," + chNum
                    + "," + x4 + "," + y4
                    + "," + cwNum
                    + "," + chNum
                    + "," + x3 + "," + y3
                    + "," + cwNum
                    + "," + chNum;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetCrossInfo >> ERROR>{0:s}", ex.Message);
                // An empty string on error means the border gets no cut-spot rectangles.
                return "";
            }
        }
    }
}
