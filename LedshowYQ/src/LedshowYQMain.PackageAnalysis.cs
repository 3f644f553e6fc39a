/*
 * Prepares one program for sending and checks a program tree before that. Analysis walks the
 * program's child items in order and gives any item or unit without a unique identifier a new
 * GUID. It renders panel PNG and matrix files where the item type needs them, copies media into
 * the share folder and rewrites each copied unit's file field as a /share path. It then writes the
 * whole program to an XML file named after the program's identifier, reporting progress through
 * the BackgroundWorker it is given. CheckProgramValid inspects the tree nodes under a program node
 * and returns a code for whether any item is usable and whether a weather item is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using LedshowYQ.Model;
using LedshowYQ.UserView;
using LedshowYQ.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using log4net;
using YBObjectPreview;
using System.Xml.XPath;
using System.ServiceModel;
using System.Web.Services;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// Changes the model objects held in pin.Children in place and returns true once the
        /// program XML has been written. Any exception is logged and turns the result into false.
        /// Changes made to earlier children before the exception stay in the objects.
        /// </summary>
        private bool Analysis(ProgramInfoNode pin, string sharePath, string programIndx, string programsPath, BackgroundWorker bw)
        {
            bool result;
            try
            {
                int childCount = pin.Children.Count;
                // Each child's progress share is an integer percentage, e.g. 3 children give step
                // 33 and reports of 0, 33 and 66, and 7 children give step 14. With more than 100
                // children step is 0 and every report is 0. With no children the division throws
                // DivideByZeroException, which the catch below turns into a false result.
                int step = 100 / childCount;
                int index = 0;
                foreach (object child in pin.Children)
                {
                    // Progress is taken from the index before it is advanced, so the first child
                    // reports 0 and the last never reaches 100.
                    int progress = step * index;
                    index++;
                    // Shared by every branch below: it holds the value OnCopyFile returned for the
                    // most recent copy.
                    string copiedPath;
                    if (child is PictureNode)
                    {
                        PictureNode pictureNode = (PictureNode)child;
                        PictureType picture = pictureNode.Obj;
                        // The status text passed with the percentage is whatever
                        // GobalData.allcatalog.GetString returns for the item's name.
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(picture.name));
                        // The picture's unit list is rebuilt by ConvertFileToPic from the picture
                        // and its own width and height. The files it works in are under
                        // ProjectPath plus projectFtpPath.
                        List<PictureUnitType> units = UtiltsHelper.ConvertFileToPic(GobalData.ProjectPath + GobalData.projectFtpPath, picture, 0, picture.w, picture.h, false);
                        // The old Items are dropped, so after this the picture holds exactly the
                        // units just produced, in the order the helper returned them.
                        picture.Items.Clear();
                        for (int i = 0; i < units.Count; i++)
                        {
                            picture.Items.Add(units[i]);
                        }
                        int j = 0;
                        foreach (PictureUnitType pictureUnitType in picture.Items)
                        {
                            // Orders follow list position, 0, 1, 2 and so on, with no gaps because
                            // no picture unit is skipped.
                            pictureUnitType.order = j;
                            if (string.IsNullOrEmpty(pictureUnitType.unique_identifier))
                            {
                                pictureUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            // Unlike video, audio and the other file units, the picture unit's
                            // file_path goes to OnCopyFile as stored, with no File.Exists fallback
                            // under ProjectPath, and no BackgroundWorker is passed.
                            copiedPath = OnCopyFile(pictureUnitType.file_path, sharePath, "", null);
                            // The path OnCopyFile returns is made into a forward-slash path under
                            // /share, e.g. a returned \img\a.png becomes /share/img/a.png. The
                            // same pattern is used for every copied file below.
                            pictureUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                            j++;
                        }
                        // Window type 5 is rewritten to 1 only after the units are processed.
                        // CheckProgramValid treats type-5 pictures as valid without looking at
                        // their files.
                        if (picture.window_type == 5)
                        {
                            picture.window_type = 1;
                        }
                    }
                    else if (child is VideoNode)
                    {
                        VideoNode videoNode = (VideoNode)child;
                        VideoType video = videoNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(video.name));
                        if (string.IsNullOrEmpty(video.unique_identifier))
                        {
                            video.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        int k = 0;
                        // A MUTJ video is sent as a plain VIDEO type. CheckProgramValid accepts
                        // both of these types.
                        if(video.video_type == (int)VideoPlayType.PLAY_TYPE_MUTJ)
                        {
                            video.video_type = (int)VideoPlayType.PLAY_TYPE_VIDEO;
                        }
                        foreach (VideoUnitType videoUnitType in video.video_unit)
                        {
                            // Every unit, including ones later skipped for a missing file, is
                            // marked as a local file.
                            videoUnitType.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                            // The order is written before the file check, and k only advances
                            // after a successful copy. For example, if unit A's file is missing
                            // and unit B's is found, both get order 0.
                            videoUnitType.order = k;
                            if (string.IsNullOrEmpty(videoUnitType.unique_identifier))
                            {
                                videoUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            string file_path = videoUnitType.file_path;
                            // The file is looked up first as stored, then under ProjectPath. If
                            // neither exists the unit is skipped and its file field keeps its old
                            // value.
                            if (!File.Exists(file_path))
                            {
                                file_path = GobalData.ProjectPath + file_path;
                                if (!File.Exists(file_path))
                                {
                                    continue;
                                }
                            }
                            // Video copies, like audio, colour-text, dynamic and TTS copies, pass
                            // the BackgroundWorker to OnCopyFile; picture and generated panel
                            // files pass null.
                            copiedPath = OnCopyFile(file_path, sharePath, "", bw);
                            videoUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                            k++;
                        }
                    }
                    else if (child is AudioNode)
                    {
                        AudioNode audioNode = (AudioNode)child;
                        AudioType audio = audioNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(audio.name));
                        if (string.IsNullOrEmpty(audio.unique_identifier))
                        {
                            audio.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // Audio orders count down from the unit count, e.g. three units whose
                        // files are all found get 3, 2 and 1. A skipped unit does not decrement
                        // the counter, so the next unit gets the same order.
                        int audioOrder = audio.audio_unit.Count;
                        foreach (AudioUnitType audioUnitType in audio.audio_unit)
                        {
                            audioUnitType.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                            audioUnitType.order = audioOrder;
                            if (string.IsNullOrEmpty(audioUnitType.unique_identifier))
                            {
                                audioUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            string file_path = audioUnitType.file_path;
                            if (!File.Exists(file_path))
                            {
                                file_path = GobalData.ProjectPath + file_path;
                                if (!File.Exists(file_path))
                                {
                                    continue;
                                }
                            }
                            copiedPath = OnCopyFile(file_path, sharePath, "", bw);
                            audioUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                            audioOrder--;
                        }
                    }
                    else if (child is TimeNode)
                    {
                        TimeNode timeNode = (TimeNode)child;
                        TimeType time = timeNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(time.name));
                        if (string.IsNullOrEmpty(time.unique_identifier))
                        {
                            time.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // The generated file names come from the item's identifier, which is why a
                        // missing identifier is filled in first. Both files are written under
                        // ProjectPath plus projectFtpPath and then copied into the share folder.
                        string pngFile = GobalData.ProjectPath + GobalData.projectFtpPath + time.unique_identifier + ".png";
                        string matrixFile = GobalData.ProjectPath + GobalData.projectFtpPath + time.unique_identifier + ".matrix";
                        // Only the LED and LCD window types produce files. Any other window type
                        // leaves bg_pic and matrix_path as they were.
                        if (time.window_type == (int)PanelTimeWindowType.TIME_TYPE_LED)
                        {
                            GobalData.PreviewMethod.OnGetTimePanelMatrixPNG(time, pngFile, matrixFile);
                            string bgPic = OnCopyFile(pngFile, sharePath, "", null);
                            time.bg_pic = "/share" + bgPic.Replace("\\", "/");
                            string matrix = OnCopyFile(matrixFile, sharePath, "", null);
                            time.matrix_path = "/share" + matrix.Replace("\\", "/");
                        }
                        else if (time.window_type == (int)PanelTimeWindowType.TIME_TYPE_LCD)
                        {
                            GobalData.PreviewMethod.OnGetLuarPanelMatrixPNG(time, pngFile, matrixFile);
                            string bgPic = OnCopyFile(pngFile, sharePath, "", null);
                            time.bg_pic = "/share" + bgPic.Replace("\\", "/");
                            string matrix = OnCopyFile(matrixFile, sharePath, "", null);
                            time.matrix_path = "/share" + matrix.Replace("\\", "/");
                        }
                    }
                    else if (child is ClockNode)
                    {
                        ClockNode clockNode = (ClockNode)child;
                        ClockType clock = clockNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(clock.name));
                        if (string.IsNullOrEmpty(clock.unique_identifier))
                        {
                            clock.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // Clock, countdown and sensor panels are all marked as local files before
                        // their images are generated.
                        clock.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                        string pngFile = GobalData.ProjectPath + GobalData.projectFtpPath + clock.unique_identifier + ".png";
                        string matrixFile = GobalData.ProjectPath + GobalData.projectFtpPath + clock.unique_identifier + ".matrix";
                        // The PNG and matrix are both generated for every clock.
                        GobalData.PreviewMethod.OnGetClockPanelMatrixPNG(clock, pngFile, matrixFile);
                        string bgPic = OnCopyFile(pngFile, sharePath, "", null);
                        clock.bg_pic = "/share" + bgPic.Replace("\\", "/");
                        // The PNG is always copied, but the matrix is copied and matrix_path set
                        // only when the date or the week part is enabled with the
                        // BillboardEnable_Time value. Otherwise matrix_path keeps its old value.
                        if (clock.ymd_enable == (int)BillboardEnableType.BillboardEnable_Time || clock.week_enable == (int)BillboardEnableType.BillboardEnable_Time)
                        {
                            string matrix = OnCopyFile(matrixFile, sharePath, "", null);
                            clock.matrix_path = "/share" + matrix.Replace("\\", "/");
                        }
                    }
                    else if (child is CountDownNode)
                    {
                        CountDownNode countDownNode = (CountDownNode)child;
                        CountDownType countDown = countDownNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(countDown.name));
                        if (string.IsNullOrEmpty(countDown.unique_identifier))
                        {
                            countDown.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        countDown.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                        // An empty target date becomes today's date. Anything else goes through
                        // DateTime.Parse, which uses the current culture, and is rewritten as
                        // yyyy-MM-dd. A value it cannot parse throws FormatException and ends the
                        // whole Analysis with false.
                        countDown.target_date = (string.IsNullOrEmpty(countDown.target_date) ? DateTime.Now.ToString("yyyy-MM-dd") : DateTime.Parse(countDown.target_date).ToString("yyyy-MM-dd"));
                        // The target time is handled the same way and rewritten as HH:mm:ss, e.g.
                        // 9:05 becomes 09:05:00, and an empty value becomes the current time.
                        countDown.target_time = (string.IsNullOrEmpty(countDown.target_time) ? DateTime.Now.ToString("HH:mm:ss") : DateTime.Parse(countDown.target_time).ToString("HH:mm:ss"));
                        string pngFile = GobalData.ProjectPath + GobalData.projectFtpPath + countDown.unique_identifier + ".png";
                        string matrixFile = GobalData.ProjectPath + GobalData.projectFtpPath + countDown.unique_identifier + ".matrix";
                        GobalData.PreviewMethod.OnGetCountDownPanelMatrixPNG(countDown, pngFile, matrixFile);
                        string bgPic = OnCopyFile(pngFile, sharePath, "", null);
                        countDown.bg_pic = "/share" + bgPic.Replace("\\", "/");
                        string matrix = OnCopyFile(matrixFile, sharePath, "", null);
                        countDown.matrix_path = "/share" + matrix.Replace("\\", "/");
                    }
                    else if (child is SensorNode)
                    {
                        SensorNode sensorNode = (SensorNode)child;
                        SensorType sensor = sensorNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(sensor.name));
                        if (string.IsNullOrEmpty(sensor.unique_identifier))
                        {
                            sensor.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // Passed by ref, so every step after this works on whatever sensor holds
                        // when the call returns.
                        UtiltsHelper.ConvertSensorPanel(ref sensor);
                        sensor.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                        string pngFile = GobalData.ProjectPath + GobalData.projectFtpPath + sensor.unique_identifier + ".png";
                        string matrixFile = GobalData.ProjectPath + GobalData.projectFtpPath + sensor.unique_identifier + ".matrix";
                        // A panel narrower than the screen is widened by at most 5 and never past
                        // the screen width. For a screen width of 128, a width of 100 becomes 105
                        // and 126 becomes 128; a width equal to or above the screen's is left
                        // alone. This runs before the material files are written, so they use the
                        // widened width.
                        if (sensor.w < this.ScreenNode.Obj.w)
                        {
                            int widthDiff = this.ScreenNode.Obj.w - sensor.w;
                            if (widthDiff >= 5)
                            {
                                sensor.w += 5;
                            }
                            else
                            {
                                sensor.w += widthDiff;
                            }
                        }
                        // This writer takes the matrix path before the PNG path, the reverse of
                        // the PreviewMethod calls used for the other panels.
                        FormPublicMethod.OnSensorPanelWriterMaterialFile(sensor, matrixFile, pngFile);
                        string bgPic = OnCopyFile(pngFile, sharePath, "", null);
                        sensor.bg_pic = "/share" + bgPic.Replace("\\", "/");
                        string matrix = OnCopyFile(matrixFile, sharePath, "", null);
                        sensor.matrix_path = "/share" + matrix.Replace("\\", "/");
                    }
                    else if (child is DatabaseNode)
                    {
                        DatabaseNode databaseNode = (DatabaseNode)child;
                        DatabaseType database = databaseNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(database.name));
                        if (string.IsNullOrEmpty(database.unique_identifier))
                        {
                            database.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        foreach (DatabaseUnitType databaseUnitType in database.db_unit)
                        {
                            // Each database unit's effect index is recomputed from its effect
                            // name. Database items get no files copied and no share paths.
                            databaseUnitType.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(databaseUnitType.display_effects_name, 0);
                        }
                        // Same widening rule as for sensors: up to 5 more, capped at the screen
                        // width.
                        if (database.w < this.ScreenNode.Obj.w)
                        {
                            int widthDiff = this.ScreenNode.Obj.w - database.w;
                            if (widthDiff >= 5)
                            {
                                database.w += 5;
                            }
                            else
                            {
                                database.w += widthDiff;
                            }
                        }
                    }
                    else if (child is AnimationNode)
                    {
                        // Animations only receive an identifier here. No files are copied and no
                        // other fields are changed.
                        AnimationNode animationNode = (AnimationNode)child;
                        AnimationType animation = animationNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(animation.name));
                        if (string.IsNullOrEmpty(animation.unique_identifier))
                        {
                            animation.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                    }
                    else if (child is ColorTextNode)
                    {
                        ColorTextNode colorTextNode = (ColorTextNode)child;
                        ColorTextType colorText = colorTextNode.Obj;
                        bw.ReportProgress(progress, GobalData.allcatalog.GetString(colorText.name));
                        if (string.IsNullOrEmpty(colorText.unique_identifier))
                        {
                            colorText.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        // l counts copied files of both colourful units and style units, but only
                        // colourful units get it written as their order. For example, a colourful
                        // unit, a style unit and another colourful unit, all with files present,
                        // get orders 0 and 2.
                        int l = 0;
                        for (int m = 0; m < colorText.Items.Count; m++)
                        {
                            if (colorText.Items[m] is PictureColorfulUnitType)
                            {
                                PictureColorfulUnitType pictureColorfulUnitType = (PictureColorfulUnitType)colorText.Items[m];
                                pictureColorfulUnitType.order = l;
                                if (string.IsNullOrEmpty(pictureColorfulUnitType.unique_identifier))
                                {
                                    pictureColorfulUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                                }
                                string file = pictureColorfulUnitType.file;
                                // Lookup is as stored, then under ProjectPath. A miss skips the
                                // item without advancing l, so the next colourful unit reuses the
                                // same order.
                                if (!File.Exists(file))
                                {
                                    file = GobalData.ProjectPath + file;
                                    if (!File.Exists(file))
                                    {
                                        continue;
                                    }
                                }
                                copiedPath = OnCopyFile(file, sharePath, "", bw);
                                pictureColorfulUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                                l++;
                            }
                            else if (colorText.Items[m] is PictureColorfulStyleUnitType)
                            {
                                PictureColorfulStyleUnitType pictureColorfulStyleUnitType = (PictureColorfulStyleUnitType)colorText.Items[m];
                                if (string.IsNullOrEmpty(pictureColorfulStyleUnitType.unique_identifier))
                                {
                                    pictureColorfulStyleUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                                }
                                string styleFile = pictureColorfulStyleUnitType.file;
                                if (!File.Exists(styleFile))
                                {
                                    styleFile = GobalData.ProjectPath + styleFile;
                                    if (!File.Exists(styleFile))
                                    {
                                        continue;
                                    }
                                }
                                copiedPath = OnCopyFile(styleFile, sharePath, "", bw);
                                pictureColorfulStyleUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                                l++;
                            }
                            else if (colorText.Items[m] is PictureColorfulBGType)
                            {
                                // Background items only get an identifier. Their file, if any, is
                                // not copied.
                                PictureColorfulBGType pictureColorfulBGType = (PictureColorfulBGType)colorText.Items[m];
                                if (string.IsNullOrEmpty(pictureColorfulBGType.unique_identifier))
                                {
                                    pictureColorfulBGType.unique_identifier = GlobalHelper.OnCreateGuid();
                                }
                            }
                        }
                    }
                    else if (child is DynamicNode)
                    {
                        // Dynamic items do not call ReportProgress, so the status text stays on
                        // the previous item while this one is processed.
                        DynamicNode dynamicNode = (DynamicNode)child;
                        DynamicType dynamic = dynamicNode.Obj;
                        if (string.IsNullOrEmpty(dynamic.unique_identifier))
                        {
                            dynamic.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        foreach (DynamicUnitType dynamicUnitType in dynamic.Items)
                        {
                            // Dynamic units get no order value. A unit whose file is found in
                            // neither place keeps its old file field.
                            dynamicUnitType.link = (int)VideoFileType.VIDEO_FILE_TYPE_LOCALHOST;
                            if (string.IsNullOrEmpty(dynamicUnitType.unique_identifier))
                            {
                                dynamicUnitType.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            string dynamicFile = dynamicUnitType.file_path;
                            if (!File.Exists(dynamicFile))
                            {
                                dynamicFile = GobalData.ProjectPath + dynamicFile;
                                if (!File.Exists(dynamicFile))
                                {
                                    continue;
                                }
                            }
                            copiedPath = OnCopyFile(dynamicFile, sharePath, "", bw);
                            dynamicUnitType.file = "/share" + copiedPath.Replace("\\", "/");
                        }
                    }
                    else if (child is TTSNode)
                    {
                        // TTS items report no progress, and their units are not marked as local
                        // files or given an order.
                        TTSNode tTSNode = (TTSNode)child;
                        TTSType tts = tTSNode.Obj;
                        if (string.IsNullOrEmpty(tts.unique_identifier))
                        {
                            tts.unique_identifier = GlobalHelper.OnCreateGuid();
                        }
                        foreach (TTSUnitType ttsunitType in tts.Items)
                        {
                            if (string.IsNullOrEmpty(ttsunitType.unique_identifier))
                            {
                                ttsunitType.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            string ttsFile = ttsunitType.file_path;
                            if (!File.Exists(ttsFile))
                            {
                                ttsFile = GobalData.ProjectPath + ttsFile;
                                if (!File.Exists(ttsFile))
                                {
                                    continue;
                                }
                            }
                            copiedPath = OnCopyFile(ttsFile, sharePath, "", bw);
                            ttsunitType.file = "/share" + copiedPath.Replace("\\", "/");
                        }
                    }
                }
                // The device type is read as a decimal number and stored as uppercase hexadecimal,
                // e.g. "255" becomes "FF" and "16" becomes "10". It must hold decimal digits on
                // entry: hex letters make int.Parse throw and the method returns false. Running
                // this a second time on the same object converts the value again.
                pin.Obj.DeviceType = int.Parse(pin.Obj.DeviceType).ToString("X");
                // This runs only after every child has been rewritten, so the XML carries the
                // /share paths. The file name uses pin.Obj.unique_identifier, which this method
                // never fills in.
                GobalData.NodeHelpers.WriteSingleProgramToFile(GobalData.ProjectPath + GobalData.projectFtpPath + pin.Obj.unique_identifier + ".xml", pin);
                result = true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The XML file is not written for this
                // program.
                logger.ErrorFormat("Analysis >> ERROR>{0:s}", ex.Message);
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Opens the user management dialog modally. It is given the application config info, the
        /// ConfigSettings.xml path under ProjectPath and the user info file path, and uses the main
        /// form's icon.
        /// </summary>
        private void OnUserManageToolStripMenuItemClick(object sender, EventArgs e)
        {
            new SuperUserForm(GobalData.AppSoftConfigInfo, GobalData.ProjectPath + "//ConfigSettings.xml", GobalData.gdata_yb_appsoft_userinfo_file_path)
            {
                Icon = this.Icon
            }.ShowDialog();
        }

        /// <summary>
        /// Returns 1 when the program has no child nodes, when every child is counted invalid, or
        /// when an exception occurs. Returns 0 when at least one child is valid and no weather node
        /// is present, and 2 when at least one is valid and a weather node is present. Node types
        /// not tested below count as valid without any check.
        /// </summary>
        private int CheckProgramValid(TreeNode programNode)
        {
            int result = 1;
            // Set only if the loop reaches a weather node. An exception earlier in the loop leaves
            // it false and the result at 1.
            bool hasWeather = false;
            try
            {
                int count = programNode.Nodes.Count;
                if (count == 0)
                {
                    return 1;
                }
                // Each node adds at most one to this count, however many of its files are
                // missing.
                int invalidCount = 0;
                for (int i = 0; i < count; i++)
                {
                    // Snapshot used by the clamp at the end of the loop body.
                    int invalidBefore = invalidCount;
                    TreeNode treeNode = programNode.Nodes[i];
                    if (treeNode.Tag is PictureNode)
                    {
                        PictureNode pictureNode = (PictureNode)treeNode.Tag;
                        // Type-5 pictures are counted valid without looking at their units. A
                        // picture with no units at all is counted invalid.
                        if (pictureNode.Obj.window_type != 5)
                        {
                            if (pictureNode.Obj.Items == null || pictureNode.Obj.Items.Count == 0)
                            {
                                invalidCount++;
                            }
                            else
                            {
                                int j = 0;
                                while (j < pictureNode.Obj.Items.Count)
                                {
                                    // Null entries are ignored, neither found nor missing.
                                    if (pictureNode.Obj.Items[j] != null)
                                    {
                                        PictureUnitType pictureUnitType = pictureNode.Obj.Items[j];
                                        // A unit's file counts as present if found as stored,
                                        // under ProjectPath, under ProjectPath plus projectPath,
                                        // or under ProjectPath plus projectResourcePicPath. The
                                        // empty blocks mean found.
                                        if (File.Exists(pictureUnitType.file_path) || File.Exists(GobalData.ProjectPath + pictureUnitType.file_path))
                                        { }
                                        else if (File.Exists(pictureUnitType.file_path) || File.Exists(GobalData.ProjectPath + GobalData.projectPath + pictureUnitType.file_path))
                                        { }
                                        else if (File.Exists(pictureUnitType.file_path) || File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureUnitType.file_path))
                                        { }
                                        else
                                        {
                                            // Every missing file raises the count. The clamp after
                                            // the branches reduces the node's share to one.
                                            invalidCount++;
                                        }
                                    }
                                    j++;
                                }
                            }
                        }
                    }
                    else if (treeNode.Tag is WeatherNode)
                    {
                        // A weather node is never counted invalid. It only sets the flag that
                        // turns a 0 result into 2.
                        hasWeather = true;
                    }
                    else if (treeNode.Tag is VideoNode)
                    {
                        VideoNode videoNode = (VideoNode)treeNode.Tag;
                        // Only VIDEO and MUTJ types are checked. A video of any other type counts
                        // as valid.
                        if(videoNode.Obj.video_type == (int)VideoPlayType.PLAY_TYPE_VIDEO || videoNode.Obj.video_type == (int)VideoPlayType.PLAY_TYPE_MUTJ)
                        {
                            if (videoNode.Obj.video_unit == null || videoNode.Obj.video_unit.Count == 0)
                            {
                                invalidCount++;
                            }
                            else
                            {
                                foreach (VideoUnitType videoUnitType in videoNode.Obj.video_unit)
                                {
                                    // Units whose source is the TIANQI file type are neither
                                    // checked nor counted.
                                    if (videoUnitType.source == (int)VideoFileType.VIDEO_FILE_TYPE_TIANQI)
                                    {
                                        continue;
                                    }
                                    // src_file_path is tried as stored, then under ProjectPath,
                                    // ProjectPath plus projectPath, ProjectPath plus
                                    // projectResourcePath and ProjectPath plus
                                    // projectResourcePicPath. Each later location is tried only
                                    // while the previous one is missing.
                                    string filePath = videoUnitType.src_file_path;
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = GobalData.ProjectPath + videoUnitType.src_file_path;
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectPath + videoUnitType.src_file_path;
                                        }
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePath + videoUnitType.src_file_path;
                                        }
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + videoUnitType.src_file_path;
                                        }
                                    }
                                    // If no src_file_path location exists, file_path is tried
                                    // through the same five locations.
                                    if (!File.Exists(filePath))
                                    {
                                        filePath = videoUnitType.file_path;
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectPath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePath + videoUnitType.file_path;
                                        }
                                        if (!File.Exists(filePath))
                                        {
                                            filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + videoUnitType.file_path;
                                        }
                                    }
                                    // A unit is missing only when neither field leads to an
                                    // existing file. Each missing unit raises the count, later
                                    // clamped to one per node.
                                    if (!File.Exists(filePath))
                                    {
                                        invalidCount++;
                                    }
                                }
                            }
                        }
                    }
                    else if (treeNode.Tag is ColorTextNode)
                    {
                        ColorTextNode colorTextNode = (ColorTextNode)treeNode.Tag;
                        if (colorTextNode.Obj.Items == null || colorTextNode.Obj.Items.Count == 0)
                        {
                            invalidCount++;
                        }
                        else
                        {
                            for (int k = 0; k < colorTextNode.Obj.Items.Count; k++)
                            {
                                if (colorTextNode.Obj.Items[k] is PictureColorfulUnitType)
                                {
                                    PictureColorfulUnitType pictureColorfulUnitType = (PictureColorfulUnitType)colorTextNode.Obj.Items[k];
                                    // Items with order -10 are skipped without any file check.
                                    if (pictureColorfulUnitType.order == -10)
                                    {
                                        continue;
                                    }
                                    else if (File.Exists(pictureColorfulUnitType.file) || File.Exists(GobalData.ProjectPath + pictureColorfulUnitType.file))
                                    { }
                                    else if (File.Exists(pictureColorfulUnitType.file) || File.Exists(GobalData.ProjectPath + GobalData.projectPath + pictureColorfulUnitType.file))
                                    { }
                                    else if (File.Exists(pictureColorfulUnitType.file) || File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureColorfulUnitType.file))
                                    { }
                                    else
                                    {
                                        invalidCount++;
                                    }
                                }
                                else if (colorTextNode.Obj.Items[k] is PictureColorfulStyleUnitType)
                                {
                                    PictureColorfulStyleUnitType pictureColorfulStyleUnitType = (PictureColorfulStyleUnitType)colorTextNode.Obj.Items[k];
                                    // Style units follow the same -10 skip and the same three
                                    // fallback locations. Background items are not checked at all.
                                    if (pictureColorfulStyleUnitType.order == -10)
                                    {
                                        continue;
                                    }
                                    else if (File.Exists(pictureColorfulStyleUnitType.file) || File.Exists(GobalData.ProjectPath + pictureColorfulStyleUnitType.file))
                                    { }
                                    else if (File.Exists(pictureColorfulStyleUnitType.file) || File.Exists(GobalData.ProjectPath + GobalData.projectPath + pictureColorfulStyleUnitType.file))
                                    { }
                                    else if (File.Exists(pictureColorfulStyleUnitType.file) || File.Exists(GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureColorfulStyleUnitType.file))
                                    { }
                                    else
                                    {
                                        invalidCount++;
                                    }
                                }
                            }
                        }
                    }
                    else if (treeNode.Tag is DatabaseNode)
                    {
                        DatabaseNode databaseNode = (DatabaseNode)treeNode.Tag;
                        // A database item is valid when it has at least one unit. The continue
                        // skips the clamp, which is harmless because the count was not changed. A
                        // null db_unit throws, and the result becomes 1.
                        if (databaseNode.Obj.db_unit.Count > 0)
                        {
                            continue;
                        }
                        invalidCount++;
                    }
                    else if (treeNode.Tag is DynamicNode)
                    {
                        DynamicNode dynamicNode = (DynamicNode)treeNode.Tag;
                        // A dynamic item is valid when at least one entry is non-null. Its files
                        // are not checked here, although Analysis skips units whose files are
                        // missing.
                        if (dynamicNode.Obj.Items.Count <= 0)
                        {
                            invalidCount++;
                        }
                        else
                        {
                            int validCount = 0;
                            int m = 0;
                            while (m < dynamicNode.Obj.Items.Count)
                            {
                                if (dynamicNode.Obj.Items[m] != null)
                                {
                                    validCount++;
                                }
                                m++;
                            }
                            if (validCount > 0)
                            {
                                continue;
                            }
                            invalidCount++;
                        }
                    }
                    else if (treeNode.Tag is TTSNode)
                    {
                        TTSNode tTSNode = (TTSNode)treeNode.Tag;
                        // Same rule as for dynamic items: an empty list is invalid, and one
                        // non-null entry is enough to be valid.
                        if (tTSNode.Obj.Items.Count <= 0)
                        {
                            invalidCount++;
                        }
                        else
                        {
                            int validCount = 0;
                            int n = 0;
                            while (n < tTSNode.Obj.Items.Count)
                            {
                                if (tTSNode.Obj.Items[n] != null)
                                {
                                    validCount++;
                                }
                                n++;
                            }
                            if (validCount > 0)
                            {
                                continue;
                            }
                            invalidCount++;
                        }
                    }
                    // Caps each node's contribution at one, e.g. a picture with three missing
                    // files raised the count by 3, and it is put back to invalidBefore plus 1.
                    if (invalidCount > invalidBefore)
                    {
                        invalidCount = invalidBefore + 1;
                    }
                }
                // True when at least one child was not counted invalid. For example, 4 nodes with
                // 1 invalid give 0, or 2 if a weather node was seen, while 2 nodes with both
                // invalid give 1.
                if (count > invalidCount)
                {
                    result = (hasWeather ? 2 : 0);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The result stays at its initial 1 even if some
                // children had already been found valid.
                logger.ErrorFormat("CheckProgramValid >> ERROR>{0:s}", ex.Message);
            }
            return result;
        }
    }
}
