/*
 * Prepares a screen's programs for a device and sends them over FTP. Execute logs in, creates the
 * task, lists, programs, share and batchs folders under one root folder, and reads the names
 * already in the share folder. For each checked program with items it works on a clone: Analysis
 * stores each media file under its MD5 hash and writes the program XML into the folder held in
 * pinPath, and Execute then sends that XML and a playlist that grows with each program. Both
 * methods add entries to the shared task object tt and to MD5List. Execute must set pinPath before
 * each Analysis call. When CreateTask is 1, the entries are saved as a task file and sent, and
 * TaskPath, ListPath, TaskID and TaskXmlSize hold the results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UIA.Utils;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.Utils.Helper;

namespace LedshowYQ.ftp
{
    /// <summary>
    /// 节目上传 -- FTP方式
    /// </summary>
    public class ProgramUploads:ITask
    {
        #region Logger
        /// <summary>
        /// Logger for this class
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(ProgramUploads));
        #endregion

        /// <summary>
        /// Used only at the end of Analysis, to write the finished clone of a program to its XML
        /// file in pinPath.
        /// </summary>
        private LedshowYQ.Model.NodeHelper helper = null;
        /// <summary>
        /// Local staging root, built from two global paths and created in the constructor if
        /// missing. Each program clone gets a subfolder here named by its identifier, and the
        /// screen's playlist file sits directly in this folder.
        /// </summary>
        private string tempPath = null;
        /// <summary>
        /// Folder of the program clone being handled, ending in a backslash. Execute sets it before
        /// every Analysis call. Analysis reads it for rendered PNG and matrix files and for the
        /// program XML, and Execute reads it for the task file.
        /// </summary>
        private string pinPath = null;

        /// <summary>
        /// Root of the task document. It receives tt once, just before the task file is saved, and
        /// only when CreateTask is 1.
        /// </summary>
        Alrerel.Xml.RootTask rt = null;
        /// <summary>
        /// Collects one entry for every file sent by Analysis and Execute, in the order they are
        /// sent. Nothing in this class clears it, so a second Execute on the same instance keeps
        /// adding to the first run's entries.
        /// </summary>
        Alrerel.Xml.TaskType tt = null;

        #region
        /// <summary>
        /// Carries the FTP session. Execute connects it, Analysis and Execute pass folders and
        /// files to it, and CancelUpload and QuitImmediately forward to it. The third OnAddFile
        /// argument is true for the program, playlist and task XML files and false for media files.
        /// </summary>
        public FtpUtilsForComm FTPComm { get; set; }
        #endregion

        #region
        private LedNetPropertyInfo mWorkSpace;

        /// <summary>
        /// Its propertyVal names the FTP root folder when CreateTask is not 1. Execute and Analysis
        /// both read it, so the two build the same share path.
        /// </summary>
        public LedNetPropertyInfo WorkSpace
        {
            get { return this.mWorkSpace; }
            set { this.mWorkSpace = value; }
        }
        #endregion

        #region
        private LedshowYQ.Model.ScreenNode screenNode = null;

        /// <summary>
        /// The screen to send. Execute reads its FTP address, port and network mode, its size and
        /// device type, its barcode or seq_id, its background picture and its child programs. It
        /// must be set before Execute runs.
        /// </summary>
        public LedshowYQ.Model.ScreenNode ScreenNode
        {
            get { return this.screenNode; }
            set { this.screenNode = value; }
        }
        #endregion

        #region
        private string mListPath;

        /// <summary>
        /// After each playlist upload it holds the device-relative name of that version
        /// ("/lists/&lt;md5&gt;.xml"). After Execute it names the last and fullest version.
        /// </summary>
        public string ListPath
        {
            get { return this.mListPath; }
            set { this.mListPath = value; }
        }
        #endregion

        #region
        private string mTaskPath;

        /// <summary>
        /// Set only when CreateTask is 1: the full FTP path of the uploaded task file,
        /// ".../task/&lt;md5&gt;.xml".
        /// </summary>
        public string TaskPath
        {
            get { return this.mTaskPath; }
            set { this.mTaskPath = value; }
        }
        #endregion

        #region
        private int mTaskID;

        /// <summary>
        /// Set only when CreateTask is 1, from the numeric id given to tt.
        /// </summary>
        public int TaskID
        {
            get { return this.mTaskID; }
            set { this.mTaskID = value; }
        }
        #endregion

        #region
        private int mCreateTask;

        /// <summary>
        /// Chooses the layout. A value of 1 places the tree under a folder named after the device
        /// and gives task entries full FTP paths. Any other value places the tree under
        /// WorkSpace.propertyVal and gives entries device paths such as "/share/&lt;md5&gt;.png".
        /// </summary>
        public int CreateTask
        {
            get { return this.mCreateTask; }
            set { this.mCreateTask = value; }
        }
        #endregion

        #region
        private long mTaskXmlSize;

        /// <summary>
        /// Set only when CreateTask is 1, as the length in bytes of the saved task file.
        /// </summary>
        public long TaskXmlSize
        {
            get { return this.mTaskXmlSize; }
            set { this.mTaskXmlSize = value; }
        }
        #endregion

        #region
        private IDictionary<string, long> mMD5;

        /// <summary>
        /// Maps each content hash to the file's size in bytes. For a hash that repeats, the first
        /// size is kept, except for playlist hashes, whose entry is replaced each time.
        /// </summary>
        public IDictionary<string, long> MD5List
        {
            get { return mMD5; }
            set { mMD5 = value; }
        }
        #endregion

        IList<string> list = null;
        /// <summary>
        /// Replaced in Execute by the result of OnGetDirFile on the share folder. Analysis tests it
        /// with Contains against the bare hash string, without any extension, so only entries in
        /// that exact form cause a file to be skipped.
        /// </summary>
        public IList<string> ShareMD5List
        {
            get
            {
                return list;
            }

            set
            {
                list = value;
            }
        }

        /// <summary>
        /// Creates the FTP helper, node helper, task objects and empty hash collections, then makes
        /// sure the staging folder exists. Directory.CreateDirectory also creates any missing
        /// parent folders.
        /// </summary>
        public ProgramUploads()
        {
            FTPComm = new FtpUtilsForComm();

            helper = new LedshowYQ.Model.NodeHelper();

            // Plain string concatenation with no separator added, so the two global parts must
            // already join into a valid folder path.
            tempPath = GobalData.ProjectPath + GobalData.projectFtpPath;
            tt = new Alrerel.Xml.TaskType();
            rt = new Alrerel.Xml.RootTask();

            MD5List = new Dictionary<string, long>();

            ShareMD5List = new List<string>();

            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
        }

        /// <summary>
        /// Prepares one program for upload. Each media item is hashed and queued under share/ using
        /// its MD5 as the file name, each path in the program is changed to its device form
        /// (/share/&lt;md5&gt;.&lt;ext&gt;), a task entry is added to tt, and the program XML is
        /// written to pinPath. Returns false when the work is cancelled or an exception occurs;
        /// after an exception the FTP link is closed.
        /// </summary>
        private bool Analysis(LedshowYQ.Model.ProgramInfoNode pin, string fileNamePK, string programIndx, string programsPath)
        {
            // With CreateTask 1 the share folder is the one under the device folder named by
            // fileNamePK. This must match sharePath in Execute, or media would go to a different
            // tree.
            string addPath = "";
            if (CreateTask == 1)
            {
                addPath = @"/" + fileNamePK + "/onbonbx/share/";
            }
            else
            {
                // fileNamePK is not used on this branch; only the workspace value names the root.
                addPath = @"/" + WorkSpace.propertyVal + "/onbonbx/share/";
            }

            try
            {
                // The cast assumes the program's parent is a ScreenNode. If it is not, the cast
                // throws and the catch returns false.
                LedshowYQ.Model.ScreenNode screen = (LedshowYQ.Model.ScreenNode)pin.Parent;

                // Creates the program's own folder on the server (for example
                // ".../programs/program_0") before Execute sends the program XML into it.
                // programsPath already ends with a slash.
                FTPComm.OnAddFolder(programsPath + programIndx);

                // Each child is matched by its node type, and a child of any type not tested below
                // is left unchanged and sends nothing. The cases differ in how file paths are
                // found, whether a file can be skipped, and how order is counted.
                foreach (object child in pin.Children)
                {
                    if (child is LedshowYQ.Model.PictureNode)
                    {
                        LedshowYQ.Model.PictureNode pn = (LedshowYQ.Model.PictureNode)child;
                        Alrerel.Xml.PictureType pt = pn.Obj;

                        // Saves the window type before the conversion so that two of the
                        // reverse-order branches below can restore it.
                        int window_type = pt.window_type;

                        //ConvertFileToPic
                        List<Alrerel.Xml.PictureUnitType> pus = LedshowYQ.Utils.UtiltsHelper.ConvertFileToPic(pinPath, pt, 0, pt.w, pt.h, false);
                        // When the conversion gives nothing, the picture is skipped before its
                        // Items are cleared, so the program XML keeps the original units with
                        // their local paths.
                        if (pus == null)
                        {
                            logger.InfoFormat("Execute >> ConvertFileToPic>{0:s} >> OR Weather is null", "false");
                            continue;
                        }
                        // The converted units replace the original items, so the program XML lists
                        // only the units that came out of the conversion.
                        pt.Items.Clear();

                        // For window type 5 with effect 45 or 4, and for types 101 and 100 with
                        // effect 47 or 6, the units are added in reverse order. Any other case
                        // keeps the original order.
                        if (pt.window_type == 5 && (pus[0].display_effects == (int)PictureDisplayType.DISPLAY_LEFT_TIGHT || pus[0].display_effects == (int)PictureDisplayType.HORIZONTAL_SHIFT))
                        {
                            for (int j = (pus.Count - 1); j >= 0; j--)
                            {
                                // Identifiers are given here in the reverse branches and again in
                                // the order loop below, so each unit has one before it is written,
                                // whichever branch ran.
                                Alrerel.Xml.PictureUnitType p = pus[j];
                                if (string.IsNullOrEmpty(p.unique_identifier))
                                {
                                    p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                }
                                pt.Items.Add(pus[j]);
                            }
                        }
                        else if (pt.window_type == (int)WindowTypeEnum.WINDOW_STUDY && (pus[0].display_effects == (int)PictureDisplayType.DISPLAY_LOOP_LEFT || pus[0].display_effects == (int)PictureDisplayType.DISPLAY_SUB_PAGE_LEFT))
                        {
                            for (int j = (pus.Count - 1); j >= 0; j--)
                            {
                                Alrerel.Xml.PictureUnitType p = pus[j];
                                if (string.IsNullOrEmpty(p.unique_identifier))
                                {
                                    p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                }
                                pt.Items.Add(pus[j]);
                            }
                            // These lines write back the window_type that was saved before the
                            // conversion, since the conversion may have changed it.
                            pt.window_type = window_type;
                        }
                        else if (pt.window_type == (int)WindowTypeEnum.WINDOW_FREEZE && (pus[0].display_effects == (int)PictureDisplayType.DISPLAY_LOOP_LEFT || pus[0].display_effects == (int)PictureDisplayType.DISPLAY_SUB_PAGE_LEFT))
                        {
                            for (int j = (pus.Count - 1); j >= 0; j--)
                            {
                                Alrerel.Xml.PictureUnitType p = pus[j];
                                if (string.IsNullOrEmpty(p.unique_identifier))
                                {
                                    p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                }
                                pt.Items.Add(pus[j]);
                            }
                            pt.window_type = window_type;
                        }
                        else
                        {
                            // This branch gives no identifiers; the order loop below fills in any
                            // that are missing.
                            for (int j = 0; j < pus.Count; j++)
                            {
                                pt.Items.Add(pus[j]);
                            }
                        }

                        // order is given after the reorder above, so it always counts 0, 1, 2 ...
                        // in the final list order.
                        int i = 0;
                        // Example: three converted units a, b, c in a reversed branch end up as c,
                        // b, a with order 0, 1, 2. In the default branch they keep a, b, c with
                        // order 0, 1, 2.
                        foreach (Alrerel.Xml.PictureUnitType p in pt.Items)
                        {
                            p.order = i;
                            if (string.IsNullOrEmpty(p.unique_identifier))
                            {
                                p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            }

                            //md5
                            long size = 0;
                            // The file is hashed at file_path as the conversion returned it, with
                            // no search of the project folders as for video and audio. The hash
                            // becomes the remote file name, so the same content is always stored
                            // under one name.
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(p.file_path, out size);
                            // A hash already in the map keeps its first size; identical files used
                            // twice add only one entry.
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }
                            // Path.GetExtension includes the leading dot (for example ".png") and
                            // returns an empty string when there is none, so the device name is
                            // "<md5>.png" or just "<md5>".
                            string pinDot = System.IO.Path.GetExtension(p.file_path);

                            // Cancelling returns false without disconnecting; only the catch below
                            // closes the link. Execute then returns false at once without calling
                            // QuitImmediately.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            // The skip applies only to pictures and table backgrounds; an empty
                            // share list means nothing is known on the server, so every file is
                            // sent.
                            if (ShareMD5List != null && ShareMD5List.Count > 0)
                            {
                                if (!ShareMD5List.Contains(md5))
                                {
                                    FTPComm.OnAddFile(p.file_path, addPath + md5 + pinDot, false);
                                }
                            }
                            else
                            {
                                FTPComm.OnAddFile(p.file_path, addPath + md5 + pinDot, false);
                            }

                            // The path is rewritten and the task entry is added even when the
                            // upload was skipped because the server already lists this hash.
                            p.file = @"/share/" + md5 + pinDot;

                            string path = "";
                            // Same choice as for every other media type: a full FTP path with
                            // CreateTask 1, otherwise the device-relative name just set in p.file.
                            if (CreateTask == 1)
                            {
                                path = addPath + md5 + pinDot;
                            }
                            else
                            {
                                path = p.file;
                            }

                            // The entry records the remote path, the fixed kind "share", the local
                            // source file and the screen settings.
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", p.file_path, screen.Obj, 0));
                            i++;
                        }

                        // A type 5 window is uploaded as type 1 once its units are built.
                        if (pt.window_type == 5)
                        {
                            pt.window_type = (int)WindowTypeEnum.WINDOW_PIC;
                        }
                    }
                    else if (child is LedshowYQ.Model.VideoNode)
                    {
                        LedshowYQ.Model.VideoNode vn = (LedshowYQ.Model.VideoNode)child;
                        // Only the unit files of a video are sent; the video element itself is
                        // kept as is, apart from its identifier and video_type.
                        Alrerel.Xml.VideoType pt = vn.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }

                        int i = 0;
                        // A video_type of 2 is sent as 0; any other value is left as it is.
                        if (pt.video_type == 2)
                        {
                            pt.video_type = 0;
                        }
                        // order is set from i before the file is looked for. A unit whose file is
                        // not found leaves i unchanged, so the next unit gets the same number.
                        // Example: units A (missing) and B both get order 0.
                        foreach (Alrerel.Xml.VideoUnitType p in pt.video_unit)
                        {
                            p.order = i;
                            if (string.IsNullOrEmpty(p.unique_identifier))
                            {
                                p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            }
                            // A play_time equal to link is reset to 0 before link is forced to 1.
                            if (p.play_time == p.link)
                            {
                                p.play_time = 0;
                            }
                            // Every video unit is sent with link 1, whatever value it had before.
                            p.link = 1;

                            // The file is looked for first at file_path and then under
                            // ProjectPath, the project folder and the two resource folders. Last,
                            // the same search is made with src_file_path. A video that is still not
                            // found is skipped without any log.
                            string fullPhyFnameTVWall = p.file_path;
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                fullPhyFnameTVWall = GobalData.ProjectPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectResourcePath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectResourcePicPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                fullPhyFnameTVWall = p.src_file_path;

                                if (!System.IO.File.Exists(fullPhyFnameTVWall))
                                {
                                    fullPhyFnameTVWall = GobalData.ProjectPath + p.src_file_path;
                                }
                                if (!System.IO.File.Exists(fullPhyFnameTVWall))
                                {
                                    fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectPath +p.src_file_path;
                                }
                                if (!System.IO.File.Exists(fullPhyFnameTVWall))
                                {
                                    fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectResourcePath + p.src_file_path;
                                }
                                if (!System.IO.File.Exists(fullPhyFnameTVWall))
                                {
                                    fullPhyFnameTVWall = GobalData.ProjectPath + GobalData.projectResourcePicPath + p.src_file_path;
                                }
                            }
                            if (!System.IO.File.Exists(fullPhyFnameTVWall))
                            {
                                // A skipped unit keeps its old file value and adds nothing to
                                // MD5List, the upload or tt.
                                continue;
                            }

                            //md5
                            long size = 0;
                            // The hash is taken from the file actually found, which may come from
                            // src_file_path, while the extension below still comes from file_path.
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(fullPhyFnameTVWall, out size);
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }
                            // The extension is whatever follows the last dot of file_path. A name
                            // with no dot uses the whole name as the extension.
                            string[] splstr = p.file_path.Split('.');

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            // Video files are sent whether or not ShareMD5List already holds their
                            // hash.
                            FTPComm.OnAddFile(fullPhyFnameTVWall, addPath + md5 + "." + splstr[splstr.Length - 1], false);

                            // Example: file_path "clip.mp4" with hash h gives "/share/h.mp4", even
                            // when the bytes were read from a src_file_path file with another
                            // extension.
                            p.file = @"/share/" + md5 + "." + splstr[splstr.Length - 1];

                            string path = "";
                            if (CreateTask == 1)
                            {
                                path = addPath + md5 + "." + splstr[splstr.Length - 1];
                            }
                            else
                            {
                                path = p.file;
                            }

                            // The task entry records file_path as the local source, not the path
                            // where the file was found.
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", p.file_path, screen.Obj, 0));
                            i++;
                        }
                    }
                    else if (child is LedshowYQ.Model.AudioNode)
                    {
                        LedshowYQ.Model.AudioNode an = (LedshowYQ.Model.AudioNode)child;
                        Alrerel.Xml.AudioType pt = an.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }

                        // Audio order counts down from the number of units (N, N-1, ... 1), the
                        // reverse of the other media, and starts at N, not N-1.
                        int i = pt.audio_unit.Count;
                        foreach (Alrerel.Xml.AudioUnitType p in pt.audio_unit)
                        {
                            // Audio units are all forced to link 1; unlike video, play_time is not
                            // changed.
                            p.link = 1;
                            p.order = i;
                            if (string.IsNullOrEmpty(p.unique_identifier))
                            {
                                p.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            }

                            // The search is the same as for video, but audio has no src_file_path
                            // fallback.
                            string fullPhyFname = p.file_path;
                            if (!System.IO.File.Exists(p.file_path))
                            {
                                fullPhyFname = GobalData.ProjectPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFname))
                            {
                                fullPhyFname = GobalData.ProjectPath + GobalData.projectPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFname))
                            {
                                fullPhyFname = GobalData.ProjectPath + GobalData.projectResourcePath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFname))
                            {
                                fullPhyFname = GobalData.ProjectPath + GobalData.projectResourcePicPath + p.file_path;
                            }
                            if (!System.IO.File.Exists(fullPhyFname))
                            {
                                // As with video, a missing file skips the decrement, so the next
                                // unit repeats the same order value.
                                continue;
                            }

                            //md5
                            long size = 0;
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(fullPhyFname, out size);
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }

                            string[] splstr = p.file_path.Split('.');

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            // Audio files are also sent without checking ShareMD5List.
                            FTPComm.OnAddFile(fullPhyFname, addPath + md5 + "." + splstr[splstr.Length - 1], false);

                            p.file = @"/share/" + md5 + "." + splstr[splstr.Length - 1];

                            string path = "";
                            if (CreateTask == 1)
                            {
                                path = addPath + md5 + "." + splstr[splstr.Length - 1];
                            }
                            else
                            {
                                path = p.file;
                            }

                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", p.file_path, screen.Obj, 0));
                            // Counting down in step with the units, so with three units found the
                            // orders are 3, 2, 1.
                            i--;
                        }
                    }
                    else if (child is LedshowYQ.Model.TimeNode)
                    {
                        LedshowYQ.Model.TimeNode tn = (LedshowYQ.Model.TimeNode)child;
                        Alrerel.Xml.TimeType pt = tn.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }

                        // Clocks, timers and sensors are drawn to a PNG and a .matrix file in the
                        // program's temp folder, named by the element's identifier, and then
                        // hashed like any other media.
                        string fileName = pinPath + (pt).unique_identifier + ".png";
                        string matrixFName = pinPath + (pt).unique_identifier + ".matrix";

                        string path = "";

                        // Only time windows of type 0 and 1 produce files; any other type is left
                        // without bg_pic or matrix.
                        if (pt.window_type == (int)WindowTypeEnum.WINDOW_COUNT)
                        {
                            // The render must come first, because it writes both of the files
                            // hashed below. Both files go into the clone's temp folder, so nothing
                            // from another program can overwrite them.
                            GobalData.PreviewMethod.OnGetTimePanelMatrixPNG(pt, fileName, matrixFName); //预览图片

                            //bg_pic md5
                            long size = 0;
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(fileName, out size);
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            // Rendered PNGs are sent without a ShareMD5List check.
                            FTPComm.OnAddFile(fileName, addPath + md5 + ".png", false);

                            pt.bg_pic = @"/share/" + md5 + ".png";

                            if (CreateTask == 1)
                            {
                                path = addPath + md5 + ".png";
                            }
                            else
                            {
                                path = pt.bg_pic;
                            }
                            // The task entry for the PNG records the rendered file in pinPath as
                            // its local source.
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", fileName, screen.Obj, 0));

                            //matrix md5
                            long matrixSize = 0;
                            // The matrix goes through the same steps as the PNG: hash, record,
                            // cancel check, send, rewrite the path, add a task entry.
                            string matrixMd5 = FormPublicMethod.OnGetMD5HashFromFile(matrixFName, out matrixSize);
                            if (!MD5List.ContainsKey(matrixMd5))
                            {
                                MD5List.Add(matrixMd5, matrixSize);
                            }
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            FTPComm.OnAddFile(matrixFName, addPath + matrixMd5 + ".matrix", false);

                            pt.matrix_path = @"/share/" + matrixMd5 + ".matrix";

                            if (CreateTask == 1)
                            {
                                path = addPath + matrixMd5 + ".matrix";
                            }
                            else
                            {
                                path = pt.matrix_path;
                            }
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));
                        }
                        else if (pt.window_type == (int)WindowTypeEnum.WINDOW_ECLIPSE)
                        {
                            // Same steps as the branch above, but with the other render method for
                            // this window type.
                            GobalData.PreviewMethod.OnGetLuarPanelMatrixPNG(pt, fileName, matrixFName);
                            //bg_pic md5
                            long size = 0;
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(fileName, out size);
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            FTPComm.OnAddFile(fileName, addPath + md5 + ".png", false);

                            pt.bg_pic = @"/share/" + md5 + ".png";
                            if (CreateTask == 1)
                            {
                                path = addPath + md5 + ".png";
                            }
                            else
                            {
                                path = pt.bg_pic;
                            }
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", fileName, screen.Obj, 0));

                            //matrix md5
                            long matrixSize = 0;
                            string matrixMd5 = FormPublicMethod.OnGetMD5HashFromFile(matrixFName, out matrixSize);
                            if (!MD5List.ContainsKey(matrixMd5))
                            {
                                MD5List.Add(matrixMd5, matrixSize);
                            }
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            FTPComm.OnAddFile(matrixFName, addPath + matrixMd5 + ".matrix", false);

                            pt.matrix_path = @"/share/" + matrixMd5 + ".matrix";
                            if (CreateTask == 1)
                            {
                                path = addPath + matrixMd5 + ".matrix";
                            }
                            else
                            {
                                path = pt.matrix_path;
                            }
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));
                        }
                    }
                    else if (child is LedshowYQ.Model.ClockNode)
                    {
                        LedshowYQ.Model.ClockNode cn = (LedshowYQ.Model.ClockNode)child;
                        Alrerel.Xml.ClockType pt = cn.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }

                        // Clocks are forced to link 1 before they are drawn.
                        pt.link = 1;

                        string fileName = pinPath + (pt).unique_identifier + ".png";
                        string matrixFName = pinPath + (pt).unique_identifier + ".matrix";
                        // Both files are always rendered. The matrix is only hashed and sent when
                        // the condition below holds.
                        GobalData.PreviewMethod.OnGetClockPanelMatrixPNG(pt, fileName, matrixFName);

                        string path = "";

                        //bg_pic md5
                        long size = 0;
                        string md5 = FormPublicMethod.OnGetMD5HashFromFile(fileName, out size);
                        if (!MD5List.ContainsKey(md5))
                        {
                            MD5List.Add(md5, size);
                        }

                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            return false;
                        }
                        FTPComm.OnAddFile(fileName, addPath + md5 + ".png", false);

                        // bg_pic now names the PNG in the device's share folder, which is what the
                        // program XML will contain.
                        pt.bg_pic = @"/share/" + md5 + ".png";

                        if (CreateTask == 1)
                        {
                            path = addPath + md5 + ".png";
                        }
                        else
                        {
                            path = pt.bg_pic;
                        }
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", fileName, screen.Obj, 0));

                        // The clock's matrix file is only sent when the date or the weekday is
                        // shown.
                        if (pt.ymd_enable == 1 || pt.week_enable == 1)
                        {
                            //matrix md5
                            long matrixSize = 0;
                            string matrixMd5 = FormPublicMethod.OnGetMD5HashFromFile(matrixFName, out matrixSize);
                            if (!MD5List.ContainsKey(matrixMd5))
                            {
                                MD5List.Add(matrixMd5, matrixSize);
                            }
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                return false;
                            }
                            FTPComm.OnAddFile(matrixFName, addPath + matrixMd5 + ".matrix", false);

                            // When the matrix is not sent, matrix_path keeps whatever value the
                            // clone already had.
                            pt.matrix_path = @"/share/" + matrixMd5 + ".matrix";

                            if (CreateTask == 1)
                            {
                                path = addPath + matrixMd5 + ".matrix";
                            }
                            else
                            {
                                path = pt.matrix_path;
                            }
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));
                        }
                    }
                    else if (child is LedshowYQ.Model.CountDownNode)
                    {
                        // A countdown is always drawn and sends both a PNG and a matrix, with no
                        // window-type test.
                        LedshowYQ.Model.CountDownNode cn = (LedshowYQ.Model.CountDownNode)child;
                        Alrerel.Xml.CountDownType pt = cn.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }
                        pt.link = 1;
                        // An empty target date or time becomes the current date or time; any other
                        // value is rewritten in a fixed format. A value that cannot be parsed
                        // throws and ends Analysis with false.
                        pt.target_date = string.IsNullOrEmpty(pt.target_date) ? System.DateTime.Now.ToString("yyyy-MM-dd") : DateTime.Parse(pt.target_date).ToString("yyyy-MM-dd");
                        pt.target_time = string.IsNullOrEmpty(pt.target_time) ? System.DateTime.Now.ToString("HH:mm:ss") :DateTime.Parse(pt.target_time).ToString("HH:mm:ss");

                        string fileName = pinPath + (pt).unique_identifier + ".png";
                        string matrixFName = pinPath + (pt).unique_identifier + ".matrix";

                        string path = "";

                        // Runs after the target date and time have been rewritten, so the render
                        // receives the normalised values.
                        GobalData.PreviewMethod.OnGetCountDownPanelMatrixPNG(pt, fileName, matrixFName);

                        //bg_pic md5
                        long size = 0;
                        string md5 = FormPublicMethod.OnGetMD5HashFromFile(fileName, out size);
                        if (!MD5List.ContainsKey(md5))
                        {
                            MD5List.Add(md5, size);
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            return false;
                        }

                        FTPComm.OnAddFile(fileName, addPath + md5 + ".png", false);
                        pt.bg_pic = @"/share/" + md5 + ".png";
                        if (CreateTask == 1)
                        {
                            path = addPath + md5 + ".png";
                        }
                        else
                        {
                            path = pt.bg_pic;
                        }
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", fileName, screen.Obj, 0));

                        //matrix md5
                        long matrixSize = 0;
                        string matrixMd5 = FormPublicMethod.OnGetMD5HashFromFile(matrixFName, out matrixSize);
                        if (!MD5List.ContainsKey(matrixMd5))
                        {
                            MD5List.Add(matrixMd5, matrixSize);
                        }
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            return false;
                        }
                        FTPComm.OnAddFile(matrixFName, addPath + matrixMd5 + ".matrix", false);

                        pt.matrix_path = @"/share/" + matrixMd5 + ".matrix";
                        if (CreateTask == 1)
                        {
                            path = addPath + matrixMd5 + ".matrix";
                        }
                        else
                        {
                            path = pt.matrix_path;
                        }
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));
                    }
                    else if (child is LedshowYQ.Model.SensorNode)
                    {
                        LedshowYQ.Model.SensorNode sn = (LedshowYQ.Model.SensorNode)child;
                        Alrerel.Xml.SensorType pt = sn.Obj;

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }
                        // pt is passed by ref, so every later line works on whatever object pt
                        // holds after the conversion.
                        LedshowYQ.Utils.UtiltsHelper.ConvertSensorPanel(ref pt);
                        pt.link = 1;

                        string fileName = pinPath + (pt).unique_identifier + ".png";
                        string matrixFName = pinPath + (pt).unique_identifier + ".matrix";

                        string path="";

                        // This writer takes the matrix path before the PNG path, the reverse of
                        // the preview render calls used for other media.
                        FormPublicMethod.OnSensorPanelWriterMaterialFile(pt, matrixFName, fileName);

                        //bg_pic md5
                        long size = 0;
                        string md5 = FormPublicMethod.OnGetMD5HashFromFile(fileName, out size);
                        if (!MD5List.ContainsKey(md5))
                        {
                            MD5List.Add(md5, size);
                        }
                        // Unlike the other media, the sensor background is queued before any
                        // cancel check. Its task entry also records the matrix file name as the
                        // local source, not the PNG.
                        FTPComm.OnAddFile(fileName, addPath + md5 + ".png", false);
                        pt.bg_pic = @"/share/" + md5 + ".png";
                        if (CreateTask == 1)
                        {
                            path = addPath + md5 + ".png";
                        }
                        else
                        {
                            path = pt.bg_pic;
                        }
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));

                        //matrix md5
                        long matrixSize = 0;
                        string matrixMd5 = FormPublicMethod.OnGetMD5HashFromFile(matrixFName, out matrixSize);
                        if (!MD5List.ContainsKey(matrixMd5))
                        {
                            MD5List.Add(matrixMd5, matrixSize);
                        }
                        // The matrix half has the usual cancel check before it is sent.
                        if (GobalData.MainForm.bgWorker.CancellationPending)
                        {
                            return false;
                        }
                        FTPComm.OnAddFile(matrixFName, addPath + matrixMd5 + ".matrix", false);

                        pt.matrix_path = @"/share/" + matrixMd5 + ".matrix";
                        if (CreateTask == 1)
                        {
                            path = addPath + matrixMd5 + ".matrix";
                        }
                        else
                        {
                            path = pt.matrix_path;
                        }
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "share", matrixFName, screen.Obj, 0));
                    }
                    else if (child is LedshowYQ.Model.DatabaseNode)
                    {
                        int i = 0;

                        LedshowYQ.Model.DatabaseNode pn = (LedshowYQ.Model.DatabaseNode)child;
                        Alrerel.Xml.DatabaseType pt = pn.Obj;

                        // A table with no units is left out entirely and does not get an
                        // identifier.
                        if (pt.db_unit.Count <= 0)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(pt.unique_identifier))
                        {
                            pt.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                        }

                        foreach (Alrerel.Xml.DatabaseUnitType p in pt.db_unit)
                        {
                            // Units are numbered 0, 1, 2 in list order. The rest of the loop body
                            // rebuilds the unit's items.
                            p.order = i;

                            // This test is an exact string compare with "true", while the code
                            // below uses OnConvertStringToBool; the two may not agree on the same
                            // value.
                            if (p.row_to_column.Equals("true"))
                            {
                                p.head_type = "freeze_first_column";
                            }
                            else
                            {
                                p.head_type = "freeze_first_row";
                            }
                            // The effect index is looked up from display_effects_name each time,
                            // replacing any number already stored.
                            p.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(p.display_effects_name, 0);

                            i++;

                            // A background image is hashed at bg_file_image directly, with no
                            // folder search, and can be skipped by the ShareMD5List check like
                            // pictures.
                            if (!string.IsNullOrEmpty(p.bg_file_image))
                            {
                                long si = 0;
                                string md5 = FormPublicMethod.OnGetMD5HashFromFile(p.bg_file_image, out si);
                                if (!MD5List.ContainsKey(md5))
                                {
                                    MD5List.Add(md5, si);
                                }
                                string pinDot = System.IO.Path.GetExtension(p.bg_file_image);
                                if (GobalData.MainForm.bgWorker.CancellationPending)
                                {
                                    return false;
                                }
                                if (ShareMD5List != null && ShareMD5List.Count > 0)
                                {
                                    if (!ShareMD5List.Contains(md5))
                                    {
                                        FTPComm.OnAddFile(p.bg_file_image, addPath + md5 + pinDot, false);
                                    }
                                }
                                else
                                {
                                    FTPComm.OnAddFile(p.bg_file_image, addPath + md5 + pinDot, false);
                                }

                                p.bg_image = @"/share/" + md5 + pinDot;
                                // paint_table is 0 when a background image is used and 1 when
                                // there is none, in which case bg_image is cleared.
                                p.paint_table = 0;
                            }
                            else
                            {
                                p.bg_image = "";
                                p.paint_table = 1;
                            }

                            // The items are rebuilt into header_buffer: the header cell is copied
                            // to every column (or row), and each row or column that is shown gets
                            // the next index. rowIndex counts rows and columnIndex counts columns.
                            List<object> header_buffer = new List<object>();

                            // Both counters start at 0 for each unit. The header handling below
                            // uses index 0, so later rows or columns begin at 1.
                            int rowIndex = 0;
                            int columnIndex = 0;

                            // Only header cells, row entries and column entries are handled. Items
                            // of any other type are not copied to header_buffer, so they are
                            // dropped.
                            foreach (object obj in p.Items)
                            {
                                if (obj is Alrerel.Xml.DbSpecifyCellType)
                                {
                                    Alrerel.Xml.DbSpecifyCellType dbSpCellType = (Alrerel.Xml.DbSpecifyCellType)obj;
                                    // The original header cell is placed first at row 0, column 0,
                                    // and the copies made below keep its settings.
                                    dbSpCellType.column_id = 0;
                                    dbSpCellType.row_id = 0;
                                    header_buffer.Add(dbSpCellType);

                                    // Example in row mode with column_count 4: the buffer gets the
                                    // header cell at column 0, a row entry 0 as tall as
                                    // header_size, and copies at columns 1, 2 and 3, all with
                                    // row_id 0.
                                    if ( !FormPublicMethod.OnConvertStringToBool(p.row_to_column) )
                                    {
                                        //横行
                                        Alrerel.Xml.DbSpecifyRowType dbSpRowType = new Alrerel.Xml.DbSpecifyRowType();
                                        dbSpRowType.row_id = 0;
                                        dbSpRowType.row_height = dbSpCellType.header_size;
                                        header_buffer.Add(dbSpRowType);

                                        // The header row uses index 0, so the rows of data begin
                                        // at 1.
                                        rowIndex++;

                                        // Starts at 1 because column 0 is the header cell itself.
                                        // A column_count of 1 or less adds no copies.
                                        for (int j = 1; j < p.column_count; j++)
                                        {
                                            Alrerel.Xml.DbSpecifyCellType cell = new Alrerel.Xml.DbSpecifyCellType();

                                            cell.align_horizontal = dbSpCellType.align_horizontal;
                                            cell.align_vertical = dbSpCellType.align_vertical;
                                            cell.auto_lf = dbSpCellType.auto_lf;
                                            cell.bg_color = dbSpCellType.bg_color;
                                            cell.cmd = dbSpCellType.cmd;
                                            cell.column_id = j;
                                            cell.content = dbSpCellType.content;
                                            cell.font_bold = dbSpCellType.font_bold;
                                            cell.font_code = dbSpCellType.font_code;
                                            cell.font_italic = dbSpCellType.font_italic;
                                            cell.font_name = dbSpCellType.font_name;
                                            cell.font_noAntialias = dbSpCellType.font_noAntialias;
                                            cell.font_size = dbSpCellType.font_size;
                                            cell.font_strikeout = dbSpCellType.font_strikeout;
                                            cell.font_underline = dbSpCellType.font_underline;
                                            cell.header_size = dbSpCellType.header_size;
                                            cell.lines_sizes = dbSpCellType.lines_sizes;
                                            // row_id is copied from the header cell, which was set
                                            // to 0 above, so every copy lies in the header row.
                                            cell.row_id = dbSpCellType.row_id;
                                            cell.text_color = dbSpCellType.text_color;
                                            header_buffer.Add(cell);
                                        }
                                    }
                                    else
                                    {
                                        //竖列
                                        Alrerel.Xml.DbSpecifyColumnType dbSpColumnType = new Alrerel.Xml.DbSpecifyColumnType();

                                        // In column mode the header takes column 0 with a width of
                                        // header_size. The copies below are made for rows 1 to
                                        // row_count - 1.
                                        dbSpColumnType.column_id = 0;
                                        dbSpColumnType.column_width = dbSpCellType.header_size;

                                        header_buffer.Add(dbSpColumnType);

                                        columnIndex++;
                                        for (int j = 1; j < p.row_count; j++)
                                        {
                                            Alrerel.Xml.DbSpecifyCellType cell = new Alrerel.Xml.DbSpecifyCellType();

                                            cell.align_horizontal = dbSpCellType.align_horizontal;
                                            cell.align_vertical = dbSpCellType.align_vertical;
                                            cell.auto_lf = dbSpCellType.auto_lf;
                                            cell.bg_color = dbSpCellType.bg_color;
                                            cell.cmd = dbSpCellType.cmd;
                                            cell.column_id = j;
                                            cell.content = dbSpCellType.content;
                                            cell.font_bold = dbSpCellType.font_bold;
                                            cell.font_code = dbSpCellType.font_code;
                                            cell.font_italic = dbSpCellType.font_italic;
                                            cell.font_name = dbSpCellType.font_name;
                                            cell.font_noAntialias = dbSpCellType.font_noAntialias;
                                            cell.font_size = dbSpCellType.font_size;
                                            cell.font_strikeout = dbSpCellType.font_strikeout;
                                            cell.font_underline = dbSpCellType.font_underline;
                                            cell.header_size = dbSpCellType.header_size;
                                            cell.lines_sizes = dbSpCellType.lines_sizes;
                                            cell.row_id = j;
                                            cell.text_color = dbSpCellType.text_color;
                                            // In the column-header case row_id takes the loop
                                            // index, but column_id is then set again to the
                                            // header's value.
                                            cell.column_id = dbSpCellType.column_id;
                                            header_buffer.Add(cell);
                                        }
                                    }
                                }
                                else if (obj is Alrerel.Xml.DbSpecifyRowType)
                                {
                                    Alrerel.Xml.DbSpecifyRowType dbSpRowType = (Alrerel.Xml.DbSpecifyRowType)obj;

                                    // A hidden row is dropped completely and moves neither
                                    // counter.
                                    if (FormPublicMethod.OnConvertStringToBool(dbSpRowType.display))
                                    {
                                        // A shown row with edit_size 0 only moves the index
                                        // forward; no entry is added for it.
                                        if (dbSpRowType.edit_size == 0)
                                        {
                                            // A zero-size row moves the counter of the other
                                            // layout: rowIndex in column mode and columnIndex in
                                            // row mode.
                                            if (FormPublicMethod.OnConvertStringToBool(p.row_to_column))
                                            {
                                                rowIndex++;
                                            }
                                            else
                                            {
                                                columnIndex++;
                                            }
                                        }
                                        else
                                        {
                                            // The current counters are written to the row before
                                            // it is turned into a column entry or kept as a row.
                                            dbSpRowType.row_id = rowIndex;
                                            dbSpRowType.column_id = columnIndex;

                                            // In row mode a row entry becomes a new column entry
                                            // with the row's column index, width and display flag.
                                            // The original row object is not kept.
                                            if (!FormPublicMethod.OnConvertStringToBool(p.row_to_column))
                                            {
                                                Alrerel.Xml.DbSpecifyColumnType dbSpColumnType = new Alrerel.Xml.DbSpecifyColumnType();

                                                dbSpColumnType.column_id = dbSpRowType.column_id;
                                                dbSpColumnType.column_width = dbSpRowType.column_width;
                                                dbSpColumnType.display = dbSpRowType.display;

                                                if (FormPublicMethod.OnConvertStringToBool(dbSpRowType.display))
                                                {
                                                    header_buffer.Add(dbSpColumnType);
                                                    columnIndex++;
                                                }
                                            }
                                            else
                                            {
                                                // In column mode the row entry itself is kept, with
                                                // its new indices, and rowIndex moves on.
                                                if (FormPublicMethod.OnConvertStringToBool(dbSpRowType.display))
                                                {
                                                    header_buffer.Add(dbSpRowType);
                                                    rowIndex++;
                                                }
                                            }
                                        }
                                    }
                                    continue;
                                }
                                else if (obj is Alrerel.Xml.DbSpecifyColumnType)
                                {
                                    Alrerel.Xml.DbSpecifyColumnType dbSpColumnType = (Alrerel.Xml.DbSpecifyColumnType)obj;

                                    // Shown columns are renumbered in the order they appear.
                                    // Example in column mode: the header takes 0, so the next two
                                    // shown columns become 1 and 2. Hidden columns are dropped.
                                    if (FormPublicMethod.OnConvertStringToBool(dbSpColumnType.display))
                                    {
                                        dbSpColumnType.column_id = columnIndex;
                                        header_buffer.Add(dbSpColumnType);
                                        columnIndex++;
                                    }
                                }
                            }
                            p.Items.Clear();
                            // From here the unit holds only the rebuilt list, which is what the
                            // program XML will contain.
                            p.Items = header_buffer;
                        }
                    }

                }

                // Any older XML of this program is deleted first so the file holds only what the
                // current write produces.
                string programXmlPath = pinPath + pin.Obj.unique_identifier + ".xml";
                if (System.IO.File.Exists(programXmlPath))
                {
                    System.IO.File.Delete(programXmlPath);
                }
                // Writes the whole clone, with every path, order and identifier changed above.
                // Execute then hashes this file at the same path, pinPath + identifier + ".xml".
                helper.WriteSingleProgramToFile(programXmlPath, pin);
                return true;
            }
            catch (Exception e)
            {
                // Any exception in the analysis, such as a failed cast, a bad date or a render
                // error, closes the FTP link, logs only the message and returns false.
                FTPComm.Disconnect();
                logger.ErrorFormat("Analysis >> ERROR>{0:s}", e.Message);
                return false;
            }

        }

        /// <summary>
        /// Connects, builds the onbonbx folder tree, uploads every checked program that has items
        /// along with its playlist, and, if CreateTask is 1, writes the task file. It returns false
        /// on a failed login, on cancel or on any exception.
        /// </summary>
        public bool Execute()//FTP连接
        {
            try
            {
                // Both branches pass the same address, port, global user, password and retry
                // count; only the last flag differs.
                bool loginFTP = false;
                // Only network mode 1 passes the local-PC-as-FTP-server setting to Connect; every
                // other mode passes false.
                if (ScreenNode.Obj.network_mode == 1)
                {
                    loginFTP = FTPComm.Connect(ScreenNode.Obj.ftp_ip, ScreenNode.Obj.ftp_port, GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount, GobalData.AppSoftConfigInfo.LocalPCISFTPServer);
                }
                else
                {
                    loginFTP = FTPComm.Connect(ScreenNode.Obj.ftp_ip, ScreenNode.Obj.ftp_port, GobalData.FtpUser, GobalData.FtpPwd, GobalData.ConnectCount, false);
                }

                // When login fails nothing is created on the server and the method logs and
                // returns false.
                if (loginFTP)
                {
                    string mainDir = @"/";
                    string taskPath = "";
                    string listsPath = "";
                    string programPath = "";
                    string sharePath = "";
                    string batchPath = "";

                    // The barcode names the root folder when there is one, otherwise seq_id.
                    // It is passed to Analysis as its fileNamePK.
                    string deviceId = (string.IsNullOrEmpty(ScreenNode.Obj.barcode) ? ScreenNode.Obj.seq_id:ScreenNode.Obj.barcode);

                    // With CreateTask 1 the tree sits under a folder named for the device;
                    // otherwise it sits under the workspace value. Both give the same
                    // onbonbx/task, lists, programs, share and batchs subfolders.
                    if (CreateTask == 1)
                    {
                        // Example: with barcode "B1" the tree starts at "/B1", and the shares are
                        // "/B1/…/share/", the same path Analysis builds from fileNamePK.
                        mainDir = mainDir + deviceId;

                        taskPath = mainDir + "/onbonbx/task/";
                        listsPath = mainDir + "/onbonbx/lists/";
                        programPath = mainDir + "/onbonbx/programs/";
                        sharePath = mainDir + "/onbonbx/share/";
                        batchPath = mainDir + "/onbonbx/batchs/";
                    }
                    else
                    {
                        // Example: with propertyVal "ws" the tree starts at "/ws". Analysis builds
                        // the same share path from WorkSpace.
                        mainDir = mainDir + WorkSpace.propertyVal;

                        taskPath = mainDir + "/onbonbx/task/";
                        listsPath = mainDir + "/onbonbx/lists/";
                        programPath = mainDir + "/onbonbx/programs/";
                        sharePath = mainDir + "/onbonbx/share/";
                        batchPath = mainDir + "/onbonbx/batchs/";
                    }

                    // Parents come first, so every folder exists before any file is uploaded into
                    // it.
                    FTPComm.OnAddFolder(mainDir);
                    FTPComm.OnAddFolder(mainDir +"/onbonbx" );
                    FTPComm.OnAddFolder(taskPath);
                    FTPComm.OnAddFolder(listsPath);
                    FTPComm.OnAddFolder(programPath);
                    FTPComm.OnAddFolder(sharePath);
                    FTPComm.OnAddFolder(batchPath);

                    // The names already in the share folder are read before any upload. Analysis
                    // uses this list to skip sending pictures that are already on the server.
                    ShareMD5List = FTPComm.OnGetDirFile(sharePath);

                    // The screen background goes into the share folder under its content hash, and
                    // bg_pic is changed to the device path. The extension is whatever follows the
                    // last dot of the local path.
                    if (!string.IsNullOrEmpty(ScreenNode.Obj.bg_pic))
                    {
                        string path = ScreenNode.Obj.bg_pic;

                        long size = 0;
                        // The screen background is hashed at bg_pic as stored, with no folder
                        // search, and is sent even when ShareMD5List already holds its hash.
                        string md5Path = FormPublicMethod.OnGetMD5HashFromFile(path, out size);
                        if (!MD5List.ContainsKey(md5Path))
                        {
                            MD5List.Add(md5Path, size);
                        }

                        string[] splstr = path.Split('.');
                        FTPComm.OnAddFile(path, sharePath + md5Path + "." + splstr[splstr.Length - 1], false);

                        // This changes the screen object in the tree itself, not a copy, so after
                        // Execute bg_pic holds the device path instead of the local file.
                        ScreenNode.Obj.bg_pic = "/share/" + md5Path + "." + splstr[splstr.Length - 1];
                        string tPath = "";
                        if (CreateTask == 1)
                        {
                            tPath = sharePath + md5Path + "." + splstr[splstr.Length - 1];
                        }
                        else
                        {
                            tPath = "/share/" + md5Path + "." + splstr[splstr.Length - 1];
                        }
                        // The entry passes ScreenNode.Obj, which already holds the rewritten
                        // bg_pic.
                        tt.Items.Add(GobalData.xmlHelper.CreateParaType(tPath, "share", path, ScreenNode.Obj, 0));
                    }

                    // Counts programs actually sent. It gives program_N folder names and order
                    // values, and it keeps counting through the second pass.
                    int programIndex = 0;

                    // start and end are built from three separate reads of DateTime.Now; they only
                    // serve to supply a time of day, so only the HH:mm:ss part of them is ever
                    // used.
                    DateTime start = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
                    DateTime end = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59);

                    // Only ProgramInfoNode children are handled; any other child is passed over.
                    foreach (LedshowYQ.Model.AbstractTreeNode n in ScreenNode.Children)
                    {
                        string taskID = "program_" + programIndex;
                        if (n is LedshowYQ.Model.ProgramInfoNode)
                        {
                            LedshowYQ.Model.ProgramInfoNode pin = (LedshowYQ.Model.ProgramInfoNode)n;

                            // A missing identifier is given to the tree node itself, and this
                            // happens before the checked and empty tests, so even skipped programs
                            // get one.
                            if (string.IsNullOrEmpty(pin.Obj.unique_identifier))
                            {
                                pin.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            }

                            // Programs that are not checked, or that have no items, are skipped
                            // and do not use a program_N number.
                            if (pin.Obj.is_checked == 0) //只发checked
                            {
                                continue;
                            }

                            if (pin.Obj.Items.Count <= 0)
                            {
                                continue;
                            }

                            pin.Obj.w = ScreenNode.Obj.w;
                            pin.Obj.h = ScreenNode.Obj.h;
                            pin.Obj.DeviceType = ScreenNode.Obj.device_type.ToString();

                            LedshowYQ.Model.ProgramInfoNode program = new LedshowYQ.Model.ProgramInfoNode();
                            // Every cancel check in Execute calls QuitImmediately before it
                            // returns false, unlike the cancel checks inside Analysis.
                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                QuitImmediately();
                                return false;
                            }
                            // The upload works on a clone with a fresh identifier, so media paths,
                            // times and order written by Analysis change the clone and not the
                            // program in the tree. The width, height and DeviceType set just
                            // above, though, are written to the tree node itself.
                            program = (LedshowYQ.Model.ProgramInfoNode)pin.Clone();

                            // The fresh identifier names both the temp folder and the program XML.
                            // A program repeated in the second pass therefore gets a new folder
                            // and file each time.
                            program.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            // Empty times stay empty; any other value is parsed and written again
                            // in fixed formats (HH:mm:ss, yyyy-MM-dd). A value DateTime.Parse
                            // cannot read throws, and the catch at the end of Execute then returns
                            // false.
                            program.Obj.period_ontime = string.IsNullOrEmpty(program.Obj.period_ontime) ? program.Obj.period_ontime : System.DateTime.Parse(program.Obj.period_ontime).ToString("HH:mm:ss");
                            program.Obj.period_offtime = string.IsNullOrEmpty(program.Obj.period_offtime) ? program.Obj.period_offtime : System.DateTime.Parse(program.Obj.period_offtime).ToString("HH:mm:ss");
                            program.Obj.aging_start_time = string.IsNullOrEmpty(program.Obj.aging_start_time) ? program.Obj.aging_start_time : DateTime.Parse(program.Obj.aging_start_time).ToString("yyyy-MM-dd");
                            program.Obj.aging_stop_time = string.IsNullOrEmpty(program.Obj.aging_stop_time) ? program.Obj.aging_stop_time : DateTime.Parse(program.Obj.aging_stop_time).ToString("yyyy-MM-dd");
                            // programIndex counts only the programs that are sent, in tree order, so order
                            // and the program_N folder name always match each other.
                            program.Obj.order = programIndex;//将行序记录到节目XML里
                            // The tree node gets the device type in decimal above, but the
                            // uploaded clone gets it in hexadecimal.
                            program.Obj.DeviceType = ScreenNode.Obj.device_type.ToString("X");

                            // Logs the hex device type and the new identifier of each clone before
                            // it is analysed.
                            logger.InfoFormat("Analysis >> DeviceType>{0:s} >> unique_identifier>{1:s}", program.Obj.DeviceType, program.Obj.unique_identifier);

                            // pinPath must be set before Analysis, which writes rendered files and
                            // the program XML into this folder. The backslash makes it a local
                            // Windows path.
                            pinPath = tempPath + program.Obj.unique_identifier + "\\";
                            // One playlist file per screen, named after the screen's identifier;
                            // every program of this run is added to it.
                            string xmlNamePK = tempPath + ScreenNode.Obj.unique_identifier + "_playlist.xml";

                            if (!Directory.Exists(pinPath))
                            {
                                Directory.CreateDirectory(pinPath);
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                QuitImmediately();
                                return false;
                            }

                            // Synchronous display in the first pass: each checked program gets a
                            // slot straight after the previous one, starting at midnight. Example:
                            // play_second values 60 and 90 give 00:00:00-00:01:00 and
                            // 00:01:00-00:02:30.
                            if (GobalData.AppSoftConfigInfo.SynchronousDisplay)
                            {
                                program.Obj.period_ontime = start.ToString("HH:mm:ss");
                                start = start.AddSeconds(program.Obj.play_second);
                                program.Obj.period_offtime = start.ToString("HH:mm:ss");
                            }

                            // A false result ends Execute at once; the link was already closed by
                            // Analysis if an exception caused it.
                            if (!Analysis(program, deviceId, taskID, programPath))
                            {
                                return false;
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                QuitImmediately();
                                return false;
                            }

                            // Must match the name Analysis wrote: pinPath + the clone's identifier
                            // + ".xml".
                            string programName = pinPath + program.Obj.unique_identifier + ".xml";
                            long size = 0;
                            // The program XML is sent under its own hash, so the remote name
                            // changes whenever its content changes.
                            string md5 = FormPublicMethod.OnGetMD5HashFromFile(programName, out size);
                            if (!MD5List.ContainsKey(md5))
                            {
                                MD5List.Add(md5, size);
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                QuitImmediately();
                                return false;
                            }

                            // Example: for program_0 with hash h the file goes to
                            // ".../programs/program_0/h.xml". Unlike media entries, its task entry
                            // always uses this full FTP path, whatever CreateTask is.
                            FTPComm.OnAddFile(programName, programPath + taskID + "/" + md5 + ".xml", true);
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(programPath + taskID + "/" + md5 + ".xml", "programs/" + taskID + "/", programName, ScreenNode.Obj, 0));

                            // The playlist file is shared by every program of this screen and
                            // grows with each call, so it is deleted once, before the first
                            // program, then only added to. programIndex keeps counting into the second
                            // pass, so the file is not cleared again there.
                            if (programIndex == 0 && System.IO.File.Exists(xmlNamePK))
                            {
                                System.IO.File.Delete(xmlNamePK);
                            }

                            // Adds this program to the playlist, with its program_N id, its file
                            // name and the device path "/programs/program_N/<md5>.xml".
                            GobalData.xmlHelper.OnCreateProgramPlayListXml(xmlNamePK, taskID, md5 + ".xml", "/programs/" + taskID + "/" + md5 + ".xml", program);

                            long listSize = 0;
                            // The playlist changes after each program, so its hash differs each
                            // time. When a hash is already present, its entry is replaced with the
                            // current size.
                            string listMd5 = FormPublicMethod.OnGetMD5HashFromFile(xmlNamePK, out listSize);
                            if (!MD5List.ContainsKey(listMd5))
                            {
                                MD5List.Add(listMd5, listSize);
                            }
                            else
                            {
                                MD5List.Remove(listMd5);
                                MD5List.Add(listMd5, listSize);
                            }

                            if (GobalData.MainForm.bgWorker.CancellationPending)
                            {
                                QuitImmediately();
                                return false;
                            }

                            // Each version of the growing playlist is uploaded under its own hash;
                            // ListPath is left holding the name of the last one, which is the
                            // complete list.
                            FTPComm.OnAddFile(xmlNamePK, listsPath + listMd5 + ".xml", true);
                            string path = "";
                            // ListPath is always the device-relative name, even when CreateTask is
                            // 1; only the task entry below uses the full FTP path.
                            ListPath = "/lists/" + listMd5 + ".xml";
                            if (CreateTask == 1)
                            {
                                path = listsPath + listMd5 + ".xml";
                            }
                            else
                            {
                                path = ListPath;
                            }
                            // Each playlist version adds its own task entry, so the task lists
                            // every version that was sent.
                            tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "lists", xmlNamePK, ScreenNode.Obj, 0));
                            // Only reached after a program was fully sent, so skipped or failed
                            // programs never use a number.
                            programIndex++;
                        }
                    }

                    if (GobalData.AppSoftConfigInfo.SynchronousDisplay)
                    {
                        // Fills the rest of the day by repeating the checked programs back to back
                        // from where the first pass stopped, until end (23:59:59 today) is
                        // reached; a later program's slot is cut short at end so no off time
                        // passes midnight.
                        while (start < end)
                        {
                            DateTime roundStart = start;
                            // Repeats the same checks, cloning, analysis and uploads as the first
                            // pass. The differences are that the slot is always computed here and
                            // that the off time is clamped to end.
                            foreach (LedshowYQ.Model.AbstractTreeNode n in ScreenNode.Children)
                            {
                                string taskID = "program_" + programIndex;
                                if (n is LedshowYQ.Model.ProgramInfoNode)
                                {
                                    LedshowYQ.Model.ProgramInfoNode pin = (LedshowYQ.Model.ProgramInfoNode)n;

                                    if (string.IsNullOrEmpty(pin.Obj.unique_identifier))
                                    {
                                        pin.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                    }

                                    if (pin.Obj.is_checked == 0) //只发checked
                                    {
                                        continue;
                                    }

                                    if (pin.Obj.Items.Count <= 0)
                                    {
                                        continue;
                                    }

                                    pin.Obj.w = ScreenNode.Obj.w;
                                    pin.Obj.h = ScreenNode.Obj.h;
                                    pin.Obj.DeviceType = ScreenNode.Obj.device_type.ToString();

                                    LedshowYQ.Model.ProgramInfoNode program = new LedshowYQ.Model.ProgramInfoNode();
                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        QuitImmediately();
                                        return false;
                                    }
                                    program = (LedshowYQ.Model.ProgramInfoNode)pin.Clone();

                                    program.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                    program.Obj.period_ontime = string.IsNullOrEmpty(program.Obj.period_ontime) ? program.Obj.period_ontime : System.DateTime.Parse(program.Obj.period_ontime).ToString("HH:mm:ss");
                                    program.Obj.period_offtime = string.IsNullOrEmpty(program.Obj.period_offtime) ? program.Obj.period_offtime : System.DateTime.Parse(program.Obj.period_offtime).ToString("HH:mm:ss");
                                    program.Obj.aging_start_time = string.IsNullOrEmpty(program.Obj.aging_start_time) ? program.Obj.aging_start_time : DateTime.Parse(program.Obj.aging_start_time).ToString("yyyy-MM-dd");
                                    program.Obj.aging_stop_time = string.IsNullOrEmpty(program.Obj.aging_stop_time) ? program.Obj.aging_stop_time : DateTime.Parse(program.Obj.aging_stop_time).ToString("yyyy-MM-dd");
                                    program.Obj.order = programIndex;//将行序记录到节目XML里
                                    program.Obj.DeviceType = ScreenNode.Obj.device_type.ToString("X");

                                    logger.InfoFormat("Analysis >> DeviceType>{0:s} >> unique_identifier>{1:s}", program.Obj.DeviceType, program.Obj.unique_identifier);

                                    pinPath = tempPath + program.Obj.unique_identifier + "\\";
                                    string xmlNamePK = tempPath + ScreenNode.Obj.unique_identifier + "_playlist.xml";

                                    if (!Directory.Exists(pinPath))
                                    {
                                        Directory.CreateDirectory(pinPath);
                                    }

                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        QuitImmediately();
                                        return false;
                                    }

                                    // After start reaches end, the rest of the round still runs:
                                    // each remaining program gets on and off times both 23:59:59,
                                    // and the while test only stops the loop at the end of the
                                    // round.
                                    program.Obj.period_ontime = start.ToString("HH:mm:ss");
                                    // Clamp to end: with end at 23:59:59, a program starting at
                                    // 23:59:50 with play_second 30 gets off time 23:59:59, not a
                                    // time after midnight.
                                    if (start.AddSeconds(program.Obj.play_second) > end)
                                    {
                                        start = end;
                                    }
                                    else
                                    {
                                        start = start.AddSeconds(program.Obj.play_second);
                                    }
                                    program.Obj.period_offtime = start.ToString("HH:mm:ss");

                                    // Every repeat runs the full Analysis again, so media is
                                    // hashed and sent once more and new task entries are added for
                                    // each repeat.
                                    if (!Analysis(program, deviceId, taskID, programPath))
                                    {
                                        return false;
                                    }

                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        QuitImmediately();
                                        return false;
                                    }

                                    string programName = pinPath + program.Obj.unique_identifier + ".xml";
                                    long size = 0;
                                    string md5 = FormPublicMethod.OnGetMD5HashFromFile(programName, out size);
                                    if (!MD5List.ContainsKey(md5))
                                    {
                                        MD5List.Add(md5, size);
                                    }

                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        QuitImmediately();
                                        return false;
                                    }

                                    FTPComm.OnAddFile(programName, programPath + taskID + "/" + md5 + ".xml", true);
                                    // Folders keep numbering from the first pass. Example: with
                                    // two programs, the second pass sends program_2, program_3 and
                                    // so on.
                                    tt.Items.Add(GobalData.xmlHelper.CreateParaType(programPath + taskID + "/" + md5 + ".xml", "programs/" + taskID + "/", programName, ScreenNode.Obj, 0));

                                    if (programIndex == 0  && File.Exists(xmlNamePK))
                                    {
                                        File.Delete(xmlNamePK);
                                    }

                                    GobalData.xmlHelper.OnCreateProgramPlayListXml(xmlNamePK, taskID, md5 + ".xml", "/programs/" + taskID + "/" + md5 + ".xml", program);

                                    long listSize = 0;
                                    string listMd5 = FormPublicMethod.OnGetMD5HashFromFile(xmlNamePK, out listSize);
                                    if (!MD5List.ContainsKey(listMd5))
                                    {
                                        MD5List.Add(listMd5, listSize);
                                    }
                                    else
                                    {
                                        MD5List.Remove(listMd5);
                                        MD5List.Add(listMd5, listSize);
                                    }

                                    if (GobalData.MainForm.bgWorker.CancellationPending)
                                    {
                                        QuitImmediately();
                                        return false;
                                    }

                                    FTPComm.OnAddFile(xmlNamePK, listsPath + listMd5 + ".xml", true);
                                    string path = "";
                                    // As in the first pass, ListPath ends up naming the last and
                                    // fullest playlist.
                                    ListPath = "/lists/" + listMd5 + ".xml";
                                    if (CreateTask == 1)
                                    {
                                        path = listsPath + listMd5 + ".xml";
                                    }
                                    else
                                    {
                                        path = ListPath;
                                    }
                                    tt.Items.Add(GobalData.xmlHelper.CreateParaType(path, "lists", xmlNamePK, ScreenNode.Obj, 0));
                                    programIndex++;
                                }
                            }
                            // If a whole round moved start forward by zero seconds (no checked
                            // program with items, or every play_second is 0), nothing further can
                            // advance the clock, so stop here instead of looping forever.
                            if (start == roundStart)
                            {
                                break;
                            }
                        }
                    }

                    // The task file is only made when CreateTask is 1. Its entries use full FTP
                    // paths, because the task lists every file that was uploaded under the device
                    // folder.
                    if (CreateTask == 1)
                    {
                        // A single read of the clock, so all five parts of the id come from the
                        // same moment.
                        DateTime now = System.DateTime.Now;
                        // The id is made from month, day, hour, minute and second with no zero
                        // padding. For example, 3 Dec 09:05:07 gives "312957". So different times
                        // can give the same id, and TaskID is that string read as a number.
                        tt.id = now.Month.ToString() + now.Day.ToString() + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString();
                        // The largest possible id, "1231235959", is 1,231,235,959, which is below
                        // int.MaxValue (2,147,483,647), so the parse does not overflow.
                        TaskID = int.Parse(tt.id);

                        // These fixed values are written into the task exactly as given here.
                        tt.type = "batch";
                        tt.CmdGroup = "04";
                        tt.Cmd = 0x15;

                        // rt receives tt with every entry added during this run.
                        rt.Items.Add(tt);

                        // The task file is written into the folder of the last program handled
                        // (pinPath). If no program was sent, pinPath is still whatever it was
                        // before.
                        string xmlName = pinPath + tt.id + "_tasks.xml";

                        // Any older file with the same id is deleted first, so the saved file
                        // holds only the current task.
                        if (File.Exists(xmlName))
                        {
                            File.Delete(xmlName);
                        }
                        // Saves the whole task document to the local file; it is hashed and sent
                        // next.
                        rt.SaveToFile(xmlName);

                        long size = 0;

                        string taskMd5 = FormPublicMethod.OnGetMD5HashFromFile(xmlName, out size);
                        if (!MD5List.ContainsKey(taskMd5))
                        {
                            MD5List.Add(taskMd5, size);
                        }

                        // The byte length of the saved task file is kept in TaskXmlSize so callers
                        // can read it.
                        using (FileStream fs = new FileStream(xmlName, FileMode.Open))
                        {
                            // The stream is disposed right after its length is read, before the
                            // file is handed to the upload.
                            TaskXmlSize = fs.Length;
                        }

                        // The task file goes to the task folder under its own hash. TaskPath gets
                        // the full FTP path, unlike ListPath, which keeps the device-relative
                        // form.
                        FTPComm.OnAddFile(xmlName, taskPath + taskMd5 + ".xml", true);
                        TaskPath = taskPath + taskMd5 + ".xml";
                    }

                    // True means every file was handed to FTPComm without a cancel, a failed
                    // analysis or an exception.
                    return true;
                }
                logger.InfoFormat("Execute >> {0:s}", "FTP Login fail!");
                return false;
            }
            catch (Exception e)
            {
                // Any exception thrown in Execute itself, such as a bad date or a failed hash,
                // closes the link, logs the message and returns false.
                FTPComm.Disconnect();
                logger.ErrorFormat("Execute >> ERROR>{0:s}", e.Message);
                return false;
            }
        }

        #region ITask 成员

        /// <summary>
        /// 取消工作
        /// </summary>
        public void CancelUpload()
        {
            // Forwards the cancel to FTPComm. Any error is logged and not rethrown, so callers
            // always get control back. Execute's own cancel checks read the worker flag and call
            // QuitImmediately instead of this method.
            try
            {
                FTPComm.OnCancelUpload();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("CancelUpload >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 没有限时等待任务执行线程立即跳出
        /// </summary>
        public void QuitImmediately()
        {
            // Called by Execute at each cancel check before it returns false. Errors are logged
            // and swallowed so that the return still happens.
            try
            {
                FTPComm.QuitImmediately();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("QuitImmediately >> ERROR>{0:s}", e.Message);
            }
        }

        #endregion
    }
}
