/*
 * Converts between the screen-group XML files and the editor's tree of nodes, in both directions.
 * Reading starts at ReadScreenProgramFromFile, which loads the root group and walks groups,
 * screens, screen program entries and each program file's items, creating one node per object and
 * linking it to its parent through Parent and Children. The per-screen bulletin and audio files
 * and each program file are found by trying a fixed sequence of path prefixes. The appPath and
 * existScreenPK fields are set at the start of each read and used by the private Print helpers, so
 * those helpers work only inside a read. Writing goes the other way: WriteToFile and the
 * node-based WriteRootGroupToFile rebuild the model objects' item lists from the tree and save the
 * root group, and WriteToFile also saves each program's own file; WriteSingleProgramToFile and
 * WriteProgramsToFile save program files only.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Alrerel.Xml;

namespace LedshowYQ.Model
{
    /// <summary>
    /// An instance carries state from the read entry point into the private Print helpers. The
    /// public write methods read none of that state, so any instance can save a tree no matter
    /// where the tree was loaded.
    /// </summary>
    public class NodeHelper
    {
        /// <summary>
        /// Startup folder given to the latest ReadScreenProgramFromFile call. PrintScreen passes it
        /// on as the first prefix tried when looking for program, bulletin and audio files.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Screens already added during the current read. The key is the screen's seq_id, else its
        /// barcode, else its ip, and the value is always its ip. PrintGroup checks it to skip
        /// repeats, PrintScreen fills it, and each read starts with a new dictionary.
        /// </summary>
        private Dictionary<string, string> existScreenPK = new Dictionary<string, string>();
        /// <summary>
        /// Nothing to set up here; both fields get their working values at the start of each read.
        /// </summary>
        public NodeHelper()
        {
        }
        /// <summary>
        /// 从xml文件中读取信息版数据
        /// </summary>
        /// <param name="xmlFile">xml文件路径</param>
        /// <returns>读取后的树形菜单根节点</returns>
        public ObservableCollection<AbstractTreeNode> ReadScreenProgramFromFile(string xmlFile, string appStartupPath)
        {
            // A fresh dictionary for each read, so screens seen in an earlier load do not cause
            // screens of this file to be skipped.
            existScreenPK = new Dictionary<string, string>();
            // Stored before any Print helper runs, because PrintScreen reads this field instead of
            // taking the folder as a parameter.
            appPath = appStartupPath;
            ObservableCollection<AbstractTreeNode> nodes = new ObservableCollection<AbstractTreeNode>();
            try
            {
                // When the file is absent, a default screen file is generated and the tree is read
                // from GobalData.StartUpXmlPath. The result then comes from that path, not from
                // the xmlFile argument.
                if (!System.IO.File.Exists(xmlFile))
                {
                    GobalData.xmlHelper.OnCreateScreenXml("screen.xml");
                    nodes = ReadScreenProgramFromFile(GobalData.StartUpXmlPath, appStartupPath);
                    return nodes;
                }

                // Deserialize the group file. Any failure here jumps to the catch below, which
                // regenerates the file and reads again, just as for a missing file.
                RootGroup r = GroupHelper.Load(xmlFile);
                // A single root node wraps the loaded RootGroup. Every group hangs beneath it, and
                // the returned collection holds only this one node.
                RootGroupNode root = new RootGroupNode();
                root.Obj = r;
                foreach (object o in r.Items)
                {
                    // Only GroupType entries become group nodes; other objects in Items are passed
                    // over. PrintGroup attaches the group node to root itself, so its return value
                    // is not needed here.
                    if (o is GroupType)
                    {
                        GroupType g = (GroupType)o;
                        PrintGroup(g, root);
                    }
                }
                // The root is added after all groups are built, so the collection a caller
                // receives is already complete.
                nodes.Add(root);
                return nodes;
            }
            catch (Exception ex)
            {
                // Any exception while loading is logged and handled like a missing file: the
                // default file is created and read again, and the caller receives that tree
                // instead of an exception.
                logger.ErrorFormat("ReadScreenProgramFromFile >> ERROR>{0:s} >> 如遇异常，则重新产生一个xml，重新加载", ex.Message);
                GobalData.xmlHelper.OnCreateScreenXml("screen.xml");
                nodes = ReadScreenProgramFromFile(GobalData.StartUpXmlPath, appStartupPath);
                return nodes;
            }
        }

        /// <summary>
        /// 将分组及所包括的信息版输出
        /// </summary>
        /// <param name="group">包含的分组及信息版的对象</param>
        /// <param name="parent">给定的上级节点</param>
        private GroupNode PrintGroup(GroupType group, AbstractTreeNode parent)
        {
            try
            {
                // The group node is linked to its parent before its screens are processed. If a
                // screen step throws, the catch returns null, but the group stays in the tree with
                // the screens handled so far.
                GroupNode node = new GroupNode(group);
                node.Parent = parent;
                parent.Children.Add(node);
                // 检查是否存在重复的固有屏信息
                foreach (ScreenType o in node.Obj.Items)
                {
                    // A screen is skipped when its seq_id or its barcode is already a key, or when
                    // its ip is already a value. All three kinds of key share one dictionary.
                    // Example: screen A has seq_id S1 and ip X. A later screen B with seq_id S1 is
                    // skipped at this check. A screen C with no seq_id or barcode but ip X is
                    // skipped at the ip check.
                    if (!string.IsNullOrEmpty(o.seq_id) && existScreenPK.ContainsKey(o.seq_id))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(o.barcode) && existScreenPK.ContainsKey(o.barcode))
                    {
                        continue;
                    }
                    // The ip test applies to every screen. Two screens with different seq_ids but
                    // the same ip therefore keep only the first one met.
                    if (existScreenPK.ContainsValue(o.ip))
                    {
                        continue;
                    }

                    // PrintScreen registers this screen's identity, so later screens in this group
                    // and in later groups are compared against it. The first occurrence in file
                    // order wins.
                    ScreenNode newNode = PrintScreen(o, node);
                    if (newNode != null)
                    {
                        // Only a screen node that PrintScreen returned without an exception is
                        // marked deletable; a null result is passed over.
                        newNode.CanDeleteNode = true;
                    }
                }
                return node;
            }
            catch (Exception ex)
            {
                // The only caller does not use the return value, so a null here only shows up in
                // the log.
                logger.ErrorFormat("PrintGroup >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 将信息版业务存储
        /// </summary>
        /// <param name="screen">包含的信息版业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private ScreenNode PrintScreen(ScreenType screen, AbstractTreeNode parent)
        {
            try
            {
                // The screen node is attached before its identity is registered and before its
                // children are built. An exception later in this method leaves the node in the
                // tree without some of its programs, bulletins or audio.
                ScreenNode node = new ScreenNode(screen);
                node.Parent = parent;
                parent.Children.Add(node);
                // 固有序列号
                if (string.IsNullOrEmpty(node.Obj.seq_id))
                {
                    if (string.IsNullOrEmpty(node.Obj.barcode))
                    {
                        existScreenPK.Add(node.Obj.ip, node.Obj.ip);
                    }
                    else
                    {
                        existScreenPK.Add(node.Obj.barcode, node.Obj.ip);
                    }
                }
                else
                {
                    existScreenPK.Add(node.Obj.seq_id, node.Obj.ip);
                }

                // Each program entry of the screen is resolved to its program file, and the
                // resulting program node goes under this screen node.
                foreach (ScreenProgramType sp in node.Obj.Items)
                {
                    // The appPath field, set by the current read, is the first prefix used to find
                    // the program file.
                    ScreenProgramNode newNode = PrintScreenProgram(sp, node, appPath);
                    if (newNode != null)
                    {
                        newNode.CanDeleteNode = true;
                    }
                }

                // Bulletins and audio are loaded after the programs. They are stored in the screen
                // node's Bulletins and Audios properties, not as tree children, and their return
                // values are not used here.
                PrintBulletin(node, appPath);

                PrintAudio(node, appPath);

                return node;
            }
            catch (Exception ex)
            {
                // On failure, the null result makes PrintGroup leave this node without
                // CanDeleteNode set.
                logger.ErrorFormat("PrintScreen >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Finds the screen's bulletin file by trying up to seven candidate paths, and loads it
        /// into node.Bulletins.
        /// </summary>
        private RootBulletin PrintBulletin(ScreenNode node, string appStartupPath)
        {
            try
            {
                // An empty RootBulletin is assigned first, so the screen has a Bulletins object
                // even when no file is found or loading throws. If loading throws, the empty
                // object stays on the node while null is returned.
                RootBulletin root = new RootBulletin();
                node.Bulletins = root;
                // The first candidate is bulletin_path as stored. It matches when the path is
                // absolute, or when it resolves against the process working directory.
                string programPath = node.Obj.bulletin_path;
                // Files part
                if (!System.IO.File.Exists(programPath))
                {
                    // The prefixes are joined by plain string concatenation, so any path separator
                    // must already be in the prefix or in bulletin_path. The order is: startup
                    // folder, then startup folder plus GobalData.projectPath, then startup folder
                    // plus GobalData.projectProgramListPath.
                    programPath = appStartupPath + node.Obj.bulletin_path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = appStartupPath + GobalData.projectPath + node.Obj.bulletin_path;
                        if (!System.IO.File.Exists(programPath))
                        {
                            programPath = appStartupPath + GobalData.projectProgramListPath + node.Obj.bulletin_path;
                        }
                    }
                }
                // A second round, reached only when every startup-folder candidate is missing. It
                // repeats the same three suffixes under GobalData.ProjectPath.
                if (!System.IO.File.Exists(programPath))
                {
                    programPath = GobalData.ProjectPath + node.Obj.bulletin_path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = GobalData.ProjectPath + GobalData.projectPath + node.Obj.bulletin_path;
                        if (!System.IO.File.Exists(programPath))
                        {
                            programPath = GobalData.ProjectPath + GobalData.projectProgramListPath + node.Obj.bulletin_path;
                        }
                    }
                }
                // The file is loaded only when some candidate exists. If none does, programPath is
                // left at the last candidate tried and the empty root from above is returned.
                if (System.IO.File.Exists(programPath))
                {
                    // LoadFromFile yields a new object, which replaces the empty placeholder on
                    // the node.
                    root = RootBulletin.LoadFromFile(programPath);
                    node.Bulletins = root;
                }
                return root;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintBulletin >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// The same seven-candidate search as PrintBulletin, applied to audios_path and stored into
        /// node.Audios. This overload is chosen for a ScreenNode argument; PrintAudio with an
        /// AudioType argument builds a tree node instead.
        /// </summary>
        private RootAudio PrintAudio(ScreenNode node, string appStartupPath)
        {
            try
            {
                // The empty RootAudio placeholder means node.Audios is set even when no file is
                // found or the load throws.
                RootAudio root = new RootAudio();
                node.Audios = root;
                string programPath = node.Obj.audios_path;
                // Files part
                if (!System.IO.File.Exists(programPath))
                {
                    programPath = appStartupPath + node.Obj.audios_path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = appStartupPath + GobalData.projectPath + node.Obj.audios_path;
                        if (!System.IO.File.Exists(programPath))
                        {
                            programPath = appStartupPath + GobalData.projectProgramListPath + node.Obj.audios_path;
                        }
                    }
                }
                // If none of the startup-folder candidates exists, the project-folder candidates
                // are tried in the same order.
                if (!System.IO.File.Exists(programPath))
                {
                    programPath = GobalData.ProjectPath + node.Obj.audios_path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = GobalData.ProjectPath + GobalData.projectPath + node.Obj.audios_path;
                        if (!System.IO.File.Exists(programPath))
                        {
                            programPath = GobalData.ProjectPath + GobalData.projectProgramListPath + node.Obj.audios_path;
                        }
                    }
                }
                // When no candidate exists, the placeholder stays as the screen's audio set and is
                // the value returned.
                if (System.IO.File.Exists(programPath))
                {
                    root = RootAudio.LoadFromFile(programPath);
                    node.Audios = root;
                }
                return root;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintAudio >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 将节目信息业务存储
        /// </summary>
        /// <param name="unit">包含的节目信息业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private ScreenProgramNode PrintScreenProgram(ScreenProgramType unit, AbstractTreeNode parent, string appStartupPath)
        {
            try
            {
                // This ScreenProgramNode is returned to PrintScreen but is never added to the
                // tree. What goes under the screen is the ProgramInfoNode built from the program
                // file below.
                ScreenProgramNode node = new ScreenProgramNode(unit);
                // Unlike the bulletin and audio search, the stored path is never tried on its own;
                // the first candidate already has the startup folder in front. Six candidates are
                // tried in all: the startup folder, then GobalData.ProjectPath, each first with no
                // extra folder, then with projectPath, then with projectProgramListPath.
                string programPath = appStartupPath + unit.path;
                if (!System.IO.File.Exists(programPath))
                {
                    programPath = appStartupPath + GobalData.projectPath + unit.path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = appStartupPath + GobalData.projectProgramListPath + unit.path;
                    }
                }
                // In this second round, the last check is not nested under the one before it, but
                // the effect is the same. Each later candidate is tried only while none has been
                // found.
                if (!System.IO.File.Exists(programPath))
                {
                    programPath = GobalData.ProjectPath + unit.path;
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = GobalData.ProjectPath + GobalData.projectPath + unit.path;
                    }
                    if (!System.IO.File.Exists(programPath))
                    {
                        programPath = GobalData.ProjectPath + GobalData.projectProgramListPath + unit.path;
                    }
                }
                // If no candidate exists, nothing is attached, yet the non-null node is still
                // returned. The screen then simply has no child for this program.
                if (System.IO.File.Exists(programPath))
                {
                    // 从文件中读取信息
                    ProgramType pt = ProgramHelper.Load(programPath);
                    // The tree stores a ProgramInfo that merges two sources. Schedule, share,
                    // lock, background, border, path and identifier fields come from the screen's
                    // entry (unit). Name, order, play mode, size, weekday flags, background music
                    // flag and items come from the program file (pt).
                    ProgramInfoNode programNode = new ProgramInfoNode();
                    ProgramInfo programinfo = new ProgramInfo();
                    programinfo.aging_start_time = unit.aging_start_time;
                    programinfo.aging_stop_time = unit.aging_stop_time;
                    programinfo.bg_color = unit.bg_color;
                    programinfo.bg_pic = unit.bg_pic;
                    programinfo.broder_enable = unit.broder_enable;
                    programinfo.broder_key = unit.broder_key;
                    // DeviceType comes from the owning screen. parent.DataType is cast to
                    // ScreenType, so if it holds any other type the cast throws and the catch
                    // drops this program.
                    programinfo.DeviceType = ((ScreenType)parent.DataType).device_type.ToString();
                    programinfo.is_checked = unit.is_checked;
                    programinfo.locked = unit.locked;
                    programinfo.name = pt.name;
                    programinfo.order = pt.order;
                    programinfo.path = unit.path;
                    programinfo.play_mode = pt.play_mode;
                    programinfo.period_offtime = unit.period_offtime;
                    programinfo.period_ontime = unit.period_ontime;
                    programinfo.play_aging = unit.play_aging;
                    programinfo.play_peroid = unit.play_peroid;
                    programinfo.play_second = unit.play_second;
                    programinfo.play_time = unit.play_time;
                    programinfo.play_week = unit.play_week;
                    programinfo.priority = unit.priority;
                    // program_share, the weekday flags and bgmusic_enable pass through
                    // FormPublicMethod.OnConvertStringToBool. The write methods apply
                    // OnConvertBoolToString to the same fields on the way back.
                    programinfo.program_share = FormPublicMethod.OnConvertStringToBool(unit.program_share);
                    programinfo.time = unit.time;
                    // unique_identifier comes from the screen's entry. WriteProgramsToFile later
                    // uses it to name the program file, and the save methods use it to find
                    // duplicate entries.
                    programinfo.unique_identifier = unit.unique_identifier;
                    programinfo.w = pt.w;
                    programinfo.week_enable = unit.week_enable;
                    programinfo.h = pt.h;
                    programinfo.week_monday = FormPublicMethod.OnConvertStringToBool(pt.week_monday);
                    programinfo.week_tuesday = FormPublicMethod.OnConvertStringToBool(pt.week_tuesday);
                    programinfo.week_wednesday = FormPublicMethod.OnConvertStringToBool(pt.week_wednesday);
                    programinfo.week_thursday = FormPublicMethod.OnConvertStringToBool(pt.week_thursday);
                    programinfo.week_friday = FormPublicMethod.OnConvertStringToBool(pt.week_friday);
                    programinfo.week_saturday = FormPublicMethod.OnConvertStringToBool(pt.week_saturday);
                    programinfo.week_sunday = FormPublicMethod.OnConvertStringToBool(pt.week_sunday);
                    programinfo.bgmusic_enable = FormPublicMethod.OnConvertStringToBool(pt.bgmusic_enable);
                    programinfo.Items = pt.Items;
                    programNode.Obj = programinfo;
                    // One slot per item, each starting with its index as text; each layered item
                    // then puts its unique_identifier in the slot given by its z_order. Example:
                    // three items, with a picture P at z_order 2 and a clock C at z_order 0, end
                    // as C, "1", P. Audio and border items claim no slot.
                    List<string> itemArray = new List<string>();
                    int i;
                    // A program file with no items, or with a null Items list, still yields a
                    // program node, just without children.
                    if (pt.Items != null && pt.Items.Count > 0)
                    {
                        for (i = 0; i < pt.Items.Count; i++)
                        {
                            itemArray.Add(i + "");
                        }
                        // Child nodes are created in the order of pt.Items, not by z_order. Only
                        // the border node is moved to the front, by PrintBroder.
                        foreach (object item in pt.Items)
                        {
                            if (item is PictureType)
                            {
                                PictureType pic = (PictureType)item;
                                PrintPicture(pic, programNode);

                                // z_order must lie in 0..Count-1. Any other value throws
                                // ArgumentOutOfRangeException, and the catch then drops the whole
                                // program, because programNode is attached only after this loop.
                                itemArray.RemoveAt(pic.z_order);
                                itemArray.Insert(pic.z_order, pic.unique_identifier);
                            }
                            else if (item is WeatherType)
                            {
                                WeatherType weather = (WeatherType)item;
                                PrintWeather(weather, programNode);

                                itemArray.RemoveAt(weather.z_order);
                                itemArray.Insert(weather.z_order, weather.unique_identifier);
                            }
                            else if (item is VideoType)
                            {
                                VideoType video = (VideoType)item;
                                PrintVideo(video, programNode);

                                itemArray.RemoveAt(video.z_order);
                                itemArray.Insert(video.z_order, video.unique_identifier);
                            }
                            else if (item is AudioType)
                            {
                                AudioType audio = (AudioType)item;
                                // Audio items get a tree node but no layer slot.
                                PrintAudio(audio, programNode);
                            }
                            else if (item is TimeType)
                            {
                                TimeType time = (TimeType)item;
                                PrintTime(time, programNode);

                                itemArray.RemoveAt(time.z_order);
                                itemArray.Insert(time.z_order, time.unique_identifier);
                            }
                            else if (item is ClockType)
                            {
                                ClockType clock = (ClockType)item;
                                PrintClock(clock, programNode);

                                itemArray.RemoveAt(clock.z_order);
                                itemArray.Insert(clock.z_order, clock.unique_identifier);
                            }
                            else if (item is SensorType)
                            {
                                SensorType sensor = (SensorType)item;
                                PrintSensor(sensor, programNode);

                                itemArray.RemoveAt(sensor.z_order);
                                itemArray.Insert(sensor.z_order, sensor.unique_identifier);
                            }
                            else if (item is CountDownType)
                            {
                                CountDownType countDown = (CountDownType)item;
                                PrintCountDown(countDown, programNode);

                                itemArray.RemoveAt(countDown.z_order);
                                itemArray.Insert(countDown.z_order, countDown.unique_identifier);
                            }
                            else if (item is DatabaseType)
                            {
                                DatabaseType Database = (DatabaseType)item;
                                PrintDB(Database, programNode);

                                itemArray.RemoveAt(Database.z_order);
                                itemArray.Insert(Database.z_order, Database.unique_identifier);
                            }
                            else if (item is AnimationType)
                            {
                                AnimationType animation = (AnimationType)item;
                                PrintAnimation(animation, programNode);

                                itemArray.RemoveAt(animation.z_order);
                                itemArray.Insert(animation.z_order, animation.unique_identifier);
                            }
                            else if (item is ColorTextType)
                            {
                                ColorTextType colorText = (ColorTextType)item;
                                PrintColorText(colorText, programNode);

                                itemArray.RemoveAt(colorText.z_order);
                                itemArray.Insert(colorText.z_order, colorText.unique_identifier);
                            }
                            else if (item is BroderType)
                            {
                                BroderType broder = (BroderType)item;
                                // The border node is inserted at the front of the program's
                                // children and takes no layer slot.
                                PrintBroder(broder, programNode);
                            }
                            else if (item is DynamicType)
                            {
                                DynamicType dynamic = (DynamicType)item;
                                PrintDynamic(dynamic, programNode);

                                itemArray.RemoveAt(dynamic.z_order);
                                itemArray.Insert(dynamic.z_order, dynamic.unique_identifier);
                            }
                            else if (item is JsonType)
                            {
                                JsonType json = (JsonType)item;
                                PrintJson(json, programNode);

                                itemArray.RemoveAt(json.z_order);
                                itemArray.Insert(json.z_order, json.unique_identifier);
                            }
                            else if (item is NvrType)
                            {
                                NvrType nvr = (NvrType)item;
                                PrintNvr(nvr, programNode);

                                itemArray.RemoveAt(nvr.z_order);
                                itemArray.Insert(nvr.z_order, nvr.unique_identifier);
                            }
                            else if (item is TTSType)
                            {
                                TTSType tts = (TTSType)item;
                                // TTS items do take a layer slot, unlike audio and border items.
                                PrintTTS(tts, programNode);

                                itemArray.RemoveAt(tts.z_order);
                                itemArray.Insert(tts.z_order, tts.unique_identifier);
                            }
                        }
                    }
                    // The program node is attached only after every item is built. Its parent is
                    // the screen node, the same node whose DataType supplied DeviceType.
                    programNode.Parent = parent;
                    parent.Children.Add(programNode);
                }
                return node;
            }
            catch (Exception ex)
            {
                // Because the program node had not been attached yet, nothing from this program is
                // in the tree. The null result makes PrintScreen skip its CanDeleteNode step.
                logger.ErrorFormat("PrintScreenProgram >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 将图片业务存储
        /// </summary>
        /// <param name="picture">包含的图片业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private PictureNode PrintPicture(PictureType picture, AbstractTreeNode parent)
        {
            // The picture node goes under the program before its units are built. The units become
            // its own children in list order; null entries in Items are skipped, so the child
            // count can be lower than Items.Count.
            PictureNode node = new PictureNode(picture);
            node.Parent = parent;
            parent.Children.Add(node);
            for (int i = 0; i < node.Obj.Items.Count; i++)
            {
                if (node.Obj.Items[i] != null)
                {
                    PictureUnitType item = node.Obj.Items[i];
                    PictureUnitNode newNode = PrintPicUnit(item, node);
                    // Each unit node is marked deletable right after it is attached.
                    newNode.CanDeleteNode = true;
                }
            }
            return node;
        }

        /// <summary>
        /// 将图片单元存储
        /// </summary>
        /// <param name="unit">包含的图片单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private PictureUnitNode PrintPicUnit(PictureUnitType unit, AbstractTreeNode parent)
        {
            // A leaf node: created, linked to the parent through Parent, and appended to the
            // parent's Children. Every leaf helper in this class follows the same three steps,
            // except PrintAudioUnit, which inserts at the front.
            PictureUnitNode node = new PictureUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }

        /// <summary>
        /// 将天气信息定义存储
        /// </summary>
        /// <param name="weather">包含的天气信息对象</param>
        /// <param name="parent">给定的上级节点</param>
        private WeatherNode PrintWeather(WeatherType weather, AbstractTreeNode parent)
        {
            // Weather has no unit level; this node alone represents the whole WeatherType.
            WeatherNode node = new WeatherNode(weather);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }

        /// <summary>
        /// 将视频业务存储
        /// </summary>
        /// <param name="video">包含的视频业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private VideoNode PrintVideo(VideoType video, AbstractTreeNode parent)
        {
            VideoNode node = new VideoNode(video);
            node.Parent = parent;
            parent.Children.Add(node);
            // Each entry of video_unit becomes a deletable child, in list order.
            foreach (VideoUnitType p in node.Obj.video_unit)
            {
                VideoUnitNode newNode = PrintVideoUnit(p, node);
                newNode.CanDeleteNode = true;
            }
            return node;
        }

        /// <summary>
        /// 将视频单元存储
        /// </summary>
        /// <param name="unit">包含的视频单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private VideoUnitNode PrintVideoUnit(VideoUnitType unit, AbstractTreeNode parent)
        {
            VideoUnitNode node = new VideoUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将音频业务存储
        /// </summary>
        /// <param name="audio">包含的音频业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private AudioNode PrintAudio(AudioType audio, AbstractTreeNode parent)
        {
            AudioNode node = new AudioNode(audio);
            node.Parent = parent;
            parent.Children.Add(node);
            // Audio units go through PrintAudioUnit, which inserts each one at the front of this
            // node's children.
            foreach (AudioUnitType p in node.Obj.audio_unit)
            {
                AudioUnitNode newNode = PrintAudioUnit(p, node);
                newNode.CanDeleteNode = true;
            }
            return node;
        }
        /// <summary>
        /// 将音频单元存储
        /// </summary>
        /// <param name="unit">包含的音频单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private AudioUnitNode PrintAudioUnit(AudioUnitType unit, AbstractTreeNode parent)
        {
            AudioUnitNode node = new AudioUnitNode(unit);
            node.Parent = parent;
            // Inserting at index 0 reverses the list: units A, B and C, attached in turn, end as
            // children C, B, A. The save methods write AudioNode.Obj rather than these children,
            // so this order does not reach the file through this class.
            parent.Children.Insert(0, node);
            return node;
        }

        /// <summary>
        /// 将时间业务存储
        /// </summary>
        /// <param name="time">包含的时间业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private TimeNode PrintTime(TimeType time, AbstractTreeNode parent)
        {
            // Time, clock, countdown, sensor, animation and JSON items are single leaves with no
            // child level.
            TimeNode node = new TimeNode(time);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }

        /// <summary>
        /// Builds a leaf for a ClockType, appended after any earlier items of the program.
        /// </summary>
        private ClockNode PrintClock(ClockType clock, AbstractTreeNode parent)
        {
            ClockNode node = new ClockNode(clock);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// A countdown item likewise becomes one leaf node under the program.
        /// </summary>
        private CountDownNode PrintCountDown(CountDownType countDown, AbstractTreeNode parent)
        {
            CountDownNode node = new CountDownNode(countDown);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }

        /// <summary>
        /// 将环境传感器信息定义存储
        /// </summary>
        /// <param name="sensor">包含的环境传感器信息对象</param>
        /// <param name="parent">给定的上级节点</param>
        private SensorNode PrintSensor(SensorType sensor, AbstractTreeNode parent)
        {
            // The sensor node is a single leaf under the program, with no unit level.
            SensorNode node = new SensorNode(sensor);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将NVR存储
        /// </summary>
        /// <param name="nvr">包含的NVR对象</param>
        /// <param name="parent">给定的上级节点</param>
        private NvrNode PrintNvr(NvrType nvr, AbstractTreeNode parent)
        {
            NvrNode node = new NvrNode(nvr);
            node.Parent = parent;
            parent.Children.Add(node);
            // Each NVR unit becomes a deletable child, in nvr_unit order, through PrintNvrUnit.
            foreach (NvrUnitType r in node.Obj.nvr_unit)
            {
                NvrUnitNode newNode = PrintNvrUnit(r, node);
                newNode.CanDeleteNode = true;
            }
            return node;
        }
        /// <summary>
        /// Builds TTS unit nodes inline instead of through a helper. It reads tts.Items directly
        /// and does not set CanDeleteNode on the units, unlike the other unit loops.
        /// </summary>
        private TTSNode PrintTTS(TTSType tts, AbstractTreeNode parent)
        {
            TTSNode node = new TTSNode(tts);
            node.Parent = parent;
            parent.Children.Add(node);
            foreach (TTSUnitType unit in tts.Items)
            {
                TTSUnitNode newNode = new TTSUnitNode(unit);
                newNode.Parent = node;
                node.Children.Add(newNode);
            }
            return node;
        }
        /// <summary>
        /// 将NVR单元存储
        /// </summary>
        /// <param name="unit">包含的NVR单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private NvrUnitNode PrintNvrUnit(NvrUnitType unit, AbstractTreeNode parent)
        {
            // A leaf for one NVR unit, appended after any earlier units.
            NvrUnitNode node = new NvrUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将数据库业务存储
        /// </summary>
        private DatabaseNode PrintDB(DatabaseType database, AbstractTreeNode parent)
        {
            DatabaseNode node = new DatabaseNode(database);
            node.Parent = parent;
            parent.Children.Add(node);
            // Database units go under the database node, and each unit then gets its own row,
            // column, cell and condition children.
            foreach (DatabaseUnitType p in node.Obj.db_unit)
            {
                DatabaseUnitNode newNode = PrintDBUnit(p, node);
                newNode.CanDeleteNode = true;
            }
            return node;
        }
        /// <summary>
        /// The third level of the database subtree. Each object in the unit's Items becomes a row,
        /// column, cell or condition display node, chosen by its runtime type; an object of any
        /// other type gets no node.
        /// </summary>
        private DatabaseUnitNode PrintDBUnit(DatabaseUnitType unit, AbstractTreeNode parent)
        {
            DatabaseUnitNode node = new DatabaseUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            foreach (object o in node.Obj.Items)
            {
                if (o is DbSpecifyRowType)
                {
                    DbSpecifyRowType p = (DbSpecifyRowType)o;
                    DatabaseRowNode newNode = PrintDBRow(p, node);
                    newNode.CanDeleteNode = true;
                }
                else if (o is DbSpecifyColumnType)
                {
                    DbSpecifyColumnType p = (DbSpecifyColumnType)o;
                    DatabaseColumnNode newNode = PrintDBColumn(p, node);
                    newNode.CanDeleteNode = true;
                }
                else if (o is DbSpecifyCellType)
                {
                    DbSpecifyCellType p = (DbSpecifyCellType)o;
                    DatabaseCellNode newNode = PrintDBCell(p, node);
                    newNode.CanDeleteNode = true;
                }
                else if (o is ConditionDisplayType)
                {
                    ConditionDisplayType p = (ConditionDisplayType)o;
                    DatabaseConditionDisplayNode newNode = PrintDBConditionDisplay(p, node);
                    newNode.CanDeleteNode = true;
                }
            }
            return node;
        }
        /// <summary>
        /// Row, column, cell and condition display nodes are leaves, appended in the order of the
        /// unit's Items.
        /// </summary>
        private DatabaseRowNode PrintDBRow(DbSpecifyRowType unit, AbstractTreeNode parent)
        {
            DatabaseRowNode node = new DatabaseRowNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        private DatabaseColumnNode PrintDBColumn(DbSpecifyColumnType unit, AbstractTreeNode parent)
        {
            DatabaseColumnNode node = new DatabaseColumnNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        private DatabaseCellNode PrintDBCell(DbSpecifyCellType unit, AbstractTreeNode parent)
        {
            DatabaseCellNode node = new DatabaseCellNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        private DatabaseConditionDisplayNode PrintDBConditionDisplay(ConditionDisplayType unit, AbstractTreeNode parent)
        {
            DatabaseConditionDisplayNode node = new DatabaseConditionDisplayNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将动画业务存储
        /// </summary>
        /// <param name="animation">包含的动画业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private AnimationNode PrintAnimation(AnimationType animation, AbstractTreeNode parent)
        {
            // An animation item becomes a single leaf node.
            AnimationNode node = new AnimationNode(animation);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将彩色文字业务存储
        /// </summary>
        /// <param name="colorText">包含的彩色文字业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private ColorTextNode PrintColorText(ColorTextType colorText, AbstractTreeNode parent)
        {
            ColorTextNode node = new ColorTextNode(colorText);
            node.Parent = parent;
            parent.Children.Add(node);
            // Items may mix three unit kinds, each matched by its runtime type. A null entry or
            // any other type fails every test and gets no node.
            for (int i = 0; i < node.Obj.Items.Count; i++)
            {
                if (node.Obj.Items[i] is PictureColorfulUnitType)
                {
                    PictureColorfulUnitType item = (PictureColorfulUnitType)node.Obj.Items[i];
                    ColorTextUnitNode newNode = PrintPicColorfulUnit(item, node);
                    newNode.CanDeleteNode = true;
                }
                else if (node.Obj.Items[i] is PictureColorfulStyleUnitType)
                {
                    PictureColorfulStyleUnitType item = (PictureColorfulStyleUnitType)node.Obj.Items[i];
                    ColorTextHollowUnitNode newNode = PrintPicColorfulBGUnit(item, node);
                    newNode.CanDeleteNode = true;
                }
                else if (node.Obj.Items[i] is PictureColorfulBGType)
                {
                    PictureColorfulBGType item = (PictureColorfulBGType)node.Obj.Items[i];
                    ColorTextBgUnitNode newNode = PrintPicColorfulBG(item, node);
                    newNode.CanDeleteNode = true;
                }
            }
            return node;
        }
        /// <summary>
        /// The three colour-text leaf helpers differ only in the node type they create; each
        /// appends after earlier units.
        /// </summary>
        private ColorTextUnitNode PrintPicColorfulUnit(PictureColorfulUnitType unit, AbstractTreeNode parent)
        {
            ColorTextUnitNode node = new ColorTextUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        private ColorTextHollowUnitNode PrintPicColorfulBGUnit(PictureColorfulStyleUnitType unit, AbstractTreeNode parent)
        {
            ColorTextHollowUnitNode node = new ColorTextHollowUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        private ColorTextBgUnitNode PrintPicColorfulBG(PictureColorfulBGType unit, AbstractTreeNode parent)
        {
            ColorTextBgUnitNode node = new ColorTextBgUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将边框业务存储
        /// </summary>
        /// <param name="broder">包含的边框业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private BroderNode PrintBroder(BroderType broder, AbstractTreeNode parent)
        {
            BroderNode node = new BroderNode(broder);
            node.Parent = parent;
            // Inserted at index 0, so the border node comes first among the program's children
            // even though it is built in pt.Items order. WriteSingleProgramToFile and WriteToFile
            // walk the children in order, so items read as text then border are written back as
            // border then text.
            parent.Children.Insert(0, node);
            // Null entries in broder_unit are skipped.
            for (int i = 0; i < node.Obj.broder_unit.Count; i++)
            {
                if (node.Obj.broder_unit[i] != null)
                {
                    BroderUnitType item = node.Obj.broder_unit[i];
                    BroderUnitNode newNode = PrintBroderUnit(item, node);
                    newNode.CanDeleteNode = true;
                }
            }
            return node;
        }
        /// <summary>
        /// 将边框单元存储
        /// </summary>
        /// <param name="unit">包含的边框单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private BroderUnitNode PrintBroderUnit(BroderUnitType unit, AbstractTreeNode parent)
        {
            // Border units are appended in list order under the border node.
            BroderUnitNode node = new BroderUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将动态业务存储
        /// </summary>
        /// <param name="dynamic">包含的动态业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private DynamicNode PrintDynamic(DynamicType dynamic, AbstractTreeNode parent)
        {
            DynamicNode node = new DynamicNode(dynamic);
            node.Parent = parent;
            parent.Children.Add(node);
            // Null entries are skipped, so a DynamicType with five items, one of them null, gets
            // four unit children.
            for (int i = 0; i < node.Obj.Items.Count; i++)
            {
                if (node.Obj.Items[i] != null)
                {
                    DynamicUnitType item = node.Obj.Items[i];
                    DynamicUnitNode newNode = PrintDynamicUnit(item, node);
                    newNode.CanDeleteNode = true;
                }
            }
            return node;
        }
        /// <summary>
        /// 将动态单元存储
        /// </summary>
        /// <param name="unit">包含的动态单元对象</param>
        /// <param name="parent">给定的上级节点</param>
        private DynamicUnitNode PrintDynamicUnit(DynamicUnitType unit, AbstractTreeNode parent)
        {
            DynamicUnitNode node = new DynamicUnitNode(unit);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }
        /// <summary>
        /// 将Json业务存储
        /// </summary>
        /// <param name="json">包含的Json业务对象</param>
        /// <param name="parent">给定的上级节点</param>
        private JsonNode PrintJson(JsonType json, AbstractTreeNode parent)
        {
            // JSON items have no unit level; the node holds the whole JsonType.
            JsonNode node = new JsonNode(json);
            node.Parent = parent;
            parent.Children.Add(node);
            return node;
        }

        /// <summary>
        /// 将节目列表输出到文件
        /// </summary>
        /// <param name="xmlFile">节目列表文件</param>
        /// <param name="pt">用于保存的节目列表对象</param>
        public void WriteProgramTypeToFile(string xmlFile, ProgramType pt)
        {
            // A thin wrapper over ProgramType.SaveToFile. Every program-file write in this class
            // goes through here.
            pt.SaveToFile(xmlFile);
        }

        /// <summary>
        /// 将单节目序列化对象到文件
        /// </summary>        
        /// <param name="xmlFile">保存的目录</param>
        public void WriteSingleProgramToFile(string xmlFile, ProgramInfoNode programNode)
        {                        
            // Rebuilds a ProgramType from one program node. Header fields come from the node's
            // ProgramInfo, with bg_pic written as bg_image. The items come from the node's
            // children, not from ProgramInfo.Items, so items added or removed in the tree are what
            // gets saved.
            ProgramType pt = new ProgramType();
            pt.name = programNode.Obj.name;
            pt.bg_color = programNode.Obj.bg_color;
            pt.bg_image = programNode.Obj.bg_pic;
            pt.DeviceType = programNode.Obj.DeviceType;
            pt.h = programNode.Obj.h;            
            pt.unique_identifier = programNode.Obj.unique_identifier;
            pt.w = programNode.Obj.w;
            pt.play_mode = programNode.Obj.play_mode;
            pt.aging_start_time = programNode.Obj.aging_start_time;
            pt.aging_stop_time = programNode.Obj.aging_stop_time;
            pt.is_checked = programNode.Obj.is_checked;
            pt.locked = programNode.Obj.locked;
            pt.order = programNode.Obj.order;
            pt.path = programNode.Obj.path;
            pt.period_offtime = programNode.Obj.period_offtime;
            pt.period_ontime = programNode.Obj.period_ontime;
            pt.play_aging = programNode.Obj.play_aging;
            pt.play_peroid = programNode.Obj.play_peroid;
            pt.play_second = programNode.Obj.play_second;
            pt.play_time = programNode.Obj.play_time;
            pt.play_week = programNode.Obj.play_week;
            pt.priority = programNode.Obj.priority;
            // Booleans go back to strings through OnConvertBoolToString. program_share and
            // bgmusic_enable pass true as the second argument, and the weekday flags pass false.
            pt.program_share = FormPublicMethod.OnConvertBoolToString(programNode.Obj.program_share, true);
            pt.time = programNode.Obj.time;                        
            pt.week_enable = programNode.Obj.week_enable;
            pt.week_monday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_monday, false);
            pt.week_tuesday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_tuesday, false);
            pt.week_wednesday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_wednesday, false);
            pt.week_thursday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_thursday, false);
            pt.week_friday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_friday, false);
            pt.week_saturday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_saturday, false);
            pt.week_sunday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_sunday, false);
            pt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(programNode.Obj.bgmusic_enable, true);
            pt.broder_enable = programNode.Obj.broder_enable;
            pt.broder_key = programNode.Obj.broder_key;   
            // 节目类型下包含的项有：文字、图片、音频等
            foreach (object o in programNode.Children)
            {
                // Children are matched by runtime type against sixteen item node types and added
                // in tree order. A child of any other type is left out of the file.
                if (o is PictureNode)
                {
                    PictureNode pictureNode = (PictureNode)o;
                    pt.Items.Add(pictureNode.Obj);
                }
                else if (o is WeatherNode)
                {
                    WeatherNode weatherNode = (WeatherNode)o;
                    pt.Items.Add(weatherNode.Obj);
                }
                else if (o is VideoNode)
                {
                    VideoNode videoNode = (VideoNode)o;
                    pt.Items.Add(videoNode.Obj);
                }
                else if (o is AudioNode)
                {
                    AudioNode audioNode = (AudioNode)o;
                    pt.Items.Add(audioNode.Obj);
                }
                else if (o is ClockNode)
                {
                    ClockNode clockNode = (ClockNode)o;
                    pt.Items.Add(clockNode.Obj);
                }
                else if (o is CountDownNode)
                {
                    CountDownNode countDownNode = (CountDownNode)o;
                    pt.Items.Add(countDownNode.Obj);
                }
                else if (o is TimeNode)
                {
                    TimeNode timeNode = (TimeNode)o;
                    pt.Items.Add(timeNode.Obj);
                }
                else if (o is SensorNode)
                {
                    SensorNode sensorNode = (SensorNode)o;
                    pt.Items.Add(sensorNode.Obj);
                }
                else if (o is DatabaseNode)
                {
                    DatabaseNode DatabaseNode = (DatabaseNode)o;
                    pt.Items.Add(DatabaseNode.Obj);
                }
                else if (o is AnimationNode)
                {
                    AnimationNode animationNode = (AnimationNode)o;
                    pt.Items.Add(animationNode.Obj);
                }
                else if (o is ColorTextNode)
                {
                    ColorTextNode colorTextNode = (ColorTextNode)o;
                    pt.Items.Add(colorTextNode.Obj);
                }
                else if (o is BroderNode)
                {
                    BroderNode broderNode = (BroderNode)o;
                    pt.Items.Add(broderNode.Obj);
                }
                else if (o is DynamicNode)
                {
                    DynamicNode dynamicNode = (DynamicNode)o;
                    pt.Items.Add(dynamicNode.Obj);
                }
                else if (o is JsonNode)
                {
                    JsonNode jsonNode = (JsonNode)o;
                    pt.Items.Add(jsonNode.Obj);
                }
                else if (o is NvrNode)
                {
                    NvrNode nvrNode = (NvrNode)o;
                    pt.Items.Add(nvrNode.Obj);
                }
                else if (o is TTSNode)
                {
                    pt.Items.Add(((TTSNode)o).Obj);
                }
            }

            // The file is written at xmlFile exactly as given, with no path search.
            WriteProgramTypeToFile(xmlFile, pt);
        }

        /// <summary>
        /// 将集合包括的文件及节目列表输出到指定文件
        /// </summary>
        /// <param name="xmlFile">指定输出的文件路径</param>
        /// <param name="rootNodes">信息版树形菜单的根</param>
        public void WriteProgramsToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes)
        {
            // Every element of rootNodes must be a ProgramInfoNode, because the foreach casts each
            // one and throws InvalidCastException on anything else. xmlFile serves as a prefix:
            // with prefix D and identifier abc, the file written is D followed by abc.xml, so the
            // prefix needs its own trailing separator.
            foreach (ProgramInfoNode node in rootNodes)
            {
                ProgramInfoNode info = node;
                // Unlike WriteSingleProgramToFile, this writes no schedule, share or path
                // fields, so those keep their ProgramType defaults in the written file.
                ProgramType pt = new ProgramType();
                pt.name = info.Obj.name;
                pt.order = info.Obj.order;
                pt.play_mode = info.Obj.play_mode;
                pt.bg_color = info.Obj.bg_color;
                pt.bg_image = info.Obj.bg_pic;
                pt.DeviceType = info.Obj.DeviceType;
                pt.h = info.Obj.h;                
                pt.unique_identifier = info.Obj.unique_identifier;
                pt.w = info.Obj.w;
                pt.week_monday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_monday, false);
                pt.week_tuesday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_tuesday, false);
                pt.week_wednesday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_wednesday, false);
                pt.week_thursday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_thursday, false);
                pt.week_friday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_friday, false);
                pt.week_saturday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_saturday, false);
                pt.week_sunday = FormPublicMethod.OnConvertBoolToString(info.Obj.week_sunday, false);
                pt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(info.Obj.bgmusic_enable, true);
                pt.broder_enable = info.Obj.broder_enable;
                pt.broder_key = info.Obj.broder_key;
                // 节目类型下包含的项有：文字、图片、音频等
                foreach (object o in info.Children)
                {
                    // The same type dispatch as WriteSingleProgramToFile, except that TTSNode is
                    // not among the handled types, so TTS items do not reach these files.
                    if (o is PictureNode)
                    {
                        PictureNode pictureNode = (PictureNode)o;
                        pt.Items.Add(pictureNode.Obj);
                    }
                    else if (o is WeatherNode)
                    {
                        WeatherNode weatherNode = (WeatherNode)o;
                        pt.Items.Add(weatherNode.Obj);
                    }
                    else if (o is VideoNode)
                    {
                        VideoNode videoNode = (VideoNode)o;
                        pt.Items.Add(videoNode.Obj);
                    }
                    else if (o is AudioNode)
                    {
                        AudioNode audioNode = (AudioNode)o;
                        pt.Items.Add(audioNode.Obj);
                    }
                    else if (o is ClockNode)
                    {
                        ClockNode clockNode = (ClockNode)o;
                        pt.Items.Add(clockNode.Obj);
                    }
                    else if (o is CountDownNode)
                    {
                        CountDownNode countDownNode = (CountDownNode)o;
                        pt.Items.Add(countDownNode.Obj);
                    }
                    else if (o is TimeNode)
                    {
                        TimeNode timeNode = (TimeNode)o;
                        pt.Items.Add(timeNode.Obj);
                    }
                    else if (o is SensorNode)
                    {
                        SensorNode sensorNode = (SensorNode)o;
                        pt.Items.Add(sensorNode.Obj);
                    }
                    else if (o is DatabaseNode)
                    {
                        DatabaseNode DatabaseNode = (DatabaseNode)o;
                        pt.Items.Add(DatabaseNode.Obj);
                    }
                    else if (o is AnimationNode)
                    {
                        AnimationNode animationNode = (AnimationNode)o;
                        pt.Items.Add(animationNode.Obj);
                    }
                    else if (o is ColorTextNode)
                    {
                        ColorTextNode colorTextNode = (ColorTextNode)o;
                        pt.Items.Add(colorTextNode.Obj);
                    }
                    else if (o is BroderNode)
                    {
                        BroderNode broderNode = (BroderNode)o;
                        pt.Items.Add(broderNode.Obj);
                    }
                    else if (o is DynamicNode)
                    {
                        DynamicNode dynamicNode = (DynamicNode)o;
                        pt.Items.Add(dynamicNode.Obj);
                    }
                    else if (o is JsonNode)
                    {
                        JsonNode jsonNode = (JsonNode)o;
                        pt.Items.Add(jsonNode.Obj);
                    }
                    else if (o is NvrNode)
                    {
                        NvrNode nvrNode = (NvrNode)o;
                        pt.Items.Add(nvrNode.Obj);
                    }
                }
                // Files are named by unique_identifier, so two nodes with the same identifier
                // target the same file path.
                WriteProgramTypeToFile(xmlFile + pt.unique_identifier + ".xml", pt);
            }
        }

        /// <summary>
        /// 将根集合包括的组集合输出到指定文件
        /// </summary>
        /// <param name="xmlFile">指定输出的文件路径</param>
        /// <param name="rootNodes">信息版树形菜单的根</param>
        public void WriteRootGroupToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes)
        {
            // Builds the group file from the tree without writing any program files. A new
            // identifier is generated on every save, and the version is written as 1.0, where
            // WriteToFile writes 2.0.
            RootGroup rg = new RootGroup();
            rg.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            rg.version = "1.0";
            rg.Items = new List<GroupType>();
            // Each root's flag overwrites the previous one, so with several roots the last root's
            // flag is saved.
            foreach (RootGroupNode root in rootNodes)
            {
                rg.flag = root.Obj.flag;
                foreach (GroupNode group in root.Children)
                {
                    // The group's Items list, and below it each screen's, is cleared in place and
                    // refilled from the tree. The tree's own model objects therefore change even
                    // if the later save fails.
                    group.Obj.Items.Clear();
                    foreach (object o in group.Children)
                    {
                        // Only ScreenNode children are kept, and under each screen only
                        // ProgramInfoNode children. Any other node type is left out of the file.
                        if (o is ScreenNode)
                        {
                            ScreenNode screen = (ScreenNode)o;
                            screen.Obj.Items.Clear();
                            // An unnamed group takes the root_name of each screen in turn until
                            // one is non-empty. With screens named R1 then R2, an empty group name
                            // becomes R1.
                            if (string.IsNullOrEmpty(group.Obj.name))
                            {
                                group.Obj.name = screen.Obj.root_name;
                            }
                            foreach (object p_o in screen.Children)
                            {
                                if (p_o is ProgramInfoNode)
                                {
                                    ProgramInfoNode p = (ProgramInfoNode)p_o;
                                    ScreenProgramNode ss = new ScreenProgramNode();
                                    ss.CanAddChild = p.CanAddChild;
                                    ss.CanDeleteNode = p.CanDeleteNode;
                                    ss.CanEditNode = p.CanEditNode;
                                    ss.IsSelected = p.IsSelected;
                                    ss.Parent = p.Parent;
                                    // Screen entries keep the schedule, display and border fields
                                    // from ProgramInfo. They are given no width, height or items
                                    // here; those are written only to the program's own file.
                                    ScreenProgramType ssp = new ScreenProgramType();                                    
                                    ssp.aging_start_time = p.Obj.aging_start_time;
                                    ssp.aging_stop_time = p.Obj.aging_stop_time;
                                    ssp.bg_color = p.Obj.bg_color;
                                    ssp.bg_pic = p.Obj.bg_pic;
                                    ssp.DeviceType = p.Obj.DeviceType;
                                    ssp.is_checked = p.Obj.is_checked;
                                    ssp.locked = p.Obj.locked;
                                    ssp.name = p.Obj.name;
                                    ssp.order = p.Obj.order;
                                    ssp.path = p.Obj.path;
                                    ssp.period_offtime = p.Obj.period_offtime;
                                    ssp.period_ontime = p.Obj.period_ontime;
                                    ssp.play_aging = p.Obj.play_aging;
                                    ssp.play_peroid = p.Obj.play_peroid;
                                    ssp.play_second = p.Obj.play_second;
                                    ssp.play_time = p.Obj.play_time;
                                    ssp.play_week = p.Obj.play_week;
                                    ssp.priority = p.Obj.priority;
                                    ssp.program_share = FormPublicMethod.OnConvertBoolToString(p.Obj.program_share, true);
                                    ssp.time = p.Obj.time;
                                    ssp.unique_identifier = p.Obj.unique_identifier;
                                    ssp.week_enable = p.Obj.week_enable;
                                    ssp.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(p.Obj.bgmusic_enable, true);
                                    ssp.broder_enable = p.Obj.broder_enable;
                                    ssp.broder_key = p.Obj.broder_key;
                                    ss.Obj = ssp;

                                    // Programs are de-duplicated per screen by unique_identifier:
                                    // the first child with a given identifier is kept and later
                                    // ones are dropped. Example: children with identifiers a, b, a
                                    // yield the entries a and b.
                                    bool _flag = true;
                                    foreach (ScreenProgramType tsp in screen.Obj.Items)
                                    {
                                        if (tsp.unique_identifier.Equals(ssp.unique_identifier))
                                        {
                                            _flag = false;
                                            break;
                                        }
                                    }
                                    if (_flag)
                                    {
                                        screen.Obj.Items.Add(ss.Obj);
                                    }
                                }
                            }
                            // Each screen is added to its group even when it ends up with no
                            // programs.
                            group.Obj.Items.Add(screen.Obj);
                        }
                    }
                    rg.Items.Add(group.Obj);
                }
            }
            // Overload resolution picks the RootGroup version, because rg is not a node
            // collection.
            WriteRootGroupToFile(xmlFile, rg);
        }

        /// <summary>
        /// 将集合包括的组集合输出到指定文件
        /// </summary>
        /// <param name="xmlFile">指定输出的文件路径</param>
        /// <param name="rootNodes">信息版树形菜单的根</param>
        public void WriteToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes, string appStartupPath, bool isWriteProgramFile = true, bool isCheckRotation = true)
        {
            // Unlike the node-based WriteRootGroupToFile, this also saves each program's own file
            // when isWriteProgramFile is true. An exception partway stops everything: program
            // files saved so far stay written, the group and screen Items lists are left partly
            // rebuilt, and the group file is not saved.
            try
            {
                RootGroup rg = new RootGroup();
                rg.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                // Version 2.0 here, where the node-based WriteRootGroupToFile writes 1.0.
                rg.version = "2.0";
                rg.Items = new List<GroupType>();
                foreach (RootGroupNode root in rootNodes)
                {
                    rg.flag = root.Obj.flag;
                    foreach (GroupNode group in root.Children)
                    {
                        group.Obj.Items.Clear();
                        foreach (object o in group.Children)
                        {
                            if (o is ScreenNode)
                            {
                                ScreenNode screen = (ScreenNode)o;
                                screen.Obj.Items.Clear();
                                if (string.IsNullOrEmpty(group.Obj.name))
                                {
                                    group.Obj.name = screen.Obj.root_name;
                                }
                                foreach (object p_o in screen.Children)
                                {
                                    if (p_o is ProgramInfoNode)
                                    {
                                        ProgramInfoNode p = (ProgramInfoNode)p_o;
                                        // The program file content: header fields from the node's
                                        // ProgramInfo, and items from its children, matched by
                                        // runtime type against the same sixteen node types as
                                        // WriteSingleProgramToFile.
                                        ProgramType pt = new ProgramType();
                                        pt.aging_start_time = p.Obj.aging_start_time;
                                        pt.aging_stop_time = p.Obj.aging_stop_time;
                                        pt.bg_color = p.Obj.bg_color;
                                        pt.bg_image = p.Obj.bg_pic;
                                        pt.DeviceType = p.Obj.DeviceType;
                                        pt.h = p.Obj.h;
                                        pt.is_checked = p.Obj.is_checked;
                                        pt.locked = p.Obj.locked;
                                        pt.name = p.Obj.name;
                                        pt.order = p.Obj.order;
                                        pt.path = p.Obj.path;
                                        pt.period_offtime = p.Obj.period_offtime;
                                        pt.period_ontime = p.Obj.period_ontime;
                                        pt.play_aging = p.Obj.play_aging;
                                        pt.play_mode = p.Obj.play_mode;
                                        pt.play_peroid = p.Obj.play_peroid;
                                        pt.play_second = p.Obj.play_second;
                                        pt.play_time = p.Obj.play_time;
                                        pt.play_week = p.Obj.play_week;
                                        pt.priority = p.Obj.priority;
                                        pt.program_share = p.Obj.program_share.ToString();
                                        pt.unique_identifier = p.Obj.unique_identifier;
                                        pt.w = p.Obj.w;
                                        pt.week_enable = p.Obj.week_enable;
                                        pt.week_monday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_monday, false);
                                        pt.week_tuesday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_tuesday, false);
                                        pt.week_wednesday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_wednesday, false);
                                        pt.week_thursday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_thursday, false);
                                        pt.week_friday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_friday, false);
                                        pt.week_saturday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_saturday, false);
                                        pt.week_sunday = FormPublicMethod.OnConvertBoolToString(p.Obj.week_sunday, false);
                                        pt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(p.Obj.bgmusic_enable, true);
                                        pt.broder_enable = p.Obj.broder_enable;
                                        pt.broder_key = p.Obj.broder_key;
                                        // Items follow tree order, so a border node placed first
                                        // by PrintBroder is also written first.
                                        foreach (object o_pt in p.Children)
                                        {
                                            if (o_pt is PictureNode)
                                            {
                                                PictureNode pictureNode = (PictureNode)o_pt;
                                                pt.Items.Add(pictureNode.Obj);
                                            }
                                            else if (o_pt is WeatherNode)
                                            {
                                                WeatherNode weatherNode = (WeatherNode)o_pt;
                                                pt.Items.Add(weatherNode.Obj);
                                            }
                                            else if (o_pt is VideoNode)
                                            {
                                                VideoNode videoNode = (VideoNode)o_pt;
                                                pt.Items.Add(videoNode.Obj);
                                            }
                                            else if (o_pt is AudioNode)
                                            {
                                                AudioNode audioNode = (AudioNode)o_pt;
                                                pt.Items.Add(audioNode.Obj);
                                            }
                                            else if (o_pt is ClockNode)
                                            {
                                                ClockNode clockNode = (ClockNode)o_pt;
                                                pt.Items.Add(clockNode.Obj);
                                            }
                                            else if (o_pt is CountDownNode)
                                            {
                                                CountDownNode countDownNode = (CountDownNode)o_pt;
                                                pt.Items.Add(countDownNode.Obj);
                                            }
                                            else if (o_pt is TimeNode)
                                            {
                                                TimeNode timeNode = (TimeNode)o_pt;
                                                pt.Items.Add(timeNode.Obj);
                                            }
                                            else if (o_pt is SensorNode)
                                            {
                                                SensorNode sensorNode = (SensorNode)o_pt;
                                                pt.Items.Add(sensorNode.Obj);
                                            }
                                            else if (o_pt is DatabaseNode)
                                            {
                                                DatabaseNode DatabaseNode = (DatabaseNode)o_pt;
                                                pt.Items.Add(DatabaseNode.Obj);
                                            }
                                            else if (o_pt is AnimationNode)
                                            {
                                                AnimationNode animationNode = (AnimationNode)o_pt;
                                                pt.Items.Add(animationNode.Obj);
                                            }
                                            else if (o_pt is ColorTextNode)
                                            {
                                                ColorTextNode colorTextNode = (ColorTextNode)o_pt;
                                                pt.Items.Add(colorTextNode.Obj);
                                            }
                                            else if (o_pt is BroderNode)
                                            {
                                                BroderNode broderNode = (BroderNode)o_pt;
                                                pt.Items.Add(broderNode.Obj);
                                            }
                                            else if (o_pt is DynamicNode)
                                            {
                                                DynamicNode dynamicNode = (DynamicNode)o_pt;
                                                pt.Items.Add(dynamicNode.Obj);
                                            }
                                            else if (o_pt is JsonNode)
                                            {
                                                JsonNode jsonNode = (JsonNode)o_pt;
                                                pt.Items.Add(jsonNode.Obj);
                                            }
                                            else if (o_pt is NvrNode)
                                            {
                                                NvrNode nvrNode = (NvrNode)o_pt;
                                                pt.Items.Add(nvrNode.Obj);
                                            }
                                            else if (o_pt is TTSNode)
                                            {
                                                pt.Items.Add(((TTSNode)o_pt).Obj);
                                            }
                                        }

                                        // With isWriteProgramFile false, no program file is
                                        // written and p.Obj.path is left as it is. The screen
                                        // entries are still rebuilt below.
                                        if (isWriteProgramFile)
                                        {
                                            // 若节目位置不正确，则存储至当前节目列表文件夹下
                                            if (!System.IO.File.Exists(appStartupPath + p.Obj.path))
                                            {
                                                // Drops the first two backslash-separated segments
                                                // and rebases the rest on GobalData.projectPath.
                                                // Example: \old\a.xml splits into an empty string,
                                                // old and a.xml; the loop keeps only a.xml, giving
                                                // projectPath followed by \a.xml. A path with fewer
                                                // than three segments leaves projectPath alone.
                                                string[] p_array = p.Obj.path.Split('\\');
                                                string p_path = "";
                                                for (int k = 2; k < p_array.Length; k++)
                                                {
                                                    p_path += "\\" + p_array[k];
                                                }
                                                // The rewritten path is stored on the node, so the
                                                // screen entry built afterwards records the new
                                                // location. This step must stay ahead of the copy
                                                // into ssp.path.
                                                p.Obj.path = GobalData.projectPath + p_path;
                                            }
                                            // 如果原始路径存在，则就在原始路径进行存储
                                            string path = p.Obj.path;
                                            // Looks for an existing file to overwrite: the path as
                                            // stored, then under GobalData.ProjectPath with no
                                            // extra folder, then with projectPath, then with
                                            // projectProgramListPath. The startup folder is not
                                            // among these candidates, unlike on the read side.
                                            if (!System.IO.File.Exists(path))
                                            {
                                                path = GobalData.ProjectPath + p.Obj.path;
                                                if (!System.IO.File.Exists(path))
                                                {
                                                    path = GobalData.ProjectPath + GobalData.projectPath + p.Obj.path;
                                                }
                                                if (!System.IO.File.Exists(path))
                                                {
                                                    path = GobalData.ProjectPath + GobalData.projectProgramListPath + p.Obj.path;
                                                }
                                            }
                                            if (System.IO.File.Exists(path))
                                            {
                                                WriteProgramTypeToFile(path, pt);
                                            }
                                            else
                                            {
                                                // When no candidate exists, a new file is written at
                                                // GobalData.ProjectPath plus the stored path.
                                                WriteProgramTypeToFile(GobalData.ProjectPath + p.Obj.path, pt);
                                            }
                                        }

                                        // The screen entry is built after the path step, so it
                                        // carries any rewritten path.
                                        ScreenProgramNode ss = new ScreenProgramNode();
                                        ss.CanAddChild = p.CanAddChild;
                                        ss.CanDeleteNode = p.CanDeleteNode;
                                        ss.CanEditNode = p.CanEditNode;
                                        ss.IsSelected = p.IsSelected;
                                        ss.Parent = p.Parent;
                                        ScreenProgramType ssp = new ScreenProgramType();
                                        ssp.aging_start_time = p.Obj.aging_start_time;
                                        ssp.aging_stop_time = p.Obj.aging_stop_time;
                                        ssp.bg_color = p.Obj.bg_color;
                                        ssp.bg_pic = p.Obj.bg_pic;
                                        ssp.DeviceType = p.Obj.DeviceType;
                                        ssp.is_checked = p.Obj.is_checked;
                                        ssp.locked = p.Obj.locked;
                                        ssp.name = p.Obj.name;
                                        ssp.order = p.Obj.order;
                                        ssp.path = p.Obj.path;
                                        ssp.period_offtime = p.Obj.period_offtime;
                                        ssp.period_ontime = p.Obj.period_ontime;
                                        ssp.play_aging = p.Obj.play_aging;
                                        ssp.play_peroid = p.Obj.play_peroid;
                                        ssp.play_second = p.Obj.play_second;
                                        ssp.play_time = p.Obj.play_time;
                                        ssp.play_week = p.Obj.play_week;
                                        ssp.priority = p.Obj.priority;
                                        ssp.program_share = FormPublicMethod.OnConvertBoolToString(p.Obj.program_share, true);
                                        ssp.time = p.Obj.time;
                                        ssp.unique_identifier = p.Obj.unique_identifier;
                                        ssp.week_enable = p.Obj.week_enable;
                                        ssp.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(p.Obj.bgmusic_enable, true);
                                        ssp.broder_enable = p.Obj.broder_enable;
                                        ssp.broder_key = p.Obj.broder_key;
                                        ss.Obj = ssp;

                                        // The same first-wins de-duplication by unique_identifier
                                        // as in the node-based WriteRootGroupToFile.
                                        bool _flag = true;
                                        foreach (ScreenProgramType tsp in screen.Obj.Items)
                                        {
                                            if (tsp.unique_identifier.Equals(ssp.unique_identifier))
                                            {
                                                _flag = false;
                                                break;
                                            }
                                        }
                                        if (_flag)
                                        {
                                            screen.Obj.Items.Add(ss.Obj);
                                        }
                                    }
                                }
                                group.Obj.Items.Add(screen.Obj);
                            }
                        }
                        rg.Items.Add(group.Obj);
                    }
                }
                // The group file is saved last, after all program files, and only if nothing above
                // threw.
                WriteRootGroupToFile(xmlFile, rg);
            }
            catch (Exception ex)
            {
                // Every exception is logged but not rethrown. The caller cannot
                // tell whether the group file was saved.
                string msg = ex.Message;
                logger.ErrorFormat("WriteToFile >> ERROR>{0:s}", msg);
            }
        }

        /// <summary>
        /// 全部保存大屏集合
        /// </summary>
        /// <param name="xmlFile">指定包含路径的文件</param>
        /// <param name="rg">保存的大屏列表对象</param>
        public void WriteRootGroupToFile(string xmlFile, RootGroup rg)
        {
            // Both group-saving paths end here, with the RootGroup written to xmlFile through its
            // own SaveToFile.
            rg.SaveToFile(xmlFile);
        }

        /// <summary>
        /// One log4net logger for the class. Every catch block here reports through it, giving the
        /// method name and the exception message.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(NodeHelper));
    }
}
