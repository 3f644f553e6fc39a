/*
 * Queues video conversion jobs for LED screen programs and runs them one at a time, reusing an
 * earlier output when one is recorded. Callers queue jobs with AddFile or InsertFile, keyed by a
 * csguid. ConvertNext takes the head of the queue under the fileOorder lock and hands its info
 * array to OnVideoConvert, which picks the output size, bitrate and copy settings from the device
 * XML and the probed source. Gif-mode jobs run through an external ffmpeg process and finish in
 * Completed. Other jobs go to LedPreivewMethod, and OnConvertState is the finish path that records
 * the result. Each finish path calls ConvertNext again, so the queue drives itself, while the
 * per-path counts in repeatFileInfos decide when RemoveFile stops the job in progress.
 */
namespace LedshowYQ.Utils
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using Alrerel.DynamicallyPre;
    using Alrerel.Xml;
    using LedshowYQ.Model;
    using LedshowYQ.PopView;
    using YBObjectPreview;
    using System.Threading;
    using LedshowYQ.BrireLix;
    using System.Xml;

    public class VideoConvertHelper
    {

        /// <summary>
        /// Built once from GobalData.appPath when the singleton is constructed, so a later change
        /// to appPath is not reflected here.
        /// </summary>
        private string ffmpegtool = GobalData.appPath + @"\lib\ffmpeg.exe";

        private static readonly ILog logger = LogManager.GetLogger(typeof(VideoConvertHelper));
        private static VideoConvertHelper INSTANCE;
        /// <summary>
        /// Pairs each queued csguid with its source path. Entries are added and removed together
        /// with fileInfos and fileOorder, one entry per queued job.
        /// </summary>
        private IList<KeyValuePair<string, string>> csguidFilePathList;
        /// <summary>
        /// Holds the queue order of csguids, with the next job at index 0. The list object also
        /// serves as the lock for all three job lists, which is why RemoveAllFile's replacement of
        /// it changes which object later callers lock on.
        /// </summary>
        private List<string> fileOorder;
        /// <summary>
        /// Pairs each csguid with the job's info array. The indices read here are 0 source path, 3
        /// destination path, 4 YBPPicInfo, 6 VideoUnitNode, 7 ScreenNode, 8 copy mode, 9 force flag
        /// and 10 send flag, all cast directly, so a wrong type throws.
        /// </summary>
        private IList<KeyValuePair<string, object[]>> fileInfos;
        /// <summary>
        /// Holds one count per file path. AddRepeatFile and InsertRepeatFile lock on this list
        /// itself, while RemoveFile changes it under the fileOorder lock instead.
        /// </summary>
        private IList<KeyValuePair<string, int>> repeatFileInfos;
        /// <summary>
        /// Set by ConvertNext to the csguid taken from the head of the queue.
        /// </summary>
        private string csguid;
        /// <summary>
        /// Holds the source path of the job in progress. Null or empty means idle, and RemoveFile
        /// uses that to decide whether to advance the queue.
        /// </summary>
        public string currentFile;
        /// <summary>
        /// Holds the output path of the current job. Completed judges success by whether this file
        /// exists and is non-empty, and the conversion record stores it as convert_name.
        /// </summary>
        public string convertDestName;
        /// <summary>
        /// Has meaning only while isForceConvert is true. Completed sets it once a forced job ends,
        /// and that lets ConvertNext start the next job even though converting is still true.
        /// </summary>
        private bool forceConvertFinish;
        /// <summary>
        /// Set when ConvertNext hands a job to OnVideoConvert and cleared by the finish, stop and
        /// failure paths. While it is true, a non-forced ConvertNext returns without taking a job.
        /// </summary>
        public bool converting;
        private ScreenNode convertScreenNode;
        private string convertSrcName;
        private VideoUnitNode convertVideoUnitNode;
        /// <summary>
        /// OnConvertState appends the source path here after each successful finish. Nothing in
        /// this class removes entries.
        /// </summary>
        private IList<string> convertFinishSrcName;
        private bool isForceConvert;
        /// <summary>
        /// Keeps the current job's info array so that Completed can re-queue the same array object,
        /// with index 10 changed, for a retry.
        /// </summary>
        private object[] convertInfoList;
        /// <summary>
        /// Holds the progress percentage that Output estimates from ffmpeg's stderr lines.
        /// </summary>
        private int process = 0;
        private int AgainCount = 0;//转换文件如果大小为0第二次再转换标志

        /// <summary>
        /// convert video file source path.
        /// </summary>
        public string ConvertSrcName
        {
            get
            {
                return this.convertSrcName;
            }
            private set
            {
                this.convertSrcName = value;
            }
        }

        /// <summary>
        /// convert video file source videoNode.
        /// </summary>
        public VideoUnitNode ConvertVideoUnit
        {
            get
            {
                return this.convertVideoUnitNode;
            }
            private set
            {
                this.convertVideoUnitNode = value;
            }
        }

        /// <summary>
        /// Holds the screen node of the current job, taken from index 7 of its info array. The
        /// device type, the conversion settings and the record's group and screen fields all come
        /// from it.
        /// </summary>
        public ScreenNode ConvertScreenNode
        {
            get
            {
                return this.convertScreenNode;
            }
            private set
            {
                this.convertScreenNode = value;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Readers see changes made under the queue lock,
        /// and after RemoveAllFile the list they hold is no longer the one in use.
        /// </summary>
        public IList<KeyValuePair<string, object[]>> FileInfos
        {
            get
            {
                return this.fileInfos;
            }
            private set
            {
                this.fileInfos = value;
            }
        }

        /// <summary>
        /// Returns the live count list, which AddRepeatFile, InsertRepeatFile and RemoveFile change
        /// in place, and which RemoveAllFile replaces.
        /// </summary>
        public IList<KeyValuePair<string, int>> RepeatFileInfos
        {
            get
            {
                return this.repeatFileInfos;
            }
            private set
            {
                this.repeatFileInfos = value;
            }
        }

        /// <summary>
        /// This lazy singleton is not synchronized. Concurrent first calls could create two
        /// instances.
        /// </summary>
        public static VideoConvertHelper GetInstance()
        {
            if (INSTANCE == null)
            {
                INSTANCE = new VideoConvertHelper();
            }
            return INSTANCE;
        }

        /// <summary>
        /// All job lists start empty and converting starts false. isForceConvert,
        /// forceConvertFinish and AgainCount keep their default false or 0 until the first job
        /// runs.
        /// </summary>
        private VideoConvertHelper()
        {
            this.fileOorder = new List<string>();
            this.fileInfos = new List<KeyValuePair<string, object[]>>();
            this.csguidFilePathList = new List<KeyValuePair<string, string>>();
            this.repeatFileInfos = new List<KeyValuePair<string, int>>();
            this.convertFinishSrcName = new List<string>();
            this.converting = false;
        }

        /// <summary>
        /// The three lists are appended together under the fileOorder lock, so they stay parallel
        /// by csguid.
        /// </summary>
        public void AddFile(string csguid, string filePath, object[] info)
        {
            lock (this.fileOorder)
            {
                // Duplicate csguids are not rejected. ConvertNext and RemoveFile each act only on
                // the first match in each list.
                this.csguidFilePathList.Add(new KeyValuePair<string, string>(csguid, filePath));
                this.fileInfos.Add(new KeyValuePair<string, object[]>(csguid, info));
                this.fileOorder.Add(csguid);
            }
        }

        /// <summary>
        /// Places the item at the head, so ConvertNext picks it next. Completed uses this for
        /// retries.
        /// </summary>
        public void InsertFile(string csguid, string filePath, object[] info)
        {
            lock (this.fileOorder)
            {
                this.csguidFilePathList.Insert(0, new KeyValuePair<string, string>(csguid, filePath));
                this.fileInfos.Insert(0, new KeyValuePair<string, object[]>(csguid, info));
                this.fileOorder.Insert(0, csguid);
            }
        }

        /// <summary>
        /// Keeps a single entry per path whose value counts how many times it was added. The entry
        /// is moved to the end on each increment.
        /// </summary>
        public void AddRepeatFile(string filePath)
        {

            int count;
            IEnumerable<KeyValuePair<string, int>> filesKV;
            lock (this.repeatFileInfos)
            {
                // The null branch, the empty branch and the no-match branch all append a count of
                // 1. For example, adding "a.mp4" three times leaves a single pair ("a.mp4", 3) at
                // the end of the list.
                if (this.repeatFileInfos != null && this.repeatFileInfos.Count > 0)
                {
                    count = 0;
                    // The Where query is copied with ToList, so removing inside the foreach does
                    // not modify the list being enumerated.
                    filesKV = this.repeatFileInfos.Where(T => T.Key == filePath).ToList();
                    if (filesKV != null && filesKV.Count() > 0)
                    {
                        foreach (KeyValuePair<string, int> kv in filesKV)
                        {
                            // If several pairs for the path ever existed, all of them are removed
                            // and the count continues from the last one visited.
                            count = kv.Value;
                            this.repeatFileInfos.Remove(kv);
                        }
                        count++;
                        this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, count));
                    }
                    else
                    {
                        this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, 1));
                    }
                }
                else
                {
                    this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, 1));
                }
            }
        }

        /// <summary>
        /// This is the same counting as AddRepeatFile, but the updated entry goes to the front.
        /// </summary>
        public void InsertRepeatFile(string filePath)
        {
            int count;
            IEnumerable<KeyValuePair<string, int>> filesKV;
            lock (this.repeatFileInfos)
            {
                if (this.repeatFileInfos != null && this.repeatFileInfos.Count > 0)
                {
                    count = 0;
                    filesKV = this.repeatFileInfos.Where(T => T.Key == filePath).ToList();
                    if (filesKV != null && filesKV.Count() > 0)
                    {
                        foreach (KeyValuePair<string, int> kv in filesKV)
                        {
                            count = kv.Value;
                            this.repeatFileInfos.Remove(kv);
                        }
                        count++;
                        this.repeatFileInfos.Insert(0, new KeyValuePair<string, int>(filePath, count));
                    }
                    else
                    {
                        this.repeatFileInfos.Insert(0, new KeyValuePair<string, int>(filePath, 1));
                    }
                }
                else
                {
                    this.repeatFileInfos.Insert(0, new KeyValuePair<string, int>(filePath, 1));
                }
            }
        }


        /// <summary>
        /// find file by guid.
        /// </summary>
        public bool FindFileByGUID(string csguid)
        {
            string str;
            IEnumerable<KeyValuePair<string, string>> files;
            try
            {
                // The query runs on the live list without taking the lock. An exception from a
                // change made at the same time is caught below and reported as false.
                files = this.csguidFilePathList.Where(T => T.Key == csguid);
                if (files == null || files.Count() <= 0)
                {
                    return false;
                }
                // The result depends only on whether at least one pair matches. The path that is
                // read is not returned.
                foreach (KeyValuePair<string, string> kv in files)
                {
                    str = kv.Value;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Drops one reference to filePath and removes the queued job for csguid. The running
        /// conversion stops only when filePath is the current file and its count falls to zero or
        /// it has no count entry at all.
        /// </summary>
        public void RemoveFile(string csguid, string filePath)
        {
            bool isOk;
            IEnumerable<KeyValuePair<string, int>> filesKV;
            int count;
            KeyValuePair<string, int> kv;
            int pathIndex;
            int infoIndex;
            lock (this.fileOorder)
            {
                isOk = false;
                // The repeat counts act as reference counts per file path. The active conversion
                // stops only when the last reference to the file currently being converted is
                // removed.
                if (!string.IsNullOrEmpty(this.currentFile))
                {
                    if (this.currentFile.Equals(filePath))
                    {
                        // Here is an example for the current file. A count of 2 becomes 1, the
                        // entry is put back and the conversion continues. A count of 1 becomes 0,
                        // the entry is dropped, StopConvert runs and isOk marks the job as ended.
                        filesKV = this.repeatFileInfos.Where(T => (T.Key == filePath)).ToList();
                        if (filesKV == null || filesKV.Count() <= 0)
                        {
                            this.StopConvert();
                            isOk = true;
                        }
                        else
                        {
                            count = 0;
                            foreach (KeyValuePair<string, int> kv2 in filesKV)
                            {
                                kv = kv2;
                                count = kv.Value;
                                this.repeatFileInfos.Remove(kv);
                            }
                            count--;
                            if (count > 0)
                            {
                                this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, count));
                            }
                            else
                            {
                                this.StopConvert();
                                isOk = true;
                            }
                        }
                    }
                    else
                    {
                        // When the file is not the one being converted, only its count is reduced.
                        // When the count reaches zero the entry is dropped and nothing else
                        // happens.
                        filesKV = this.repeatFileInfos.Where(T => T.Key == filePath).ToList();
                        if (filesKV != null && filesKV.Count() > 0)
                        {
                            count = 0;
                            foreach (KeyValuePair<string, int> kv2 in filesKV)
                            {
                                kv = kv2;
                                count = kv.Value;
                                this.repeatFileInfos.Remove(kv);
                            }
                            count--;
                            if (count > 0)
                            {
                                this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, count));
                            }
                        }
                    }
                }
                else
                {
                    // With no job running, the same count reduction applies, and the ConvertNext
                    // call after the lock then tries to start the head of the queue.
                    filesKV = this.repeatFileInfos.Where(T => T.Key == filePath).ToList();
                    if (filesKV != null && filesKV.Count() > 0)
                    {
                        count = 0;
                        foreach (KeyValuePair<string, int> kv2 in filesKV)
                        {
                            kv = kv2;
                            count = kv.Value;
                            this.repeatFileInfos.Remove(kv);
                        }
                        count--;
                        if (count > 0)
                        {
                            this.repeatFileInfos.Add(new KeyValuePair<string, int>(filePath, count));
                        }
                    }
                }
                // The csguid is searched in two lists independently. If it is absent from one, its
                // index equals Count and that removal is skipped.
                if (this.fileOorder.Count <= 0 || this.fileInfos.Count <= 0)
                {
                    // This return leaves the method before the ConvertNext call at the end, even
                    // when StopConvert has just cleared currentFile.
                    return;
                }
                pathIndex = 0;
                foreach (KeyValuePair<string, string> pathKV in this.csguidFilePathList)
                {
                    if (pathKV.Key.Equals(csguid))
                    {
                        break;
                    }
                    pathIndex++;
                }
                infoIndex = 0;
                foreach (KeyValuePair<string, object[]> infoKV in this.fileInfos)
                {
                    if (infoKV.Key.Equals(csguid))
                    {
                        break;
                    }
                    infoIndex++;
                }
                if (pathIndex < this.csguidFilePathList.Count)
                {
                    this.csguidFilePathList.RemoveAt(pathIndex);
                }
                // List.Remove drops only the first occurrence of csguid and does nothing if it is
                // absent.
                this.fileOorder.Remove(csguid);
                if (infoIndex < this.fileInfos.Count)
                {
                    this.fileInfos.RemoveAt(infoIndex);
                }
                if (isOk)
                {
                    // StopConvert has already set currentFile to null and converting to false.
                    // This sets currentFile to an empty string, which the check below also treats
                    // as idle.
                    this.currentFile = "";
                    this.converting = false;
                }
            }
            // This check runs after the lock is released. If nothing is converting, the queue is
            // advanced at once.
            if (string.IsNullOrEmpty(this.currentFile))
            {
                this.ConvertNext();
            }
        }

        /// <summary>
        /// Replaces the lists without taking the lock. A thread already holding the old fileOorder
        /// lock keeps working on the old lists.
        /// </summary>
        public void RemoveAllFile()
        {
            try
            {
                // Queued jobs and path counts are discarded, but the job in progress is neither
                // stopped nor cleared. currentFile, converting and the node fields keep their
                // values.
                this.fileOorder = new List<string>();
                this.fileInfos = new List<KeyValuePair<string, object[]>>();

                this.csguidFilePathList = new List<KeyValuePair<string, string>>();
                this.repeatFileInfos = new List<KeyValuePair<string, int>>();

            }
            catch (Exception exception)
            {
                logger.ErrorFormat("RemoveAllFile >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Takes the head job and starts it, or, when the queue is empty, settles the idle state.
        /// It is re-entered from every finish path, so the queue is processed through repeated
        /// calls rather than a loop.
        /// </summary>
        public void ConvertNext()
        {
            object[] convertVideoList;
            int ret;
            int pathIndex;
            int infoIndex;

            try
            {
                // This check runs unlocked, and it is checked again under the lock in case another
                // thread emptied the queue in between.
                if ((this.fileOorder != null) && (this.fileOorder.Count > 0) && ((this.fileInfos != null) && (this.fileInfos.Count > 0)))
                {
                    // isFinishConvert is cleared before waiting on the lock. Every empty-queue
                    // exit sets it back to true.
                    GobalData.MainForm.isFinishConvert = false;
                    convertVideoList = null;
                    lock (this.fileOorder)

                    {
                        if ((this.fileOorder.Count <= 0) || (this.fileInfos.Count <= 0))
                        {
                            ret = YBLedContentData.stopMediaFile();
                            GobalData.MainForm.isFinishConvert = true;
                            this.converting = false;
                            this.forceConvertFinish = true;
                            this.currentFile = "";
                            GobalData.MainForm.statusInfoLabel.Text = "";
                            LedScreen.ResumePlay(GobalData.ScreenHandle);

                            return;
                        }
                        // A second caller returns early while a normal conversion runs. A forced
                        // conversion is only interrupted once forceConvertFinish is true.
                        if (this.converting)
                        {
                            if (this.isForceConvert)
                            {
                                if (!this.forceConvertFinish)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        // The queue head is read before the path and info lookups. If csguid is
                        // missing from either list, the index equals Count and RemoveAt throws,
                        // which the outer catch logs.
                        this.csguid = this.fileOorder[0];
                        // When fileOorder still has entries but the path list is empty, the head
                        // is discarded and ConvertNext calls itself. The lock is still held, which
                        // works because a C# lock can be re-entered by the thread that holds it.
                        if (this.csguidFilePathList.Count <= 0)
                        {
                            this.fileOorder.RemoveAt(0);
                            this.converting = false;
                            this.forceConvertFinish = true;
                            this.ConvertNext();
                            return;
                        }
                        // This one-second sleep runs while the queue lock is held, so AddFile and
                        // RemoveFile block for that time.
                        Thread.Sleep(1000);
                        // Clearing this makes a later ConvertNext return early during a forced
                        // job, until Completed sets it to true again.
                        this.forceConvertFinish = false;
                        pathIndex = 0;
                        foreach (KeyValuePair<string, string> kv in this.csguidFilePathList)
                        {
                            if (kv.Key.Equals(this.csguid))
                            {
                                this.currentFile = kv.Value;
                                break;
                            }
                            pathIndex++;
                        }
                        infoIndex = 0;
                        foreach (KeyValuePair<string, object[]> kv2 in this.fileInfos)
                        {
                            if (kv2.Key.Equals(this.csguid))
                            {
                                convertVideoList = kv2.Value;
                                break;
                            }
                            infoIndex++;
                        }
                        // All three lists are removed inside the lock, so they stay in step with
                        // one another.
                        this.fileOorder.RemoveAt(0);
                        // fileOorder has already lost its head at this point. If csguid is missing
                        // from fileInfos, this RemoveAt gets an index equal to Count and throws,
                        // so the path list keeps its entry.
                        this.fileInfos.RemoveAt(infoIndex);
                        this.csguidFilePathList.RemoveAt(pathIndex);
                    }
                    this.converting = true;
                    // Screen playback is stopped during conversion and resumed only once the queue
                    // drains, in the empty branches above.
                    LedScreen.StopPlay(GobalData.ScreenHandle);
                    GobalData.MainForm.statusInfoLabel.Text = GobalData.allcatalog.GetString("Video converting ......");

                    logger.Info("begin OnVideoConvert >>");
                    this.OnVideoConvert(convertVideoList);
                    logger.Info("end OnVideoConvert >>");
                }
                else
                {
                    // When the queue is empty and nothing is running, the native media is stopped
                    // and screen playback resumes. When a forced job has just finished, the other
                    // branch stops the transfer and clears state but does not resume playback.
                    if (!this.converting)
                    {
                        ret = YBLedContentData.stopMediaFile();
                        GobalData.MainForm.isFinishConvert = true;
                        this.converting = false;
                        this.currentFile = "";
                        GobalData.MainForm.statusInfoLabel.Text = "";
                        LedScreen.ResumePlay(GobalData.ScreenHandle);
                    }
                    else if (this.isForceConvert && this.forceConvertFinish)
                    {
                        // This branch calls LedScreen.StopTrans instead of stopMediaFile and
                        // ResumePlay, and it leaves forceConvertFinish set.
                        LedScreen.StopTrans();
                        GobalData.MainForm.isFinishConvert = true;
                        this.converting = false;
                        this.currentFile = "";
                        GobalData.MainForm.statusInfoLabel.Text = "";
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("ConvertNext >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Reads the job's info array, decides whether an existing output can be reused, and
        /// otherwise works out the encoder settings and starts the conversion. Each exit that does
        /// not start an encode clears converting and calls ConvertNext, so the queue keeps moving.
        /// </summary>
        private void OnVideoConvert(object[] ConvertVideoList)
        {
            try
            {
                // The array is kept so that Completed can re-queue this same object if the output
                // turns out to be missing or empty.
                this.convertInfoList = ConvertVideoList;


                // A value at index 7 that is not a ScreenNode throws InvalidCastException, which
                // the catch at the end handles by moving on to the next job.
                this.convertScreenNode = (ScreenNode)ConvertVideoList[7];
                int max_video_rate = 0;
                int max_audio_rate = 0;
                int device_list_device_from_device_type1 = -1;
                int device_list_device_from_device_type2 = -1;
                // The device's XML entry supplies the codec rules and the check step used below. A
                // device_type absent from the XML makes the following SelectSingleNode throw, and
                // the outer catch handles it.
                XmlElement device_list_device_from_device_type = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, convertScreenNode.Obj.device_type, ref device_list_device_from_device_type2, ref device_list_device_from_device_type1);
                XmlNodeList childNodes = device_list_device_from_device_type.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_code_rules).ChildNodes;
                // Only the last element child's rates survive the loop. Both default to 0 when the
                // attribute is missing.
                foreach (XmlNode xmlNode in childNodes)
                {
                    XmlElement xmlElement = xmlNode as XmlElement;
                    if (xmlElement != null)
                    {
                        max_video_rate = GobalData.GetXMLAttributeValue(xmlElement, ProgramInfoXmlString.YB_Soft_Support_max_video_rate, 0);
                        max_audio_rate = GobalData.GetXMLAttributeValue(xmlElement, ProgramInfoXmlString.YB_Soft_Support_max_audio_rate, 0);
                    }
                }
                // Gives the device-specific target for this screen, including the size limits,
                // codec, container, frame rate, aspect ratio, bitrate and audio settings used
                // below.
                ConvertVideoInfo convertVideoInfo = VideoConvertUtils.GetConvertVideoInfo(this.convertScreenNode.Obj);
                // Index 6 may be null. The code below dereferences convertVideoUnitNode
                // regardless, so a null here reuses the previous node, or throws if there is none.
                if (ConvertVideoList[6] != null)
                {
                    this.convertVideoUnitNode = (VideoUnitNode)ConvertVideoList[6];
                }
                // The destination name is also copied to GobalData.Poem.convertDestName.
                this.convertDestName = (string)ConvertVideoList[3];
                GobalData.Poem.convertDestName = convertDestName;
                this.convertSrcName = (string)ConvertVideoList[0];
                // Index 9 is the force flag, and a .gif extension always forces it on. A forced
                // conversion checks for reuse against the box's w*h.
                int gif = (int)ConvertVideoList[9];
                // The cast above unboxes index 9 as int, so it must hold a boxed Int32. The gif
                // check reads the unit node's src_file_path, while the encoder input comes from
                // index 0.
                string extension = System.IO.Path.GetExtension(this.convertVideoUnitNode.Obj.src_file_path);
                if (extension.ToLower().Equals(".gif"))
                {
                    gif = 1;
                }
                this.isForceConvert = gif == 1;
                // The unit's parent must be a VideoNode. Its w and h are the box size used in the
                // forced reuse key, the isHD clamp and the conversion record.
                VideoNode result = (VideoNode)this.convertVideoUnitNode.Parent;
                // If a matching converted file is already recorded, the node is marked done
                // (0x5aa) and the queue moves on without encoding.
                if (VideoConvertUtils.OnCheckConvertVideoExist(this.convertVideoUnitNode.Obj.src_file_path, this.convertDestName, this.convertScreenNode, this.isForceConvert ? result.Obj.w + "*" + result.Obj.h : ""))
                {
                    if (this.convertVideoUnitNode != null)
                    {
                        this.convertVideoUnitNode.IsConvertFinish = 0x5aa;
                        this.convertVideoUnitNode.Obj.file_path = this.convertDestName;
                        this.convertVideoUnitNode.IsBeingConverted = false;
                        this.convertVideoUnitNode.Progress = 100;

                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                        }
                    }
                    this.converting = false;
                    this.ConvertNext();
                    logger.Info("exist OnVideoConvert >>");
                    return;
                }
                // Index 4 holds the probe result for the source: size, title, fourcc and the audio
                // and video bit figures compared below.
                YBPPicInfo pic_info = (YBPPicInfo)ConvertVideoList[4];
                int width;
                int height;
                // A non-positive size reported by the probe falls back to parsing the ffmpeg
                // banner. That can still yield -1.
                if ((pic_info.width <= 0) || (pic_info.height <= 0))
                {
                    // The fallback writes its result into pic_info, which the rest of the method
                    // reads. A failed probe gives -1 for both values.
                    GobalData.Poem.GetMovWidthAndHeight(this.convertSrcName, out width, out height);
                    { pic_info.width = width; pic_info.height = height; }
                }

                EncodeConvetInfo encodeconvert_info = default(EncodeConvetInfo);
                encodeconvert_info.apppath = GobalData.ProjectPath + @"\lib";
                encodeconvert_info.srcname = this.convertSrcName;
                encodeconvert_info.dstname = this.convertDestName;
                encodeconvert_info.Video_Size = convertVideoInfo.VideoSize;
                encodeconvert_info.Audio_copy = 0;
                encodeconvert_info.Video_copy = 0;
                // This frame rate of 7 is only a starting value, because it is replaced by the
                // device's VideoFPS further down.
                encodeconvert_info.Video_FPS = 7;
                // A Video_Maxrate of 1 makes ConvertVideo add the -maxrate and -bufsize options.
                // It is also passed to TransVideo as its own argument.
                encodeconvert_info.Video_Maxrate = 1;

                // Marshal.PtrToStringUni returns null for a zero pointer, and the null check below
                // then skips the reuse-by-title test.
                string titleText = Marshal.PtrToStringUni(pic_info.title);
                // A source whose embedded title equals the app's conversion title was produced by
                // this converter earlier, so it is used as is.
                if ((titleText != null) && ((!titleText.Equals("unknow", StringComparison.CurrentCultureIgnoreCase) && titleText.Equals(GobalData.ConvertVideoTitle, StringComparison.CurrentCultureIgnoreCase))))
                {
                    if (this.convertVideoUnitNode != null)
                    {
                        this.convertVideoUnitNode.IsConvertFinish = 0x5aa;
                        this.convertVideoUnitNode.Obj.file_path = this.convertDestName;
                        this.convertVideoUnitNode.IsBeingConverted = false;
                        this.convertVideoUnitNode.Progress = 100;

                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                        }
                    }
                    this.converting = false;
                    this.ConvertNext();
                    logger.Info("exist OnVideoConvert >>title RENRIRA");
                    return;
                }
                // A zero fourcc pointer gives null, which sends the decision to the plain
                // copy-mode branches.
                string fourcc = Marshal.PtrToStringUni(pic_info.fourccstr);
                int videoCopy = (int)ConvertVideoList[8];
                // Index 8 selects stream copy: 3 copies both streams, 2 copies audio only, 1
                // copies video only, and 0 re-encodes both. The XVID branch and the else branch
                // apply the same mapping.
                if ((((!string.IsNullOrEmpty(fourcc) && fourcc.Equals("XVID", StringComparison.CurrentCultureIgnoreCase)) && (videoCopy != 0))))
                {
                    if (videoCopy == 3)
                    {
                        encodeconvert_info.Video_copy = 1;
                        encodeconvert_info.Audio_copy = 1;
                    }
                    else if (videoCopy == 2)
                    {
                        encodeconvert_info.Video_copy = 0;
                        encodeconvert_info.Audio_copy = 1;
                    }
                    else if (videoCopy == 1)
                    {
                        encodeconvert_info.Video_copy = 1;
                        encodeconvert_info.Audio_copy = 0;
                    }
                }
                else if (videoCopy == 3)
                {
                    encodeconvert_info.Video_copy = 1;
                    encodeconvert_info.Audio_copy = 1;
                }
                else if (videoCopy == 2)
                {
                    encodeconvert_info.Video_copy = 0;
                    encodeconvert_info.Audio_copy = 1;
                }
                else if (videoCopy == 1)
                {
                    encodeconvert_info.Video_copy = 1;
                    encodeconvert_info.Audio_copy = 0;
                }
                bool isHD = false;
                // isHD applies when the box's backup holds "CommPriority" or when the source is a
                // gif. It clamps the size to the box and forbids stream copy.
                if ((((!string.IsNullOrEmpty(result.Obj.backup) && result.Obj.backup.Contains("CommPriority"))) || (gif == 1)))
                {
                    isHD = true;
                }
                // When video_type is nonzero, the size is only clamped to the device's VideoWidth
                // and VideoHeight. The device-type list and the check step apply only when
                // video_type is 0.
                if (result.Obj.video_type == 0)
                {
                    // For these device types, the size is limited to the device maximum. When
                    // Video_Check_Step is 1, a source smaller than the maximum is also floored to
                    // a multiple of 16. For example, 1000 becomes 992.
                    if (((convertScreenNode.Obj.device_type == 344) || (convertScreenNode.Obj.device_type == 600) || (convertScreenNode.Obj.device_type == 856) || (convertScreenNode.Obj.device_type == 33624)))
                    {
                        // Each dimension is clamped on its own. For example, a 1920x1080 source on
                        // a device with a 1280x720 maximum gets 1280x720, and an 800x600 source
                        // keeps 800x600.
                        encodeconvert_info.Video_w = pic_info.width > convertVideoInfo.VideoWidth ? convertVideoInfo.VideoWidth : pic_info.width;
                        encodeconvert_info.Video_h = pic_info.height > convertVideoInfo.VideoHeight ? convertVideoInfo.VideoHeight : pic_info.height;
                        // The check step text must parse as an int. A missing node throws
                        // NullReferenceException and non-numeric text throws FormatException, and
                        // the outer catch handles both.
                        int device_list_device = Convert.ToInt32(device_list_device_from_device_type.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Video_Check_Step).InnerText);
                        if (device_list_device == 1)
                        {
                            int width1 = pic_info.width % 16;
                            int height1 = pic_info.height % 16;
                            if (width1 != 0 && pic_info.width < convertVideoInfo.VideoWidth)
                            {
                                encodeconvert_info.Video_w = pic_info.width - width1;
                            }

                            if (height1 != 0 && pic_info.height < convertVideoInfo.VideoHeight)
                            {
                                encodeconvert_info.Video_h = pic_info.height - height1;
                            }
                        }
                    }
                    else
                    {
                        // For other devices in video_type 0, output is capped at 1280x720.
                        encodeconvert_info.Video_w = encodeconvert_info.Video_w = pic_info.width > 1280 ? 1280 : pic_info.width;
                        encodeconvert_info.Video_h = pic_info.height > 720 ? 720 : pic_info.height;
                    }
                }
                else
                {
                    encodeconvert_info.Video_w = pic_info.width > convertVideoInfo.VideoWidth ? convertVideoInfo.VideoWidth : pic_info.width;
                    encodeconvert_info.Video_h = pic_info.height > convertVideoInfo.VideoHeight ? convertVideoInfo.VideoHeight : pic_info.height;
                }

                if (isHD)
                {
                    // For example, a 1280x720 target inside a 640x320 box becomes 640x320. A
                    // target already smaller than the box is left unchanged.
                    encodeconvert_info.Video_w = encodeconvert_info.Video_w > result.Obj.w ? result.Obj.w : encodeconvert_info.Video_w;
                    encodeconvert_info.Video_h = encodeconvert_info.Video_h > result.Obj.h ? result.Obj.h : encodeconvert_info.Video_h;
                    encodeconvert_info.Video_copy = 0;
                    encodeconvert_info.Audio_copy = 0;
                }

                // The comparison is made against the probed size before the even and
                // multiple-of-16 rounding below. For example, a 1000x562 source that needs no
                // clamping gets false here, yet it is encoded at 992x560.
                encodeconvert_info.ChangeVideoSize = (encodeconvert_info.Video_w != pic_info.width) || (encodeconvert_info.Video_h != pic_info.height);
                encodeconvert_info.Video_Strecth = convertVideoInfo.VideoStrecth;
                encodeconvert_info.Video_codec = convertVideoInfo.VideoCodec;
                // This starts from the device's configured rate. ConvertVideo appends "k", so the
                // value is used as kilobits per second.
                int bitRate = convertVideoInfo.VideoHBitrate;


                // Bitrate caps are chosen by pixel area, and a bitrate of 0 is treated as unset
                // and replaced by the cap. For example, 640x480 is 307200 pixels, which falls in
                // the second band, so it is capped at 890, or at 592 when isHD is set.
                if (encodeconvert_info.Video_w * encodeconvert_info.Video_h <= 160 * 360)
                {
                    if (bitRate > 350 || bitRate == 0)
                        bitRate = 350;
                    if (isHD)
                    {
                        if (bitRate > 251 || bitRate == 0)
                            bitRate = 251;
                    }
                }
                else if (encodeconvert_info.Video_w * encodeconvert_info.Video_h <= 640 * 480)
                {
                    if (bitRate > 890 || bitRate == 0)
                        bitRate = 890;

                    if (isHD)
                    {
                        if (bitRate > 592 || bitRate == 0)
                            bitRate = 592;
                    }
                }
                else if (encodeconvert_info.Video_w * encodeconvert_info.Video_h <= 1280 * 720)
                {
                    if (bitRate > 2700 || bitRate == 0)
                        bitRate = 2700;
                    if (isHD)
                    {
                        if (bitRate > 1800 || bitRate == 0)
                            bitRate = 1800;
                    }
                }
                else if (encodeconvert_info.Video_w * encodeconvert_info.Video_h <= 1920 * 1080)
                {
                    // In this band a bitrate above 6000 is cut to 4000, but a bitrate between 4000
                    // and 6000 is kept as it is.
                    if (bitRate > 6000 || bitRate == 0)
                        bitRate = 4000;
                    if (isHD)
                    {
                        if (bitRate > 2000 || bitRate == 0)
                            bitRate = 2000;
                    }
                }
                else
                {
                    // Sizes above 1920x1080 have no isHD rule in this chain. The isHD block that
                    // follows still caps them at 2000.
                    if (bitRate > 4000 || bitRate == 0)
                        bitRate = 4000;
                }
                // Whatever band applied, isHD output never exceeds 2000. It is also always
                // re-encoded, because copy is cleared again here after the band rules.
                if (isHD)
                {
                    if (bitRate > 2000 || bitRate == 0)
                    {
                        bitRate = 2000;
                    }
                    encodeconvert_info.Video_copy = 0;//Gif强制转换时改为0，为了Gif拉伸平滑
                    encodeconvert_info.Audio_copy = 0;
                }

                // The buffer size is set equal to the bitrate. For example, a bitrate of 890 gives
                // an 890k buffer.
                encodeconvert_info.Video_bitrate = bitRate;
                encodeconvert_info.Video_Maxrate_buffsize = bitRate;
                // The maxrate is 1.2 times the bitrate, truncated. For example, 592 gives
                // (int)710.4, which is 710.
                encodeconvert_info.Video_Maxrate_bitrate = (int)(bitRate * 1.2f);
                encodeconvert_info.Video_Container = convertVideoInfo.VideoContainer;
                encodeconvert_info.Video_FPS = convertVideoInfo.VideoFPS;
                encodeconvert_info.Video_AspectRatio = convertVideoInfo.VideoAspectRatio;
                int audioRate = convertVideoInfo.AudioBitrate;
                // Only when the source audio rate is above 0xc0 is the audio bitrate overridden to
                // 0xc0. Otherwise the device's configured audio bitrate is kept.
                if (pic_info.abitframe > 0xc0L)
                {
                    audioRate = 0xc0;
                }
                // This value reaches the native conversion only. The ffmpeg command built in
                // ConvertVideo always uses "-b:a 128k" instead.
                encodeconvert_info.Audio_bitrate = audioRate;
                encodeconvert_info.Audio_Channels = convertVideoInfo.AudioChannels;
                encodeconvert_info.Audio_codec = convertVideoInfo.AudioCodec;
                encodeconvert_info.Audio_SampleRate = convertVideoInfo.AudioSampleRate;
                encodeconvert_info.title = GobalData.ConvertVideoTitle;
                // The flag is set whenever the chosen bitrate differs from the source's vbitframe.
                // This includes the case where the source reports 0.
                encodeconvert_info.ChangeBitrate = encodeconvert_info.Video_bitrate != pic_info.vbitframe;

                //解决视频分辨率为单数时，生成的色带问题
                if (encodeconvert_info.Video_w % 2 != 0)
                    encodeconvert_info.Video_w = encodeconvert_info.Video_w - 1;

                // A failed probe that left -1 ends up as 0. C#'s remainder keeps the sign, so -1 %
                // 2 is -1 and the width becomes -2, and the multiple-of-16 step then gives -2 -
                // (-2) = 0.
                if (encodeconvert_info.Video_h % 2 != 0)
                    encodeconvert_info.Video_h = encodeconvert_info.Video_h - 1;

                if (gif == 1)
                {
                    // Gif-mode jobs replace the device's frame rate and sample rate with 25 and
                    // 44100. For real .gif input, ConvertVideo drops audio anyway.
                    encodeconvert_info.Video_FPS = 25;
                    encodeconvert_info.Audio_SampleRate = 44100;
                }

                // Width and height are then floored to a multiple of 16. For example, 1000x562
                // becomes 992x560. A dimension below 16 becomes 0.
                int remainder;
                if ((encodeconvert_info.Video_w % 16) != 0)
                {
                    remainder = encodeconvert_info.Video_w % 16;
                    encodeconvert_info.Video_w = encodeconvert_info.Video_w - remainder;
                }
                if ((encodeconvert_info.Video_h % 16) != 0)
                {
                    remainder = encodeconvert_info.Video_h % 16;
                    encodeconvert_info.Video_h = encodeconvert_info.Video_h - remainder;
                }
                // The three setpro_ calls register the static callbacks with the native layer
                // before the unit is marked as converting and before anything is started.
                LedPreivewMethod method = new LedPreivewMethod();
                YBLedContentData.setpro_position(LedPreivewMethod.UpdateProcessCallback);
                YBLedContentData.setpro_state(LedPreivewMethod.ConvertStateCallback);
                YBLedContentData.setpro_lefttime(LedPreivewMethod.ConvertTimeCallback);
                if (this.convertVideoUnitNode != null)
                {
                    // 0x457 is the same value that OnUpdateProcess and the progress callbacks set
                    // while a job is running.
                    this.convertVideoUnitNode.IsConvertFinish = 0x457;
                    this.convertVideoUnitNode.IsBeingConverted = true;
                    this.convertVideoUnitNode.Progress = 0;

                    if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                    {
                        this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                    }
                }

                int isSendProgram;
                bool converted;
                // Gifs go through the external ffmpeg process, which blocks here until it exits.
                // Everything else uses LedPreivewMethod, which reports back through the callbacks
                // registered above.
                if (gif == 1)
                {
                    // Index 10 must hold a boxed int. A value of 0 passes isQsv true, and the
                    // retry path in Completed sets it to 1.
                    isSendProgram = (int)ConvertVideoList[10];
                    // An existing non-empty gif output is accepted without re-encoding.
                    if (System.IO.File.Exists(encodeconvert_info.dstname) && UtiltsHelper.FileSize(encodeconvert_info.dstname) > 0)
                    {
                        logger.Info("File.Exists");
                        this.converting = false;
                        this.ConvertNext();
                        return;
                    }
                    // ConvertVideo calls Completed itself when ffmpeg exits, and Completed calls
                    // ConvertNext. The next gif job therefore runs further down this same call
                    // stack.
                    this.ConvertVideo(encodeconvert_info, isSendProgram == 0);
                    logger.Info("if (isSendProgram == 1)  ConvertVideo  end");

                }
                else
                {
                    // When the start succeeds, this method returns with converting still true, and
                    // nothing here clears it.
                    converted = method.OnVideoConvert(encodeconvert_info);
                    // Only a failed start is handled here. In that case the node is marked 0x5b4
                    // and the queue continues.
                    if (!converted)
                    {
                        if (this.convertVideoUnitNode != null)
                        {
                            this.convertVideoUnitNode.IsConvertFinish = 0x5b4;
                            this.convertVideoUnitNode.IsBeingConverted = false;
                            this.convertVideoUnitNode.Progress = 100;

                            if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                            {
                                this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                            }
                        }
                        this.converting = false;
                        this.ConvertNext();
                    }
                }

            }
            catch (Exception exception)
            {
                // This clears the flag on the singleton instance, which is the same object as this
                // when it was created through GetInstance.
                GobalData.Poem.converting = false;
                logger.ErrorFormat("OnVideoConvert >> ERROR>{0:s}", exception.Message);
                this.currentFile = null;
                this.ConvertNext();
            }
        }

        /// <summary>
        /// Runs the native TransVideo call synchronously while a timer polls its progress. It then
        /// marks the unit, and every unit with the same source path, and hands over to Completed.
        /// </summary>
        private void OnConvertVideo(EncodeConvetInfo encodeconvert_info)
        {
            try
            {
                // The timer polls TransVideo progress every 3 s after a 1 s delay, and is disposed
                // only when no exception is thrown.
                Timer timer = new Timer(new TimerCallback(OnGetVideoConvertProgress), encodeconvert_info.dstname, 0x3e8, 0xbb8);
                // The two boolean flags are passed as 1 or 0. The size and bitrate arguments come
                // from the values OnVideoConvert prepared.
                int convertResult = LedScreen.TransVideo(encodeconvert_info.srcname,
                                               encodeconvert_info.dstname,
                                               encodeconvert_info.ChangeVideoSize ? 1 : 0,
                                               encodeconvert_info.Video_w,
                                               encodeconvert_info.Video_h,
                                               encodeconvert_info.ChangeBitrate ? 1 : 0,
                                               encodeconvert_info.Video_bitrate,
                                               encodeconvert_info.Video_Maxrate,
                                               encodeconvert_info.Video_Maxrate_bitrate,
                                               encodeconvert_info.Video_Maxrate_buffsize);
                // If converting was cleared meanwhile, for example by StopConvert, the result is
                // ignored and the queue moves on.
                if (this.converting)
                {
                    // A result of 0 is success. Any other value marks the unit with 0x5b4 but
                    // still goes through Completed, which checks the output file on its own.
                    if (convertResult == 0)
                    {
                        if (this.convertVideoUnitNode != null)
                        {
                            this.convertVideoUnitNode.IsConvertFinish = 0x5aa;
                            // On success the active unit keeps IsBeingConverted set to true, while
                            // the matching units found in the tree walk below get false.
                            this.convertVideoUnitNode.IsBeingConverted = true;
                            this.convertVideoUnitNode.Progress = 100;
                            this.convertVideoUnitNode.Obj.source = 0x65;

                            if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                            {
                                this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                            }
                            // Every child of ScreenNodes[0] is cast to GroupNode, so a child of
                            // another type throws. Inside the groups, only ScreenNode,
                            // ProgramInfoNode, VideoNode and VideoUnitNode children are followed.
                            for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                            {
                                GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                                foreach (object groupChild in groupNode.Children)
                                {
                                    ScreenNode screenNode;
                                    if (groupChild is ScreenNode)
                                    {
                                        screenNode = (ScreenNode)groupChild;
                                        foreach (object screenChild in screenNode.Children)
                                        {
                                            ProgramInfoNode programNode;
                                            if (screenChild is ProgramInfoNode)
                                            {
                                                programNode = (ProgramInfoNode)screenChild;
                                                // Iteration runs over a clone of each program. The
                                                // unit nodes it updates are reached through that
                                                // clone, so whether the editor's tree sees the
                                                // changes depends on Clone.
                                                ProgramInfoNode programClone = (ProgramInfoNode)programNode.Clone();
                                                foreach (object programChild in programClone.Children)
                                                {
                                                    VideoNode videoNode;
                                                    if (programChild is VideoNode)
                                                    {
                                                        videoNode = (VideoNode)programChild;
                                                        for (int j = 0; j < videoNode.Children.Count; j++)
                                                        {
                                                            object videoChild = videoNode.Children[j];
                                                            if (videoChild is VideoUnitNode)
                                                            {
                                                                VideoUnitNode unitNode = (VideoUnitNode)videoChild;
                                                                if (unitNode.Obj.src_file_path == this.convertSrcName)
                                                                {
                                                                    unitNode.IsConvertFinish = 0x5aa;
                                                                    unitNode.Obj.file_path = this.convertDestName;
                                                                    unitNode.Progress = 100;
                                                                    unitNode.IsBeingConverted = false;
                                                                    unitNode.Obj.source = 0x65;
                                                                    // This assumes the entries of video_unit line up
                                                                    // index for index with the VideoNode's Children. A
                                                                    // shorter array throws IndexOutOfRangeException.
                                                                    videoNode.Obj.video_unit[j].file_path = this.convertDestName;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }


                                }
                            }

                        }
                        this.Completed();
                    }
                    else
                    {
                        if (this.convertVideoUnitNode != null)
                        {
                            this.convertVideoUnitNode.IsConvertFinish = 0x5b4;
                            this.convertVideoUnitNode.IsBeingConverted = true;
                            this.convertVideoUnitNode.Progress = 100;
                            if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                            {
                                this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                            }
                        }
                        this.Completed();
                    }
                }
                else
                {
                    this.converting = false;
                    this.currentFile = null;
                    this.ConvertNext();
                }
                timer.Dispose();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnConvertVideo >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Follows the same flow as OnConvertVideo but calls TransAudio, and it uses the same
        /// progress timer and callback.
        /// </summary>
        private void OnConvertAudio(EncodeConvetInfo encodeconvert_info)
        {
            try
            {
                Timer timer = new Timer(new TimerCallback(OnGetVideoConvertProgress), encodeconvert_info.dstname, 0x3e8, 0xbb8);
                int convertResult = LedScreen.TransAudio(encodeconvert_info.srcname, encodeconvert_info.dstname);
                // Unlike OnConvertVideo, this does not check converting first. A job stopped in
                // the meantime still reaches Completed.
                if (convertResult == 0)
                {
                    if (this.convertVideoUnitNode != null)
                    {
                        this.convertVideoUnitNode.IsConvertFinish = 0x5aa;
                        this.convertVideoUnitNode.IsBeingConverted = true;
                        this.convertVideoUnitNode.Progress = 100;
                        this.convertVideoUnitNode.Obj.source = 0x65;
                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                        }
                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                            foreach (object groupChild in groupNode.Children)
                            {
                                ScreenNode screenNode;
                                if (groupChild is ScreenNode)
                                {
                                    screenNode = (ScreenNode)groupChild;
                                    foreach (object screenChild in screenNode.Children)
                                    {
                                        ProgramInfoNode programNode;
                                        if (screenChild is ProgramInfoNode)
                                        {
                                            programNode = (ProgramInfoNode)screenChild;
                                            ProgramInfoNode programClone = (ProgramInfoNode)programNode.Clone();
                                            foreach (object programChild in programClone.Children)
                                            {
                                                VideoNode videoNode;
                                                if (programChild is VideoNode)
                                                {
                                                    videoNode = (VideoNode)programChild;
                                                    for (int j = 0; j < videoNode.Children.Count; j++)
                                                    {
                                                        object videoChild = videoNode.Children[j];
                                                        if (videoChild is VideoUnitNode)
                                                        {
                                                            VideoUnitNode unitNode = (VideoUnitNode)videoChild;
                                                            if (unitNode.Obj.src_file_path == this.convertSrcName)
                                                            {
                                                                unitNode.IsConvertFinish = 0x05aa;
                                                                unitNode.Obj.file_path = this.convertDestName;
                                                                unitNode.Progress = 100;
                                                                unitNode.IsBeingConverted = false;
                                                                unitNode.Obj.source = 0x65;
                                                                videoNode.Obj.video_unit[j].file_path = this.convertDestName;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }


                            }
                        }
                    }
                    this.Completed();
                }
                else
                {
                    if (this.convertVideoUnitNode != null)
                    {
                        this.convertVideoUnitNode.IsConvertFinish = 0x5b4;
                        this.convertVideoUnitNode.IsBeingConverted = true;
                        this.convertVideoUnitNode.Progress = 100;
                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                        }
                    }
                    this.Completed();
                }
                timer.Dispose();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnConvertVideo >> ERROR>{0:s}", exception.Message);
            }
        }

        private void OnGetVideoConvertProgress(object csguid)
        {
            try
            {
                // The percentage comes from a fraction in the range 0 to 1. A value of exactly 100
                // marks the node finished.
                int i = (int)(LedScreen.GetVideoTransPercent() * 100f);
                if (this.convertVideoUnitNode != null)
                {
                    // Only a reading of exactly 100 sets 0x5aa. For example, a fraction of 0.995
                    // gives (int)99.5 = 99, which keeps 0x457.
                    this.convertVideoUnitNode.IsConvertFinish = i == 100 ? 0x5aa : 0x457;
                    this.convertVideoUnitNode.IsBeingConverted = i == 100;
                    this.convertVideoUnitNode.Progress = i;
                    if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                    {
                        this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnGetVideoConvertProgress >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Runs ffmpeg for the current job and blocks until it exits, then calls Completed. Any
        /// exception before that is only logged, so Completed and ConvertNext are not reached.
        /// </summary>
        public void ConvertVideo(EncodeConvetInfo encodeconvert_info, bool isQsv = true)
        {
            try
            {
                // The unit's file_path is pointed at the output before ffmpeg starts, so it keeps
                // that path even if the conversion fails. A null unit node throws here and the
                // catch only logs it.
                this.convertVideoUnitNode.Obj.file_path = encodeconvert_info.dstname;
                Process ffmpegProcess = new Process();

                bool isQSV = false;
                // A copy of ffmpeg under new_ffmpeg is used whenever it exists. Otherwise the one
                // under lib is used.
                if (System.IO.File.Exists($@"{GobalData.appPath}\new_ffmpeg\ffmpeg.exe"))
                {
                    logger.Info($@"{GobalData.appPath}\new_ffmpeg\ffmpeg.exe" + "begin convert");
                    ffmpegProcess.StartInfo.FileName = $@"{GobalData.appPath}\new_ffmpeg\ffmpeg.exe";
                    isQSV = true;

                    // The new_ffmpeg path floors the size to a multiple of 16 again. isQSV is set
                    // back to false, so h264 is always used even when the isQsv parameter is true.
                    if (encodeconvert_info.Video_w % 16 != 0)
                    {
                        int remainder = encodeconvert_info.Video_w % 16;
                        encodeconvert_info.Video_w = encodeconvert_info.Video_w - remainder;
                    }

                    if (encodeconvert_info.Video_h % 16 != 0)
                    {
                        int remainder = encodeconvert_info.Video_h % 16;
                        encodeconvert_info.Video_h = encodeconvert_info.Video_h - remainder;
                    }

                    isQSV = false;
                }
                else 
                {
                    // On this path the size is not floored again. It relies on the multiple-of-16
                    // step already done in OnVideoConvert.
                    logger.Info($@"{GobalData.appPath}\lib\ffmpeg.exe"+"begin convert");
                    ffmpegProcess.StartInfo.FileName = $@"{GobalData.appPath}\lib\ffmpeg.exe";
                    isQSV = false;
                }

                // Each ffmpeg option must stay separated by a space. The space sits before the
                // closing quote of the input path, so that quote ends up inside the path string
                // passed to ffmpeg. Only when Video_Maxrate is 1 does the string add -maxrate at
                // 1.2x the bitrate and -bufsize equal to the bitrate. For example, a bitrate of
                // 890 gives "-b:v 890k -maxrate 1068k -bufsize 890k".
                string Arguments = "-i \"" + encodeconvert_info.srcname + " \" -metadata title=\"" +
                    encodeconvert_info.title + "\"  -ac 2 -b:a 128k -ar " +
                    encodeconvert_info.Audio_SampleRate +
                    (isQSV ? " -acodec aac -vcodec h264_qsv -r " : " -acodec aac -vcodec h264 -r ") +
                    encodeconvert_info.Video_FPS + " -y -s " + encodeconvert_info.Video_w + "x" +
                    encodeconvert_info.Video_h + " -b:v " + encodeconvert_info.Video_bitrate + (encodeconvert_info.Video_Maxrate != 1 ? "k " : "k -maxrate " + encodeconvert_info.Video_Maxrate_bitrate + "k -bufsize " + encodeconvert_info.Video_Maxrate_buffsize + "k ") + "\"" + encodeconvert_info.dstname + "\" ";

                // The gif check here reads the extension of srcname, the encoder input, rather
                // than the unit node's path.
                String tmpExtStr = Path.GetExtension(encodeconvert_info.srcname);
                // Gif input is forced to the gif demuxer and audio is dropped with -an.
                if (tmpExtStr.ToLower().Equals(".gif"))
                {
                    // The gif argument string has no -ac, -b:a, -ar or -acodec options. In their
                    // place, -an drops audio. The size, bitrate and maxrate parts are built the
                    // same way as above.
                    Arguments = "-f gif -i \"" + encodeconvert_info.srcname + " \" -metadata title=\"" +
                        encodeconvert_info.title + "\" " +
                        (isQSV ? " -an -vcodec h264_qsv -r " : " -an -vcodec h264 -r ") +
                        encodeconvert_info.Video_FPS + " -y -s " + encodeconvert_info.Video_w + "x" +
                        encodeconvert_info.Video_h + " -b:v " + encodeconvert_info.Video_bitrate + (encodeconvert_info.Video_Maxrate != 1 ? "k " : "k -maxrate " + encodeconvert_info.Video_Maxrate_bitrate + "k -bufsize " + encodeconvert_info.Video_Maxrate_buffsize + "k ") + "\"" + encodeconvert_info.dstname + "\" ";
                }

                logger.InfoFormat("ConvertVideo >> arg: >{0:s}", Arguments);

                ffmpegProcess.StartInfo.Arguments = Arguments;
                // UseShellExecute must be false for the stream redirection to work. With shell
                // execution off, the RunAs verb set below does not apply.
                ffmpegProcess.StartInfo.UseShellExecute = false;
                ffmpegProcess.StartInfo.RedirectStandardError = true;
                // Only stderr is read, through Output. ffmpeg writes its log and progress lines to
                // stderr.
                ffmpegProcess.StartInfo.RedirectStandardInput = true;
                ffmpegProcess.StartInfo.RedirectStandardOutput = true;
                ffmpegProcess.StartInfo.CreateNoWindow = true;
                ffmpegProcess.StartInfo.Verb = "RunAs";
                ffmpegProcess.ErrorDataReceived += new DataReceivedEventHandler(this.Output);
                ffmpegProcess.Start();
                ffmpegProcess.BeginErrorReadLine();
                // This blocks the calling thread until ffmpeg exits. Completed then judges success
                // only by whether the output file exists and is non-empty.
                ffmpegProcess.WaitForExit();
                // Close and Dispose run only after ffmpeg has exited.
                ffmpegProcess.Close();
                ffmpegProcess.Dispose();
                this.Completed();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("ConvertVideo >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Applies a given percentage to the unit. Only 100 marks the unit as finished. Output
        /// calls this with its line-count estimate, and Completed calls it with 100.
        /// </summary>
        private void OnCalculationUpdateConvertProgress(int apts)
        {
            try
            {
                if (this.convertVideoUnitNode != null)
                {
                    this.convertVideoUnitNode.IsConvertFinish = apts == 100 ? 0x5aa : 0x457;
                    this.convertVideoUnitNode.IsBeingConverted = apts == 100;
                    this.convertVideoUnitNode.Progress = apts;
                    if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                    {
                        this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnGetVideoConvertProgress >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Called for each stderr line from ffmpeg, on a thread other than the one blocked in
        /// WaitForExit. All three branches log the line the same way.
        /// </summary>
        private void Output(object sendProcess, DataReceivedEventArgs output)
        {
            if (!string.IsNullOrEmpty(output.Data))
            {
                string str = output.Data;
                if (str.Contains("Duration"))
                {
                    logger.InfoFormat("ConvertInfor: > {0:s}", output.Data);
                }
                else if (str.ToLower().Contains("error"))
                {
                    logger.InfoFormat("ConvertInfor: > {0:s}", output.Data);
                }
                else
                {
                    logger.InfoFormat("ConvertInfor: > {0:s}", output.Data);
                }
                // A non-gif source reaches ffmpeg only when index 9 forced gif mode. The progress
                // shown is the value before the increment, so the first line shows 0 and later
                // jobs start at 70.
                if (this.convertVideoUnitNode != null)
                {
                    //判断gif转换单独搞个进度条
                    String tmpExtStr=Path.GetExtension(convertVideoUnitNode.Obj.src_file_path);
                    // Non-gif progress is estimated from stderr line count, 1% per line, held at
                    // 70 until Completed reports 100. The counter is never reset between files.
                    if (!tmpExtStr.ToLower().Equals(".gif")) {
                        this.OnCalculationUpdateConvertProgress(this.process);
                        this.process++;
                        if (this.process > 70)
                        {
                            this.process = 70;
                        }
                    }    
                        
                    
                }
            }
        }

        /// <summary>
        /// The native media conversion is stopped and the active-file markers are cleared. The
        /// partial output file is left in place.
        /// </summary>
        private void StopConvert()
        {
            this.converting = false;
            this.currentFile = null;
            int ret = YBLedContentData.stopMediaFile();
            try
            {
                if (File.Exists(this.convertDestName))
                {
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("StopConvert >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Decides the job's outcome from the output file. When the file is missing or empty, the
        /// job is re-queued at the front, or after enough retries the unit is marked failed.
        /// Otherwise a conversion record is added and the queue advances.
        /// </summary>
        private void Completed()
        {
            try
            {
                // The unit's grandparent must be a ProgramInfoNode, otherwise the cast throws
                // before any state is updated.
                ProgramInfoNode parentProgram = (ProgramInfoNode)this.convertVideoUnitNode.Parent.Parent;


                //再啥在检查文件是转换过来的文件
                if (!File.Exists(convertDestName) || UtiltsHelper.FileSize(convertDestName) <= 0)
                {
                    //文件大小为0 文件重新加载到文件列表开始转换，重试次数超过10次则为失败
                    if (AgainCount > 10)
                    {
                        // Retries count up from 0. The check fails only once AgainCount has
                        // reached 11, so a job gets 11 retries and is marked failed on its twelfth
                        // failed check.
                        AgainCount = 0;
                        // 0x5b6 differs from the 0x5b4 that is set when a native call fails to
                        // start or returns an error.
                        this.convertVideoUnitNode.IsConvertFinish = 0x5b6;
                        this.convertVideoUnitNode.Obj.file_path = this.convertDestName;
                        this.convertVideoUnitNode.Progress = 100;
                        this.convertVideoUnitNode.IsBeingConverted = false;
                        this.convertVideoUnitNode.Obj.source = 0x65;
                        VideoView1 selectedPropView = null;
                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            selectedPropView = (VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            this.convertVideoUnitNode.ConvertProgress(selectedPropView);
                        }
                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];

                            foreach (object groupChild in groupNode.Children)
                            {
                                ScreenNode screenNode;
                                if (groupChild is ScreenNode)
                                {
                                    screenNode = (ScreenNode)groupChild;
                                    foreach (object screenChild in screenNode.Children)
                                    {
                                        ProgramInfoNode programNode;
                                        if (screenChild is ProgramInfoNode)
                                        {
                                            programNode = (ProgramInfoNode)screenChild;
                                            ProgramInfoNode programClone = (ProgramInfoNode)programNode.Clone();
                                            foreach (object programChild in programClone.Children)
                                            {
                                                VideoNode videoNode;
                                                if (programChild is VideoNode)
                                                {
                                                    videoNode = (VideoNode)programChild;
                                                    for (int j = 0; j < videoNode.Children.Count; j++)
                                                    {
                                                        object videoChild = videoNode.Children[j];
                                                        if (videoChild is VideoUnitNode)
                                                        {
                                                            VideoUnitNode unitNode = (VideoUnitNode)videoChild;
                                                            if (unitNode.Obj.src_file_path == this.convertSrcName)
                                                            {
                                                                unitNode.IsConvertFinish = 0x5b6;
                                                                unitNode.Obj.file_path = this.convertDestName;
                                                                unitNode.Progress = 100;
                                                                unitNode.IsBeingConverted = false;
                                                                unitNode.Obj.source = 0x65;
                                                                videoNode.Obj.video_unit[j].file_path = this.convertDestName;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }


                            }
                        }
                        ConvertNext();
                        return;
                    }
                    else
                    {
                        AgainCount++;
                        // Index 10 is the isSendProgram flag. Setting it to 1 makes the retry call
                        // ConvertVideo with isQsv false.
                        convertInfoList[10] = 1;
                        // The failed item is re-queued at the front under its unique_identifier.
                        // It is attempted again immediately, up to the AgainCount limit.
                        GobalData.Poem.InsertFile(this.convertVideoUnitNode.Obj.unique_identifier, this.convertSrcName, this.convertInfoList);

                        if (this.isForceConvert)
                        {
                            this.forceConvertFinish = true;
                            this.currentFile = null;
                            Thread.Sleep(1500);
                        }
                        else
                        {
                            this.converting = false;
                            this.currentFile = null;
                        }
                        this.ConvertNext();
                        return;
                    }
                }

                // Reaching this point means the output exists and is non-empty. The retry counter
                // is cleared, and the conversion is recorded so it can be reused.
                AgainCount = 0;
                // The record carries everything needed to find this output again: the hash, the
                // group, screen and program ids and names, the source and output paths, and the
                // force details.
                ConvertType item = new ConvertType();
                long filesize = 0;
                // The id is the MD5 hash of the output file's contents, computed by
                // FormPublicMethod.
                item.id = FormPublicMethod.OnGetMD5HashFromFile(this.convertDestName, out filesize);
                item.group_id = this.convertScreenNode.Obj.root_unique_identifier;
                item.group_name = this.convertScreenNode.Obj.root_name;
                item.screen_id = this.convertScreenNode.Obj.unique_identifier;
                item.screen_name = this.convertScreenNode.Obj.name;
                item.program_name = parentProgram.Obj.name;
                item.program_id = parentProgram.Obj.unique_identifier;
                item.src_name = this.convertSrcName;
                item.convert_name = this.convertDestName;
                item.is_force = this.isForceConvert ? 1 : 0;
                VideoNode result = (VideoNode)this.convertVideoUnitNode.Parent;
                // This uses the same w*h format that OnVideoConvert passes to
                // OnCheckConvertVideoExist for forced jobs, so a later forced lookup can compare
                // against this record.
                item.force_info = this.isForceConvert ? result.Obj.w + "*" + result.Obj.h : "";
                this.convertVideoUnitNode.Obj.file_path = this.convertDestName;
                // The device types 344, 600, 856 and 33624 form the same set that OnVideoConvert
                // treats specially for sizing. Only the other types in the 8280 to 42768 range get
                // style "2".
                if (((convertScreenNode.Obj.device_type == 344) || (convertScreenNode.Obj.device_type == 600) || (convertScreenNode.Obj.device_type == 856) || (convertScreenNode.Obj.device_type == 33624)))
                {
                    // For example, device type 600 gets "1", 9000 gets "2", and 100 gets "0".
                    item.convert_style = "1";
                }
                else if (convertScreenNode.Obj.device_type >= 8280 && convertScreenNode.Obj.device_type <= 42768)
                {
                    item.convert_style = "2";
                }
                else
                {
                    item.convert_style = "0";
                }
                // Here the record is only added to the in-memory list. OnConvertState also saves
                // the list to ConvertVideoXmlPath.
                GobalData.ConvertInfos.Items.Add(item);
                // For a forced conversion, converting stays true and forceConvertFinish signals
                // completion to ConvertNext. The 1.5 s sleep runs on the calling thread.
                if (this.isForceConvert)
                {
                    this.forceConvertFinish = true;
                    this.currentFile = null;
                    Thread.Sleep(1500);
                }
                else
                {
                    this.converting = false;
                    this.currentFile = null;
                }
                // Progress is forced to 100 before moving on, because the Output handler caps its
                // own estimate at 70.
                OnCalculationUpdateConvertProgress(100);
                this.ConvertNext();
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("Completed >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Sets a running state for any given value, including 100, so this never marks the unit
        /// finished.
        /// </summary>
        internal void OnUpdateProcess(int apts)
        {
            try
            {
                if (this.convertVideoUnitNode != null)
                {
                    this.convertVideoUnitNode.IsConvertFinish = 0x457;
                    this.convertVideoUnitNode.IsBeingConverted = true;
                    this.convertVideoUnitNode.Progress = apts;
                    if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                    {
                        this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnUpdateProcess >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Handles the native layer's state report. State 1 marks the unit and its matching units
        /// as done, records and saves the conversion, and advances the queue. Any other value does
        /// nothing.
        /// </summary>
        internal void OnConvertState(int astate)
        {
            try
            {
                // Only state 1, finished, is handled here. The record is added and saved to the
                // XML at once, and queued for the main form.
                if (astate == 1)
                {
                    if (this.convertVideoUnitNode != null)
                    {
                        this.convertVideoUnitNode.IsConvertFinish = 0x5aa;
                        this.convertVideoUnitNode.Obj.file_path = this.convertDestName;
                        this.convertVideoUnitNode.Progress = 100;
                        this.convertVideoUnitNode.IsBeingConverted = false;
                        this.convertVideoUnitNode.Obj.source = 0x65;
                        VideoView1 selectedPropView = null;

                        if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                        {
                            selectedPropView = (VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView;
                            this.convertVideoUnitNode.ConvertProgress(selectedPropView);
                        }
                        for (int i = 0; i < GobalData.ScreenNodes[0].Children.Count; i++)
                        {
                            GroupNode groupNode = (GroupNode)GobalData.ScreenNodes[0].Children[i];
                            foreach (object groupChild in groupNode.Children)
                            {
                                ScreenNode screenNode;
                                if (groupChild is ScreenNode)
                                {
                                    screenNode = (ScreenNode)groupChild;
                                    foreach (object screenChild in screenNode.Children)
                                    {
                                        ProgramInfoNode programNode;
                                        if (screenChild is ProgramInfoNode)
                                        {
                                            programNode = (ProgramInfoNode)screenChild;
                                            ProgramInfoNode programClone = (ProgramInfoNode)programNode.Clone();
                                            foreach (object programChild in programClone.Children)
                                            {
                                                VideoNode videoNode;
                                                if (programChild is VideoNode)
                                                {
                                                    videoNode = (VideoNode)programChild;
                                                    for (int j = 0; j < videoNode.Children.Count; j++)
                                                    {
                                                        object videoChild = videoNode.Children[j];
                                                        if (videoChild is VideoUnitNode)
                                                        {
                                                            VideoUnitNode unitNode = (VideoUnitNode)videoChild;
                                                            if (unitNode.Obj.src_file_path == this.convertSrcName)
                                                            {
                                                                unitNode.IsConvertFinish = 0x5aa;
                                                                unitNode.Obj.file_path = this.convertDestName;
                                                                unitNode.Progress = 100;
                                                                unitNode.IsBeingConverted = false;
                                                                unitNode.Obj.source = 0x65;
                                                                videoNode.Obj.video_unit[j].file_path = this.convertDestName;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        ProgramInfoNode parentProgram = (ProgramInfoNode)this.convertVideoUnitNode.Parent.Parent;
                        ConvertType item = new ConvertType();
                        long filesize = 0;
                        item.id = FormPublicMethod.OnGetMD5HashFromFile(this.convertDestName, out filesize);
                        item.group_id = this.convertScreenNode.Obj.root_unique_identifier;
                        item.group_name = this.convertScreenNode.Obj.root_name;
                        item.screen_id = this.convertScreenNode.Obj.unique_identifier;
                        item.screen_name = this.convertScreenNode.Obj.name;
                        item.program_name = parentProgram.Obj.name;
                        item.program_id = parentProgram.Obj.unique_identifier;
                        item.src_name = this.convertSrcName;
                        item.convert_name = this.convertDestName;
                        item.is_force = this.isForceConvert ? 1 : 0;
                        VideoNode result = (VideoNode)this.convertVideoUnitNode.Parent;
                        item.force_info = this.isForceConvert ? result.Obj.w + "*" + result.Obj.h : "";
                        if (((convertScreenNode.Obj.device_type == 344) || (convertScreenNode.Obj.device_type == 600) || (convertScreenNode.Obj.device_type == 856) || (convertScreenNode.Obj.device_type == 33624)))
                        {
                            item.convert_style = "1";
                        }
                        else if (convertScreenNode.Obj.device_type >= 8280 && convertScreenNode.Obj.device_type <= 42768)
                        {
                            item.convert_style = "2";
                        }
                        else
                        {
                            item.convert_style = "0";
                        }
                        GobalData.ConvertInfos.Items.Add(item);
                        GobalData.ConvertInfos.SaveToFile(GobalData.ConvertVideoXmlPath);
                        // The screen and unit nodes are passed to the main form's
                        // finishConvertQueue as a two-element object array.
                        object[] args = new object[] { convertScreenNode, convertVideoUnitNode };
                        GobalData.MainForm.finishConvertQueue.Enqueue(args);
                        this.convertFinishSrcName.Add(this.convertSrcName);
                    }
                    // These resets run even when the unit node is null. In that case no record is
                    // made, but the queue still advances.
                    this.currentFile = null;
                    this.converting = false;
                    this.ConvertNext();
                    // The program is marked unsaved after advancing, because file paths in its
                    // nodes have changed.
                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnConvertState >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Stores the reported total time on the unit unchanged and refreshes the selected view.
        /// </summary>
        internal void OnConvertTime(int lpts)
        {
            try
            {
                if (this.convertVideoUnitNode != null)
                {
                    this.convertVideoUnitNode.TotalTime = lpts;
                    if ((GobalData.MainForm.LeftView.treePanelView.SelectedPropView as VideoView1) != null)
                    {
                        this.convertVideoUnitNode.ConvertProgress((VideoView1)GobalData.MainForm.LeftView.treePanelView.SelectedPropView);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnConvertTime >> ERROR>{0:s}", exception.Message);
            }
        }

        /// <summary>
        /// Finds the size of a video by running ffmpeg with only an input and reading the first
        /// size pattern in its stderr. Any failure gives -1 for both width and height.
        /// </summary>
        public void GetMovWidthAndHeight(string videoFilePath, out int width, out int height)
        {
            try
            {
                // A missing file or empty stderr does not return early, so the regex still runs.
                // On an empty or null error, the match fails or throws, and both cases yield -1.
                if (!File.Exists(videoFilePath))
                {
                    width = -1;
                    height = -1;
                }

                // the program's folder: under Mono the process's main module is the mono runtime itself
                var ffmpegPath = GobalData.appPath + @"\ffmpeg.exe";

                // ffmpeg given only "-i" and no output prints the input's stream details to stderr
                // and exits. The ffmpeg path here is the program folder, not lib or new_ffmpeg.
                ExecuteCommand(ffmpegPath, $@"-i ""{videoFilePath}""", out var _, out var error);

                if (string.IsNullOrEmpty(error))
                {
                    width = -1;
                    height = -1;
                }

                // The first NxM pair of 2 to 4 digits in ffmpeg's stderr is taken as the size. An
                // earlier match, such as one in stream metadata, would be picked up first.
                var reg = new Regex(@"(\d{2,4})x(\d{2,4})", RegexOptions.Compiled);
                // For example, a stderr line containing "Video: h264, yuv420p, 1920x1080" matches
                // with groups "1920" and "1080".
                var match = reg.Match(error);

                if (match.Success)
                {
                    // Each group holds only 2 to 4 digits, so int.Parse cannot fail or overflow
                    // here.
                    width = int.Parse(match.Groups[1].Value);
                    height = int.Parse(match.Groups[2].Value);
                    return;
                }

                width = -1;
                height = -1;
                return;
            }
            catch (Exception)
            {
                width = -1;
                height = -1;
            }
        }

        /// <summary>
        /// Both streams are read asynchronously so that neither pipe fills and stalls the process.
        /// Lines are concatenated without separators. Any failure returns null for both outputs.
        /// </summary>
        static void ExecuteCommand(string fileName, string arguments, out string output, out string error)
        {
            // Runs the given program with the given arguments and waits for it to finish. Whatever
            // it wrote to stdout and stderr is returned as two strings.
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = fileName;
                p.StartInfo.Arguments = arguments;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;

                string outputData = string.Empty;
                string errorData = string.Empty;

                p.OutputDataReceived += (ss, ee) =>
                {
                    // The final event for each stream carries null Data, and adding null to a
                    // string leaves it unchanged.
                    outputData += ee.Data;
                };

                p.ErrorDataReceived += (ss, ee) =>
                {
                    errorData += ee.Data;
                };

                p.Start();

                p.BeginOutputReadLine();
                p.BeginErrorReadLine();

                // There is no timeout, so this blocks until the process exits. Once it returns,
                // the two strings hold the output read from the streams.
                p.WaitForExit();

                p.Close();

                output = outputData;
                error = errorData;
            }
            catch (Exception)
            {
                output = null;
                error = null;
            }
        }
    }
}
