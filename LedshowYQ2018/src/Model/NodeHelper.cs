/*
 * Builds and saves the editor's tree of LED screen programs. ReadScreenProgramFromFile loads a
 * group index XML through GroupHelper and walks its groups, screens and each screen's program
 * entries, making a tree node for each one it keeps and hooking that node under its parent. For
 * each program entry it looks for the program's own XML, merges that file with the entry into a
 * ProgramInfoNode, and adds the program's border and dynamic areas as children. The existScreenPK
 * and appPath fields carry state from that public call down into the private Print methods, so
 * those methods depend on it having run first. The Write methods go the other way: they turn
 * ProgramInfoNode children back into ProgramType files and rebuild the GroupType and ScreenType
 * item lists into a RootGroup index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Alrerel.Xml;

namespace LedshowYQ2018.Model {
    public class NodeHelper {
        /// <summary>
        /// Shared by all instances; every catch below logs only the exception message, not the
        /// stack trace.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(NodeHelper));
        /// <summary>
        /// Startup directory saved by ReadScreenProgramFromFile. PrintScreen passes it to
        /// PrintScreenProgram as the first base for program file lookups, and it stays null until
        /// the first read.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Screens already placed during the current read. The key is the screen's seq_id, else its
        /// barcode, else its ip, and the value is always its ip, so PrintGroup can match a later
        /// screen by an identity key or by address. Example: a screen with seq_id "S1" and ip "X"
        /// stores S1 → X; a later screen with no seq_id or barcode but ip "X" is then skipped
        /// through ContainsValue.
        /// </summary>
        private Dictionary<string, string> existScreenPK = new Dictionary<string, string>();
        /// <summary>
        /// 转换XML格式节点信息列表
        /// </summary>
        public ObservableCollection<AbstractTreeNode> ReadScreenProgramFromFile(string xmlFile,string appStartupPath)
        {
            // Reset on every read, so duplicates are detected within one file only, across all its
            // groups, and never against an earlier load.
            existScreenPK = new Dictionary<string, string>();
            // Must be set before the walk, because PrintScreen reads this field rather than a
            // parameter.
            appPath = appStartupPath;
            // On success this collection holds exactly one node, the RootGroupNode added at the
            // end.
            ObservableCollection<AbstractTreeNode> rootNodes = new ObservableCollection<AbstractTreeNode>();
            
            try
            {
                // A missing file gives null, not an empty collection, so callers must check for
                // null; any exception caught below also returns null.
                if (!File.Exists(xmlFile))
                {
                    return null;
                }
                // Errors while loading or parsing the index land in the catch. Errors inside a
                // single group are caught by PrintGroup and never reach here.
                RootGroup rg = GroupHelper.Load(xmlFile);
                // The root node wraps the loaded RootGroup, so the save methods can read its flag
                // back later through Obj.
                RootGroupNode rnode = new RootGroupNode();
                rnode.Obj = rg;
                // Only GroupType entries become nodes; anything else in rg.Items is skipped.
                // PrintGroup's return value is ignored because PrintGroup attaches the group to
                // rnode itself.
                foreach (object o in rg.Items)
                {
                    if (o is GroupType)
                    {
                        GroupType group = (GroupType)o;
                        PrintGroup(group, rnode);
                    }
                }
                rootNodes.Add(rnode);
                return rootNodes;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("ReadScreenProgramFromFile >> ERROR>{0:s} >> 如遇异常", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Adds a GroupNode under parent and then a ScreenNode for each screen not yet seen in this
        /// read. The group is attached before its screens are walked, so if an error stops the
        /// loop, the group stays in the tree with the screens added so far, and null is returned.
        /// </summary>
        private GroupNode PrintGroup(GroupType group, AbstractTreeNode parent)
        {
            try
            {
                GroupNode current = new GroupNode(group);
                current.Parent = parent;
                parent.Children.Add(current);
                // The foreach casts each item to ScreenType; an item of another type throws
                // InvalidCastException and ends the loop through the catch.
                foreach (ScreenType screen in current.Obj.Items)
                {
                    // Three duplicate checks run in order: seq_id as a key, barcode as a key, then
                    // ip among the values. An empty seq_id or barcode is never looked up, so two
                    // screens with neither id are told apart only by ip.
                    if (!string.IsNullOrEmpty(screen.seq_id) && existScreenPK.ContainsKey(screen.seq_id))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(screen.barcode) && existScreenPK.ContainsKey(screen.barcode))
                    {
                        continue;
                    }
                    // Values always hold the ip, so a screen whose ip is already used by any kept
                    // screen is dropped even if its seq_id or barcode differs. ContainsValue scans
                    // the whole dictionary.
                    if (existScreenPK.ContainsValue(screen.ip))
                    {
                        continue;
                    }
                    // PrintScreen returns null only when it caught an error; the screen node may
                    // then be in the tree without the delete flag.
                    ScreenNode screenNode = PrintScreen(screen, current);
                    if (screenNode != null)
                    {
                        screenNode.CanDeleteNode = true;
                    }
                }
                return current;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintGroup >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Adds the ScreenNode, records the screen in existScreenPK, and then adds one entry for
        /// each program listed on the screen.
        /// </summary>
        private ScreenNode PrintScreen(ScreenType screen, AbstractTreeNode parent)
        {
            try
            {
                // The node is attached first, so it stays in the tree even if recording or reading
                // its programs fails below.
                ScreenNode current = new ScreenNode(screen);
                current.Parent = parent;
                parent.Children.Add(current);
                // The key follows the same order as PrintGroup's checks: seq_id, then barcode,
                // then the ip itself. Example: an empty seq_id, barcode "B7" and ip "X" store B7 →
                // X. Dictionary.Add throws on a key already present or on a null key; the catch
                // then logs it and returns null.
                if (string.IsNullOrEmpty(current.Obj.seq_id))
                {
                    if (string.IsNullOrEmpty(current.Obj.barcode))
                    {
                        existScreenPK.Add(current.Obj.ip, current.Obj.ip);
                    }
                    else
                    {
                        existScreenPK.Add(current.Obj.barcode, current.Obj.ip);
                    }
                }
                else
                {
                    existScreenPK.Add(current.Obj.seq_id, current.Obj.ip);
                }
                // Each item is cast to ScreenProgramType. appPath here is the field set by
                // ReadScreenProgramFromFile.
                foreach (ScreenProgramType unit in current.Obj.Items)
                {
                    // spNode is null only when PrintScreenProgram caught an error.
                    ScreenProgramNode spNode = PrintScreenProgram(unit, current, appPath);
                    if (spNode != null)
                    {
                        spNode.CanDeleteNode = true;
                    }
                }
                return current;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintScreen >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Resolves the program file named by unit.path, loads it, and adds a ProgramInfoNode under
        /// parent that combines the file with the index entry. Only the ProgramInfoNode goes into
        /// the tree; the ScreenProgramNode created here is returned to PrintScreen, which sets its
        /// delete flag. When no candidate file exists, nothing is attached and the return value is
        /// still non-null.
        /// </summary>
        private ScreenProgramNode PrintScreenProgram(ScreenProgramType unit, AbstractTreeNode parent,string appStartupPath)
        {
            try
            {
                ScreenProgramNode current = new ScreenProgramNode(unit);
                // Candidates are tried in a fixed order and the first one that exists wins. The
                // first three are: startup dir + path, startup dir + projectPath + path, and
                // startup dir + projectPath + projectProgramListPath + path. Parts are joined by
                // plain concatenation with no separator inserted, so each base and unit.path must
                // fit together as strings.
                string filePath = appStartupPath + unit.path;
                if (!File.Exists(filePath))
                {
                    filePath = appStartupPath + GobalData.projectPath + unit.path;
                    if (!File.Exists(filePath))
                    {
                        filePath = appStartupPath + GobalData.projectPath + GobalData.projectProgramListPath + unit.path;
                    }
                }
                // Reached only when all three startup-based candidates are missing. The same three
                // patterns are then tried on GobalData.ProjectPath, each overwriting filePath.
                if (!File.Exists(filePath))
                {
                    filePath = GobalData.ProjectPath + unit.path;
                    if (!File.Exists(filePath))
                    {
                        filePath = GobalData.ProjectPath + GobalData.projectPath + unit.path;
                    }
                    if (!File.Exists(filePath))
                    {
                        filePath = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectProgramListPath + unit.path;
                    }
                }
                // If none of the six paths exists, the entry is left out of the tree without any
                // log message.
                if (File.Exists(filePath))
                {
                    // A failure in ProgramHelper.Load goes to the catch, which returns null, and
                    // no node is attached for this entry.
                    ProgramType pt = ProgramHelper.Load(filePath);
                    var pi = new ProgramInfoNode();
                    // Fields come from two sources. Schedule and display settings such as times,
                    // priority, lock and colours come from the index entry unit. Name, order, play
                    // mode, size, weekday flags and background music come from the loaded program
                    // file pt.
                    ProgramInfo item = new ProgramInfo();
                    item.aging_start_time = unit.aging_start_time;
                    item.aging_stop_time = unit.aging_stop_time;
                    item.bg_color = unit.bg_color;
                    item.bg_pic = unit.bg_pic;
                    // parent must be a node whose DataType is a ScreenType, and PrintScreen passes
                    // its ScreenNode. Any other type throws here and lands in the catch.
                    item.DeviceType = ((ScreenType)parent.DataType).device_type.ToString();
                    item.is_checked = unit.is_checked;
                    item.locked = unit.locked;
                    item.name = pt.name;
                    item.order = pt.order;
                    item.path = unit.path;
                    item.play_mode = pt.play_mode;
                    item.period_offtime = unit.period_offtime;
                    item.period_ontime = unit.period_ontime;
                    item.play_aging = unit.play_aging;
                    item.play_peroid = unit.play_peroid;
                    item.play_second = unit.play_second;
                    item.play_time = unit.play_time;
                    item.play_week = unit.play_week;
                    item.priority = unit.priority;
                    item.program_share = FormPublicMethod.OnConvertStringToBool(unit.program_share);
                    item.time = unit.time;
                    item.unique_identifier = unit.unique_identifier;
                    item.w = pt.w;
                    item.week_enable = unit.week_enable;
                    item.h = pt.h;
                    // Weekday and music flags are read as strings from the file and turned into
                    // bools here; the Write methods turn them back with OnConvertBoolToString.
                    item.week_monday = FormPublicMethod.OnConvertStringToBool(pt.week_monday);
                    item.week_tuesday = FormPublicMethod.OnConvertStringToBool(pt.week_tuesday);
                    item.week_wednesday = FormPublicMethod.OnConvertStringToBool(pt.week_wednesday);
                    item.week_thursday = FormPublicMethod.OnConvertStringToBool(pt.week_thursday);
                    item.week_friday = FormPublicMethod.OnConvertStringToBool(pt.week_friday);
                    item.week_saturday = FormPublicMethod.OnConvertStringToBool(pt.week_saturday);
                    item.week_sunday = FormPublicMethod.OnConvertStringToBool(pt.week_sunday);
                    item.bgmusic_enable = FormPublicMethod.OnConvertStringToBool(pt.bgmusic_enable);
                    // The ProgramInfo and the loaded ProgramType now refer to the same Items
                    // collection, so the area objects attached below are the ones in that list.
                    item.Items = pt.Items;
                    pi.Obj = item;


                    // Starts as the positions "0", "1", … with one per item, and each DynamicType
                    // then replaces the entry at its z_order with its unique_identifier. Example:
                    // three items with a dynamic area of z_order 1 and id "d1" give ["0", "d1",
                    // "2"]. A z_order outside 0..Count-1 makes RemoveAt throw, and the catch then
                    // returns null with the node not attached.
                    List<string> itemIndexList = new List<string>();
                    if (pt.Items != null && pt.Items.Count > 0)
                    {
                        for (int i = 0; i < pt.Items.Count; i++)
                        {
                            itemIndexList.Add(i + "");
                        }
                        // Only border and dynamic areas become child nodes, in file order. Other
                        // item types stay in Items but get no node, and the Write methods rebuild
                        // Items from the child nodes alone.
                        foreach (var obj in pt.Items)
                        {
                            if (obj is BroderType)
                            {
                                BroderType broder = (BroderType)obj;
                                PrintBroder(broder, pi);
                            }
                            else if (obj is DynamicType)
                            {
                                DynamicType dt = (DynamicType)obj;
                                PrintDynamic(dt, pi);
                                itemIndexList.RemoveAt(dt.z_order);
                                itemIndexList.Insert(dt.z_order, dt.unique_identifier);
                            }
                        }
                    }
                    // Attaching happens last, so a failure anywhere above leaves the screen
                    // without this program's node.
                    pi.Parent = parent;
                    parent.Children.Add(pi);
                }
                return current;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintScreenProgram >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        //VideoNode
        private VideoNode PrintVideo(VideoType video, AbstractTreeNode parent)
        {
            // Attaches a VideoNode under parent, then one deletable VideoUnitNode for each entry
            // of video_unit. There is no try block here, so errors reach the caller.
            VideoNode current = new VideoNode(video);
            current.Parent = parent;
            parent.Children.Add(current);
            foreach (VideoUnitType unit in current.Obj.video_unit)
            {
                VideoUnitNode vu = PrintVideoUnit(unit, current);
                vu.CanDeleteNode = true;
            }
            return current;
        }
        private VideoUnitNode PrintVideoUnit(VideoUnitType unit, AbstractTreeNode parent)
        {
            // Every Print method starts with the same three steps: wrap the model object, set
            // Parent, and append to parent.Children. Links are set in both directions so the tree
            // can be walked up and down.
            VideoUnitNode current = new VideoUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }



        //Database
        private DatabaseNode PrintDB(DatabaseType database, AbstractTreeNode parent)
        {
            // Same pattern for a database: the node first, then each db_unit entry as a deletable
            // DatabaseUnitNode.
            DatabaseNode current = new DatabaseNode(database);
            current.Parent = parent;
            parent.Children.Add(current);
            foreach (DatabaseUnitType unit in current.Obj.db_unit)
            {
                DatabaseUnitNode pn = PrintDBUnit(unit, current);
                pn.CanDeleteNode = true;
            }
            return current;
        }
        private DatabaseUnitNode PrintDBUnit(DatabaseUnitType unit, AbstractTreeNode parent)
        {
            DatabaseUnitNode current = new DatabaseUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            // Dispatches on the runtime type of each entry: a row, column, cell or condition
            // display becomes a deletable child, in list order. Entries of any other type,
            // including null, are skipped.
            foreach (object o in current.Obj.Items)
            {
                if (o is DbSpecifyRowType)
                {
                    DbSpecifyRowType obj = (DbSpecifyRowType)o;
                    DatabaseRowNode node = PrintDBRow(obj, current);
                    node.CanDeleteNode = true;
                }
                else if (o is DbSpecifyColumnType)
                {
                    DbSpecifyColumnType obj = (DbSpecifyColumnType)o;
                    DatabaseColumnNode node = PrintDBColumn(obj, current);
                    node.CanDeleteNode = true;
                }
                else if (o is DbSpecifyCellType)
                {
                    DbSpecifyCellType obj = (DbSpecifyCellType)o;
                    DatabaseCellNode node = PrintDBCell(obj, current);
                    node.CanDeleteNode = true;
                }
                else if (o is ConditionDisplayType)
                {
                    ConditionDisplayType obj = (ConditionDisplayType)o;
                    DatabaseConditionDisplayNode node = PrintDBConditionDisplay(obj, current);
                    node.CanDeleteNode = true;
                }
            }
            return current;
        }
        private DatabaseRowNode PrintDBRow(DbSpecifyRowType unit, AbstractTreeNode parent)
        {
            // Row, column, cell and condition-display nodes are leaves and get no children of
            // their own.
            DatabaseRowNode current = new DatabaseRowNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }
        private DatabaseColumnNode PrintDBColumn(DbSpecifyColumnType unit, AbstractTreeNode parent)
        {
            DatabaseColumnNode current = new DatabaseColumnNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }
        private DatabaseCellNode PrintDBCell(DbSpecifyCellType unit, AbstractTreeNode parent)
        {
            DatabaseCellNode current = new DatabaseCellNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }
        private DatabaseConditionDisplayNode PrintDBConditionDisplay(ConditionDisplayType unit, AbstractTreeNode parent)
        {
            DatabaseConditionDisplayNode current = new DatabaseConditionDisplayNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }

        //ColorTextNode
        private ColorTextNode PrintColorText(ColorTextType colorText, AbstractTreeNode parent)
        {
            // Walks Items by index and picks the node class from each entry's runtime type.
            // PictureColorfulUnitType gives a ColorTextUnitNode, PictureColorfulStyleUnitType a
            // ColorTextHollowUnitNode, and PictureColorfulBGType a ColorTextBgUnitNode. Other
            // entries, including null, match no branch and are skipped.
            ColorTextNode current = new ColorTextNode(colorText);
            current.Parent = parent;
            parent.Children.Add(current);
            for (int i = 0; i < current.Obj.Items.Count; i++)
            {
                if (current.Obj.Items[i] is PictureColorfulUnitType)
                {
                    PictureColorfulUnitType unit = ((PictureColorfulUnitType)current.Obj.Items[i]);
                    ColorTextUnitNode un = PrintPicColorfulUnit(unit, current);
                    un.CanDeleteNode = true;
                }
                else if (current.Obj.Items[i] is PictureColorfulStyleUnitType)
                {
                    PictureColorfulStyleUnitType unit = ((PictureColorfulStyleUnitType)current.Obj.Items[i]);
                    ColorTextHollowUnitNode un = PrintPicColorfulBGUnit(unit, current);
                    un.CanDeleteNode = true;
                }
                else if (current.Obj.Items[i] is PictureColorfulBGType)
                {
                    PictureColorfulBGType unit = ((PictureColorfulBGType)current.Obj.Items[i]);
                    ColorTextBgUnitNode un = PrintPicColorfulBG(unit, current);
                    un.CanDeleteNode = true;
                }
            }
            return current;
        }
        private ColorTextUnitNode PrintPicColorfulUnit(PictureColorfulUnitType unit, AbstractTreeNode parent)
        {
            ColorTextUnitNode current = new ColorTextUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }
        private ColorTextHollowUnitNode PrintPicColorfulBGUnit(PictureColorfulStyleUnitType unit, AbstractTreeNode parent)
        {
            // Receives the PictureColorfulStyleUnitType entries from PrintColorText and wraps each
            // one in a ColorTextHollowUnitNode.
            ColorTextHollowUnitNode current = new ColorTextHollowUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }
        private ColorTextBgUnitNode PrintPicColorfulBG(PictureColorfulBGType unit, AbstractTreeNode parent)
        {
            ColorTextBgUnitNode current = new ColorTextBgUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }

        //BroderNode
        private BroderNode PrintBroder(BroderType broder, AbstractTreeNode parent)
        {
            // Attaches a BroderNode and one deletable BroderUnitNode for each non-null entry of
            // broder_unit; null slots are skipped rather than turned into empty nodes.
            // PrintScreenProgram calls this with the ProgramInfoNode as parent, and the save
            // methods later read broder.Obj back from this node.
            BroderNode current = new BroderNode(broder);
            current.Parent = parent;
            parent.Children.Add(current);
            for (int i = 0; i < current.Obj.broder_unit.Count; i++)
            {
                if (current.Obj.broder_unit[i] != null)
                {
                    BroderUnitType unit = current.Obj.broder_unit[i];
                    BroderUnitNode un = PrintBroderUnit(unit, current);
                    un.CanDeleteNode = true;
                }
            }
            return current;
        }
        private BroderUnitNode PrintBroderUnit(BroderUnitType unit, AbstractTreeNode parent)
        {
            BroderUnitNode current = new BroderUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }

        //DynamicNode
        private DynamicNode PrintDynamic(DynamicType dynamic, AbstractTreeNode parent)
        {
            // Works like PrintBroder for dynamic areas: each non-null entry in Items becomes a
            // deletable DynamicUnitNode. The DynamicNode keeps the DynamicType object, which the
            // save methods add back into a ProgramType.
            DynamicNode current = new DynamicNode(dynamic);
            current.Parent = parent;
            parent.Children.Add(current);
            for (int i = 0; i < current.Obj.Items.Count; i++)
            {
                if (current.Obj.Items[i] != null)
                {
                    DynamicUnitType unit = current.Obj.Items[i];
                    DynamicUnitNode un = PrintDynamicUnit(unit, current);
                    un.CanDeleteNode = true;
                }
            }
            return current;
        }
        private DynamicUnitNode PrintDynamicUnit(DynamicUnitType unit, AbstractTreeNode parent)
        {
            DynamicUnitNode current = new DynamicUnitNode(unit);
            current.Parent = parent;
            parent.Children.Add(current);
            return current;
        }

        /// <summary>
        /// 将列表节点写入文件中
        /// </summary>
        public void WriteProgramTypeToFile(string xmlFile, ProgramType pt)
        {
            // All program files written by this class pass through here, so the single-program,
            // per-program and full saves share one serialization path.
            pt.SaveToFile(xmlFile);
        }

        /// <summary>
        /// Rebuilds one program file from a ProgramInfoNode. Settings come from programNode.Obj,
        /// and Items is rebuilt from the children, so item order in the file follows the order of
        /// the child nodes.
        /// </summary>
        public void WriteSingleProgramToFile(string xmlFile, ProgramInfoNode programNode) {
            // A new ProgramType is filled rather than the loaded one reused. The Add calls below
            // need Items to be a non-null collection right after construction.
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
            // The second argument of OnConvertBoolToString is true for program_share and
            // bgmusic_enable and false for the weekday flags, the same pairing in every Write
            // method. A new flag should follow the convention of its siblings.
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

            // Only BroderNode and DynamicNode children are written, each adding its Obj.
            foreach (AbstractTreeNode node in programNode.Children)
            {
                if (node is BroderNode)
                {
                    BroderNode broder = (BroderNode)node;
                    pt.Items.Add(broder.Obj);
                }
                else if (node is DynamicNode)
                {
                    DynamicNode dynamic = (DynamicNode)node;
                    pt.Items.Add(dynamic.Obj);
                }
            }
            WriteProgramTypeToFile(xmlFile, pt);
        }

        /// <summary>
        /// Writes each node of rootNodes to its own file. Every node must be a ProgramInfoNode; any
        /// other type throws InvalidCastException, which is not caught, and the files already
        /// written stay.
        /// </summary>
        public void WriteProgramsToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes)
        {
            foreach (AbstractTreeNode node in rootNodes)
            {
                ProgramInfoNode programNode = (ProgramInfoNode)node;
                ProgramType pt = new ProgramType();
                pt.name = programNode.Obj.name;
                pt.order = programNode.Obj.order;
                pt.play_mode = programNode.Obj.play_mode;
                pt.bg_color = programNode.Obj.bg_color;
                pt.bg_image = programNode.Obj.bg_pic;
                pt.DeviceType = programNode.Obj.DeviceType;
                pt.h = programNode.Obj.h;
                pt.unique_identifier = programNode.Obj.unique_identifier;
                pt.w = programNode.Obj.w;
                // Schedule fields such as priority and play times are not copied here, so these
                // files carry only content, size, order, play mode and weekday flags.
                pt.week_monday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_monday, false);
                pt.week_tuesday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_tuesday, false);
                pt.week_wednesday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_wednesday, false);
                pt.week_thursday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_thursday, false);
                pt.week_friday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_friday, false);
                pt.week_saturday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_saturday, false);
                pt.week_sunday = FormPublicMethod.OnConvertBoolToString(programNode.Obj.week_sunday, false);
                pt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(programNode.Obj.bgmusic_enable, true);
                foreach (AbstractTreeNode n in programNode.Children)
                {
                    if (n is BroderNode)
                    {
                        BroderNode broder = (BroderNode)n;
                        pt.Items.Add(broder.Obj);
                    }
                    else if (n is DynamicNode)
                    {
                        DynamicNode dynamic = (DynamicNode)n;
                        pt.Items.Add(dynamic.Obj);
                    }
                }
                // xmlFile is used as a prefix and no separator is added. For example, a prefix
                // ending in "\programs\" and id "p1" give "\programs\p1.xml". Programs sharing a
                // unique_identifier write to the same file, and the later one overwrites it.
                WriteProgramTypeToFile(xmlFile + pt.unique_identifier + ".xml", pt);
            }
        }
        /// <summary>
        /// 将列表节点写入文件中
        /// </summary>
        public void WriteRootGroupToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes)
        {
            // Builds a version 1.0 index from the tree without writing any program files. Each
            // ScreenProgramType keeps the path and schedule fields; width, height, play mode and
            // weekday flags stay only in the program files.
            RootGroup rg = new RootGroup();
            // A fresh identifier is generated on each save, so the root id changes every time the
            // index is written.
            rg.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
            rg.version = "1.0";
            
            rg.Items = new List<GroupType>();
            foreach (AbstractTreeNode node in rootNodes)
            {
                RootGroupNode rnode = (RootGroupNode)node;
                // Assigned once per root node, so with several root nodes the last one's flag is
                // saved. It comes from the RootGroup that ReadScreenProgramFromFile stored in
                // RootGroupNode.Obj.
                rg.flag = rnode.Obj.flag;
                foreach (AbstractTreeNode n in rnode.Children)
                {
                    // Children of a root node are cast to GroupNode without a type check; anything
                    // else throws here, and nothing in this method catches it.
                    GroupNode gn = (GroupNode)n;
                    // The live GroupType and ScreenType item lists are cleared and refilled from
                    // the tree, so saving changes the model objects the nodes hold. Children that
                    // are not ScreenNode drop out of the group's items.
                    gn.Obj.Items.Clear();
                    foreach (AbstractTreeNode ch in gn.Children)
                    {
                        if (ch is ScreenNode)
                        {
                            ScreenNode sn = (ScreenNode)ch;
                            sn.Obj.Items.Clear();
                            // An unnamed group takes the root_name of the first screen reached
                            // while its name is still empty.
                            if (string.IsNullOrEmpty(gn.Obj.name))
                            {
                                gn.Obj.name = sn.Obj.root_name;
                            }
                            foreach (AbstractTreeNode cil in sn.Children)
                            {
                                if (cil is ProgramInfoNode)
                                {
                                    ProgramInfoNode pin = (ProgramInfoNode)cil;
                                    ScreenProgramNode spn = new ScreenProgramNode();
                                    spn.CanAddChild = pin.CanAddChild;
                                    spn.CanDeleteNode = pin.CanDeleteNode;
                                    spn.CanEditNode = pin.CanEditNode;
                                    spn.IsSelected = pin.IsSelected;
                                    spn.Parent = pin.Parent;
                                    // The screen's items receive this new ScreenProgramType,
                                    // copied from the current ProgramInfo, so the index reflects
                                    // edits made in the tree.
                                    ScreenProgramType spt = new ScreenProgramType();
                                    spt.aging_start_time = pin.Obj.aging_start_time;
                                    spt.aging_stop_time = pin.Obj.aging_stop_time;
                                    spt.bg_color = pin.Obj.bg_color;
                                    spt.bg_pic = pin.Obj.bg_pic;
                                    spt.DeviceType = pin.Obj.DeviceType;
                                    spt.is_checked = pin.Obj.is_checked;
                                    spt.locked = pin.Obj.locked;
                                    spt.name = pin.Obj.name;
                                    spt.order = pin.Obj.order;
                                    spt.path = pin.Obj.path;
                                    spt.period_offtime = pin.Obj.period_offtime;
                                    spt.period_ontime = pin.Obj.period_ontime;
                                    spt.play_aging = pin.Obj.play_aging;
                                    spt.play_peroid = pin.Obj.play_peroid;
                                    spt.play_second = pin.Obj.play_second;
                                    spt.play_time = pin.Obj.play_time;
                                    spt.play_week = pin.Obj.play_week;
                                    spt.priority = pin.Obj.priority;
                                    spt.program_share = FormPublicMethod.OnConvertBoolToString(pin.Obj.program_share, true);
                                    spt.time = pin.Obj.time;
                                    spt.unique_identifier = pin.Obj.unique_identifier;
                                    spt.week_enable = pin.Obj.week_enable;
                                    spt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(pin.Obj.bgmusic_enable, true);
                                    spn.Obj = spt;
                                    sn.Obj.Items.Add(spn.Obj);
                                }
                            }
                            // Screens join the group's items, and groups join rg.Items, in child
                            // order, so tree order becomes file order.
                            gn.Obj.Items.Add(sn.Obj);
                        }
                    }
                    rg.Items.Add(gn.Obj);
                }
            }
            // Because rg is a RootGroup, overload resolution picks WriteRootGroupToFile(string,
            // RootGroup). This is a call to that save helper, not a recursive call.
            WriteRootGroupToFile(xmlFile, rg);
        }

        /// <summary>
        /// Saves the full project as version 2.0. Each program's file is written, then its index
        /// entry, then the group index. Any error is logged, not rethrown, so a partial save can leave
        /// some program files rewritten and the index unchanged.
        /// </summary>
        public void WriteToFile(string xmlFile, ObservableCollection<AbstractTreeNode> rootNodes, string appStartupPath)
        {

            try
            {
                RootGroup rg = new RootGroup();
                rg.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                // Unlike the 1.0 save, this version also rewrites each program's own file before
                // adding its index entry.
                rg.version = "2.0";
                rg.Items = new List<GroupType>();
                foreach (AbstractTreeNode node in rootNodes)
                {
                    RootGroupNode rnode = (RootGroupNode)node;
                    rg.flag = rnode.Obj.flag;
                    foreach (AbstractTreeNode n in rnode.Children)
                    {
                        GroupNode gn = (GroupNode)n;
                        // Same clearing and rebuilding of the live GroupType and ScreenType item
                        // lists as in the 1.0 save, with the same casts and the same group-name
                        // fallback.
                        gn.Obj.Items.Clear();
                        foreach (AbstractTreeNode ch in gn.Children)
                        {
                            if (ch is ScreenNode)
                            {
                                ScreenNode sn = (ScreenNode)ch;
                                sn.Obj.Items.Clear();
                                if (string.IsNullOrEmpty(gn.Obj.name))
                                {
                                    gn.Obj.name = sn.Obj.root_name;
                                }
                                foreach (AbstractTreeNode cil in sn.Children)
                                {
                                    if (cil is ProgramInfoNode)
                                    {
                                        ProgramInfoNode pin = (ProgramInfoNode)cil;
                                        // pt collects both schedule and content fields, and its
                                        // Items are rebuilt from the BroderNode and DynamicNode
                                        // children in order.
                                        ProgramType pt = new ProgramType();
                                        pt.aging_start_time = pin.Obj.aging_start_time;
                                        pt.aging_stop_time = pin.Obj.aging_stop_time;
                                        pt.bg_color = pin.Obj.bg_color;
                                        pt.bg_image = pin.Obj.bg_pic;
                                        pt.DeviceType = pin.Obj.DeviceType;
                                        pt.h = pin.Obj.h;
                                        pt.is_checked = pin.Obj.is_checked;
                                        pt.locked = pin.Obj.locked;
                                        pt.name = pin.Obj.name;
                                        pt.order = pin.Obj.order;
                                        // pt.path takes the path as it is now, before the rebasing
                                        // below, so a rebased path reaches the index entry but not
                                        // this program file.
                                        pt.path = pin.Obj.path;
                                        pt.period_offtime = pin.Obj.period_offtime;
                                        pt.period_ontime = pin.Obj.period_ontime;
                                        pt.play_aging = pin.Obj.play_aging;
                                        pt.play_mode = pin.Obj.play_mode;
                                        pt.play_peroid = pin.Obj.play_peroid;
                                        pt.play_second = pin.Obj.play_second;
                                        pt.play_time = pin.Obj.play_time;
                                        pt.play_week = pin.Obj.play_week;
                                        pt.priority = pin.Obj.priority;
                                        pt.program_share = pin.Obj.program_share.ToString();
                                        pt.unique_identifier = pin.Obj.unique_identifier;
                                        pt.w = pin.Obj.w;
                                        pt.week_enable = pin.Obj.week_enable;
                                        pt.week_monday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_monday, false);
                                        pt.week_tuesday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_tuesday, false);
                                        pt.week_wednesday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_wednesday, false);
                                        pt.week_thursday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_thursday, false);
                                        pt.week_friday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_friday, false);
                                        pt.week_saturday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_saturday, false);
                                        pt.week_sunday = FormPublicMethod.OnConvertBoolToString(pin.Obj.week_sunday, false);
                                        pt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(pin.Obj.bgmusic_enable, true);
                                        foreach (AbstractTreeNode cpt in pin.Children)
                                        {
                                            if (cpt is BroderNode)
                                            {
                                                BroderNode broder = (BroderNode)cpt;
                                                pt.Items.Add(broder.Obj);
                                            }
                                            else if (cpt is DynamicNode)
                                            {
                                                DynamicNode dynamic = (DynamicNode)cpt;
                                                pt.Items.Add(dynamic.Obj);
                                            }
                                        }

                                        // When the stored path does not exist under the startup
                                        // directory, it is rebased. The path is split on
                                        // backslashes, the first two parts are dropped, and the
                                        // rest is appended to GobalData.projectPath. Example:
                                        // "\old\a\b.xml" splits into "", "old", "a", "b.xml"; the
                                        // parts from index 2 give "\a\b.xml", so the new path is
                                        // projectPath + "\a\b.xml". pin.Obj.path itself is
                                        // changed, so the tree keeps the new value.
                                        if (!File.Exists(appStartupPath + pin.Obj.path))
                                        {
                                            string[] strsPath = pin.Obj.path.Split(new char[] { '\\' });
                                            string muniPath = "";
                                            for (int i = 2; i < strsPath.Length; i++)
                                            {
                                                muniPath = muniPath + @"\" + strsPath[i];
                                            }
                                            pin.Obj.path = GobalData.projectPath + muniPath;
                                        }
                                        // The write target is probed in order: the path alone,
                                        // then ProjectPath + path, ProjectPath + projectPath +
                                        // path, and ProjectPath + projectPath +
                                        // projectProgramListPath + path. The first file that
                                        // exists is overwritten.
                                        string savePhyPath = pin.Obj.path;
                                        if (!File.Exists(savePhyPath))
                                        {
                                            savePhyPath = GobalData.ProjectPath + pin.Obj.path;
                                            if (!File.Exists(savePhyPath))
                                            {
                                                savePhyPath = GobalData.ProjectPath + GobalData.projectPath + pin.Obj.path;
                                            }
                                            if (!File.Exists(savePhyPath))
                                            {
                                                savePhyPath = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectProgramListPath + pin.Obj.path;
                                            }
                                        }
                                        if (File.Exists(savePhyPath))
                                        {
                                            WriteProgramTypeToFile(savePhyPath, pt);
                                        }
                                        else
                                        {
                                            // When no candidate exists, a new file is written at
                                            // ProjectPath + path, which is one of the candidates
                                            // PrintScreenProgram checks on the next load.
                                            WriteProgramTypeToFile(GobalData.ProjectPath + pin.Obj.path, pt);
                                        }
                                        // The index entry is built after the program file is
                                        // written, so it carries the possibly rebased
                                        // pin.Obj.path. Its fields are copied the same way as in
                                        // the 1.0 save.
                                        ScreenProgramNode spn = new ScreenProgramNode();
                                        spn.CanAddChild = pin.CanAddChild;
                                        spn.CanDeleteNode = pin.CanDeleteNode;
                                        spn.CanEditNode = pin.CanEditNode;
                                        spn.IsSelected = pin.IsSelected;
                                        spn.Parent = pin.Parent;
                                        ScreenProgramType spt = new ScreenProgramType();
                                        spt.aging_start_time = pin.Obj.aging_start_time;
                                        spt.aging_stop_time = pin.Obj.aging_stop_time;
                                        spt.bg_color = pin.Obj.bg_color;
                                        spt.bg_pic = pin.Obj.bg_pic;
                                        spt.DeviceType = pin.Obj.DeviceType;
                                        spt.is_checked = pin.Obj.is_checked;
                                        spt.locked = pin.Obj.locked;
                                        spt.name = pin.Obj.name;
                                        spt.order = pin.Obj.order;
                                        spt.path = pin.Obj.path;
                                        spt.period_offtime = pin.Obj.period_offtime;
                                        spt.period_ontime = pin.Obj.period_ontime;
                                        spt.play_aging = pin.Obj.play_aging;
                                        spt.play_peroid = pin.Obj.play_peroid;
                                        spt.play_second = pin.Obj.play_second;
                                        spt.play_time = pin.Obj.play_time;
                                        spt.play_week = pin.Obj.play_week;
                                        spt.priority = pin.Obj.priority;
                                        spt.program_share = FormPublicMethod.OnConvertBoolToString(pin.Obj.program_share, true);
                                        spt.time = pin.Obj.time;
                                        spt.unique_identifier = pin.Obj.unique_identifier;
                                        spt.week_enable = pin.Obj.week_enable;
                                        spt.bgmusic_enable = FormPublicMethod.OnConvertBoolToString(pin.Obj.bgmusic_enable, true);
                                        spn.Obj = spt;
                                        sn.Obj.Items.Add(spn.Obj);
                                    }
                                }
                                gn.Obj.Items.Add(sn.Obj);
                            }
                        }
                        rg.Items.Add(gn.Obj);
                    }
                }
                WriteRootGroupToFile(xmlFile, rg);
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                logger.ErrorFormat("WriteToFile >> ERROR>{0:s}", error);
            }
        }

        public void WriteRootGroupToFile(string xmlFile, RootGroup rg)
        {
            // Both index saves end here, and RootGroup.SaveToFile does the serialization. This
            // method adds no error handling, so a failure surfaces in its caller.
            rg.SaveToFile(xmlFile);
        }
    }
}
