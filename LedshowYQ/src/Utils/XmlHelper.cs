/*
 * Creates and maintains the LED project model of groups, screens and programs, keeping a WinForms
 * TreeView and the AbstractTreeNode model in step as items are added. New screens and programs are
 * filled with defaults taken from the GobalData configuration and from the device-list XML, which
 * is looked up by device type. The results are written as the screen list file, per-program files,
 * program playlist XML and controller configuration. A program is always made in two steps:
 * OnCreateProgram builds the ScreenProgramType stored on the screen, and OnInsertProgram wraps it
 * in a ProgramInfoNode under the ScreenNode. Several methods call the shared GobalData.xmlHelper
 * instance rather than this one, and all of them read and write GobalData paths and settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UIA.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using Alrerel.DBUtils;
using System.Collections.ObjectModel;
using log4net;
using Alrerel.Utils;
using Aspose.Words;
using YBObjectPreview;
using Ledshow.Controller;

namespace LedshowYQ.Utils
{
    public class XmlHelper
    {

        /// <summary>
        /// NodeHelper that does the actual file writing, for both the whole screen tree (OnSave)
        /// and the single root group and program files (OnCreateScreenXml); it is created once in
        /// the constructor and reused.
        /// </summary>
        NodeHelper helper = null;

        public XmlHelper()
        {
            helper = new NodeHelper();
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="gs"></param>
        /// <param name="isCheckRotation"></param>
        public void OnSave(ObservableCollection<AbstractTreeNode> gs, bool isCheckRotation)
        {
            // Writes the whole tree in gs to the startup XML path, resolved against the project
            // path; isCheckRotation is passed through unchanged. OnCheckDeviceType makes sure
            // StartUpXmlPath is set before it calls this.
            helper.WriteToFile(GobalData.StartUpXmlPath, gs, GobalData.ProjectPath, true, isCheckRotation);
        }

        /// <summary>
        /// 获取指定设备类型的设备节点
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public System.Xml.XmlElement OnGetXmlForDeviceType(int deviceType)
        {
            int deviceNodeIndex = -1;
            int deviceItemNodeIndex = -1;
            // Returns the element from the device-list lookup as it is; the two index values the
            // lookup reports through its ref arguments are dropped.
            System.Xml.XmlElement deviceElement = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, deviceType,
                                                            ref deviceNodeIndex, ref deviceItemNodeIndex);
            return deviceElement;
        }

        /// <summary>
        /// 添加组节点
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="screenNodes"></param>
        /// <param name="groupName"></param>
        /// <param name="isShowStateImage"></param>
        /// <returns></returns>
        public TreeNode OnAddGroupNode(ref TreeView tv, ref ObservableCollection<AbstractTreeNode> screenNodes, string groupName, bool isShowStateImage = false)
        {
            // Adds a new group both as a top-level TreeView node and in the model, selects it and
            // returns it. Any exception is logged and null is returned, so callers must check for
            // null.
            try
            {
                TreeNode groupTreeNode = new TreeNode();
                // An empty or null groupName falls back to the first free "Group-N" number found
                // by OnGetGroupName.
                groupTreeNode.Text = String.IsNullOrEmpty(groupName) ? OnGetGroupName(tv) : groupName;
                groupTreeNode.ImageIndex = 0;
                groupTreeNode.SelectedImageIndex = 0;
                // State image 4 plus Checked marks the new node as ticked, and only for callers
                // that show check images. ImageIndex 0 is the group icon that OnAddScreenNode's
                // screen icons (1 or 20) are set apart from.
                if (isShowStateImage)
                {
                    groupTreeNode.StateImageIndex = 4;
                    groupTreeNode.Checked = true;
                }
                GroupNode groupNode = new GroupNode();
                GroupType groupType = new GroupType();
                groupType.name = groupTreeNode.Text;
                groupType.is_checked = 1;
                groupType.locked = 0;
                groupType.unique_identifier = GlobalHelper.OnCreateGuid();
                groupNode.Obj = groupType;
                groupTreeNode.Tag = groupNode;
                tv.Nodes.Add(groupTreeNode);
                tv.SelectedNode = groupTreeNode;
                // The first group becomes the root entry of screenNodes; later groups become
                // children of screenNodes[0], so element 0 is the parent of every group added
                // after it.
                if (screenNodes.Count <= 0)
                {
                    screenNodes.Add(groupNode);
                }
                else
                {
                    AbstractTreeNode rootNode = screenNodes[0];
                    rootNode.Children.Add(groupNode);
                }
                return groupTreeNode;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the caller gets null and nothing is rolled back, so
                // a failure after tv.Nodes.Add leaves the tree node in place.
                logger.ErrorFormat("OnAddGroupNode >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取新的组名称
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        private string OnGetGroupName(TreeView tv)
        {
            // Without a tree view there is nothing to compare against, so the first number is
            // used.
            if (tv == null)
            {
                return GobalData.allcatalog.GetString("Group") + "-1";
            }

            // Collects the part after the first hyphen of every top-level node name. For "Group-3"
            // this is "3"; names without a hyphen add nothing.
            int groupCount = tv.Nodes.Count;
            List<string> usedNumbers = new List<string>();
            for (int i = 0; i < groupCount; i++)
            {
                string text = tv.Nodes[i].Text;
                if (text.Contains("-"))
                {
                    // Split('-')[1] takes only the segment between the first and second hyphen, so
                    // "Group-2-a" records "2".
                    usedNumbers.Add(text.Split('-')[1]);
                }
            }
            // Looks for the lowest number from 1 to the node count that no group uses. With nodes
            // "Group-1" and "Group-3", the count is 2, "1" is taken and "2" is free, so "Group-2"
            // is returned.
            for (int i = 0; i < groupCount; i++)
            {
                if (!usedNumbers.Contains((i + 1).ToString()))
                {
                    return GobalData.allcatalog.GetString("Group") + "-" + (i + 1).ToString();
                }
            }
            // Reached when every number from 1 to the count is taken, e.g. "Group-1" and "Group-2"
            // give "Group-3".
            return GobalData.allcatalog.GetString("Group") + "-" + (groupCount + 1).ToString();
        }

        /// <summary>
        /// 添加屏体节点
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="selectedTreeItem"></param>
        /// <param name="curSelScreen"></param>
        /// <param name="newST"></param>
        /// <param name="isShowStateImage"></param>
        /// <param name="isCross"></param>
        public void OnAddScreenNode(ref TreeView tv, ref AbstractTreeNode selectedTreeItem, ref ScreenNode curSelScreen, Alrerel.Xml.ScreenType newST, bool isShowStateImage = false, bool isCross = false)
        {
            // Adds a screen under the group of the currently selected tree node. It either builds
            // a new screen or takes newST, gives it one default program, links it into the
            // TreeView, the model and the group's Items list, and then creates its controller
            // configuration. Exceptions are logged and swallowed.
            try
            {
                TreeNode screenTreeNode = new TreeNode();
                // tv.SelectedNode must be set. If a screen is selected its parent group is used,
                // so a new screen is always added as a sibling rather than as a child of a screen.
                TreeNode groupTreeNode = tv.SelectedNode.Tag is ScreenNode ? tv.SelectedNode.Parent : tv.SelectedNode;
                string screenName = (newST != null && !String.IsNullOrEmpty(newST.name)) ? newST.name : OnGetScreenName(tv, isCross);
                // The same group resolution is applied to the model item. Because selectedTreeItem
                // is passed by ref, the caller's variable is changed to the group when it held a
                // screen.
                selectedTreeItem = selectedTreeItem is ScreenNode ? selectedTreeItem.Parent : selectedTreeItem;
                ScreenNode screenNode = new ScreenNode();
                GroupNode groupNode = groupTreeNode.Tag is ScreenNode ? (GroupNode)groupTreeNode.Parent.Tag : (GroupNode)groupTreeNode.Tag;
                ScreenNode lastScreen = null;
                // The group's last screen, if there is one, becomes the template for the new
                // screen, so a new screen inherits its neighbour's settings.
                if (groupTreeNode.LastNode != null)
                {
                    lastScreen = (ScreenNode)groupTreeNode.LastNode.Tag;
                }
                else if (groupTreeNode.FirstNode != null)
                {
                    lastScreen = (ScreenNode)groupTreeNode.FirstNode.Tag;
                }

                Alrerel.Xml.ScreenType screen;
                Alrerel.Xml.ScreenProgramType program;
                int nameIndex;
                int programOrder;
                // Without a supplied screen, the new one is either cloned from the last screen of
                // the group or built from curSelScreen's IP mode, network mode and device type. In
                // the second case curSelScreen must not be null.
                if (newST == null)
                {
                    if (lastScreen != null)
                    {
                        // 复制同组最后一个屏体
                        screen = OnCreateScreenForPanrent(groupNode, lastScreen, screenName);
                    }
                    else
                    {
                        screen = OnCreateScreen(groupNode.Obj, curSelScreen.Obj.ip_mode, curSelScreen.Obj.network_mode, curSelScreen.Obj.device_type, screenName, tv, true, 1, "", 0);
                    }
                    // Both branches then reset the binding state to 3, start an empty program list
                    // and add one program whose order comes from the main form's count of
                    // "Program" nodes in this group.
                    screen.is_binding = 3;
                    screen.Items = new List<Alrerel.Xml.ScreenProgramType>();
                    programOrder = GobalData.MainForm.OnGetTreeNodeName(groupTreeNode, 2, "Program", out nameIndex);
                    program = GobalData.xmlHelper.OnCreateProgram(screen, programOrder);
                    screen.Items.Add(program);
                }
                else
                {
                    // A supplied screen is changed in place: the caller's object is re-parented to
                    // this group, renamed, given a new identifier and new scan and receive-card
                    // paths, and its old program list is replaced.
                    screen = newST;
                    screen.root_unique_identifier = groupNode.Obj.unique_identifier;
                    screen.root_name = groupNode.Obj.name;
                    screen.name = screenName;
                    screen.alias = screen.name;
                    screen.unique_identifier = GlobalHelper.OnCreateGuid();
                    // The scan and receive-card file names are built from the new identifier, so
                    // they never collide with the file names of the screen newST was taken from.
                    screen.scan_path = GobalData.projectResourceScanPath + screen.unique_identifier + "_scan.xml";
                    screen.receivecard_path = GobalData.projectResourceScanPath + screen.unique_identifier + "_receivecard.xml";
                    screen.Items = new List<Alrerel.Xml.ScreenProgramType>();
                    programOrder = GobalData.MainForm.OnGetTreeNodeName(groupTreeNode, 2, "Program", out nameIndex);
                    program = GobalData.xmlHelper.OnCreateProgram(screen, programOrder);
                    screen.Items.Add(program);

                    // Device types from 8280 to 42768 inclusive get the second protocol version
                    // with TCP port 80 and UDP port 10001; all others get version 1 with ports
                    // 5005 and 5007. The same rule appears in OnCreateScreen and
                    // OnCreateScreenForPanrent.
                    if (newST.device_type >= 8280 && newST.device_type <= 42768)
                    {
                        screen.potocol_version = (int)Protocol_G2.Protocol_Second;
                        screen.tcp_port = 80;
                        screen.udp_port = 10001;
                    }
                    else
                    {
                        // V1 协议
                        screen.potocol_version = 1;
                        screen.tcp_port = 5005;
                        screen.udp_port = 5007;
                    }
                }

                // A cross screen takes its device type, name and default size from the device-list
                // entry for type 8280, whatever type the screen had before.
                if (isCross)
                {
                    int crossNodeIndex = -1;
                    int crossItemNodeIndex = -1;
                    System.Xml.XmlElement crossDevice = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 8280,
                                                            ref crossNodeIndex, ref crossItemNodeIndex);
                    if (crossDevice == null)
                    {
                        // If that entry is missing, the method returns before anything is added to
                        // the tree, the model or the group, and the prepared screen is dropped.
                        return;
                    }
                    screen.device_type = Convert.ToInt32(crossDevice.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
                    screen.device_name = crossDevice.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                    screen.w = Convert.ToInt32(crossDevice.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_width).InnerText);
                    screen.h = Convert.ToInt32(crossDevice.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_height).InnerText);
                    // Cross screens are marked with cross_flag 1 and a 32 by 32 cross size; normal
                    // screens get 0 for all three fields so values copied from a template screen
                    // do not carry over.
                    screen.cross_flag = 1;
                    screen.cross_w = 32;
                    screen.cross_h = 32;
                }
                else
                {
                    screen.cross_flag = 0;
                    screen.cross_w = 0;
                    screen.cross_h = 0;
                }

                // The screen object must be attached before OnInsertProgram, which reads the
                // screen's width, height and identifier to build the program node and its path.
                screenNode.Obj = screen;
                GobalData.xmlHelper.OnInsertProgram(ref screenNode, program);
                screenTreeNode.Text = screen.name;
                screenTreeNode.Tag = screenNode;
                // Image 20 marks a cross screen and image 1 a normal screen in the tree.
                screenTreeNode.ImageIndex = isCross ? 20 : 1;
                screenTreeNode.SelectedImageIndex = isCross ? 20 : 1;
                if (isShowStateImage)
                {
                    screenTreeNode.StateImageIndex = 4;
                    screenTreeNode.Checked = true;
                }
                // The new ScreenNode is linked to the model group both ways (Parent and Children),
                // and the tree node is added under the group tree node, so the TreeView and the
                // model stay in step.
                screenNode.Parent = selectedTreeItem;
                groupTreeNode.Nodes.Add(screenTreeNode);
                selectedTreeItem.Children.Add(screenNode);
                tv.SelectedNode = screenTreeNode;

                // The group is read back from the new tree node's parent. Its Items list is
                // created on first use and the screen is appended, which puts the screen into what
                // OnSave writes.
                GroupNode ownerGroup = (GroupNode)screenTreeNode.Parent.Tag;
                if (ownerGroup.Obj.Items == null)
                {
                    ownerGroup.Obj.Items = new List<Alrerel.Xml.ScreenType>();
                }
                ownerGroup.Obj.Items.Add(screen);

                // 创建屏体的配置参数文件
                int deviceNodeIndex = -1;
                int deviceItemNodeIndex = -1;
                System.Xml.XmlElement deviceElement;
                // A barcode longer than 12 characters with a "B" among characters 4 to 8
                // (Substring(4, 5)) selects the device-list entry for type 11352 for the
                // configuration file instead of the screen's own type. The length test runs first,
                // so Substring never goes past the end.
                if (!String.IsNullOrEmpty(screenNode.Obj.barcode) && screenNode.Obj.barcode.Length > 12 && screenNode.Obj.barcode.Substring(4, 5).Contains("B"))
                {
                    deviceElement = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, 11352,
                                                            ref deviceNodeIndex, ref deviceItemNodeIndex);
                }
                else
                {
                    deviceElement = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screenNode.Obj.device_type,
                                                            ref deviceNodeIndex, ref deviceItemNodeIndex);
                }
                // The configuration file is created last, once the screen has its final size, fold
                // type and identifier, and is saved with bCurrent_Save 1.
                OnCreateXSerFile(screenNode, deviceElement, 1);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddScreenNode >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取新的屏体名称
        /// </summary>
        /// <param name="treeview"></param>
        /// <param name="isCross"></param>
        /// <returns></returns>
        internal string OnGetScreenName(TreeView treeview, bool isCross)
        {
            // Counts cross screens and normal screens separately across all groups, then starts
            // from that count and moves up until a name is free. Existing names are trimmed before
            // they are compared.
            string screenName = "";
            int screenCount = 0;
            int crossCount = 0;
            foreach (TreeNode groupTreeNode in treeview.Nodes)
            {
                foreach (TreeNode childNode in groupTreeNode.Nodes)
                {
                    if (childNode.Tag is ScreenNode)
                    {
                        ScreenNode screenNode = (ScreenNode)childNode.Tag;
                        if (screenNode.Obj.cross_flag == 1)
                        {
                            crossCount++;
                        }
                        else
                        {
                            screenCount++;
                        }
                    }
                }
            }

            // Example: with two normal screens named "Screen-1" and "Screen-2" the count is 2.
            // "Screen-2" is taken, so the count goes to 3, and "Screen-3" is returned. With no
            // screens at all the first candidate is "Screen-0".
            for (int tries = 1; tries <= 65535; tries++)
            {
                bool nameExists = false;
                screenName = isCross ? GobalData.allcatalog.GetString("Cross") + "-" + crossCount
                                     : GobalData.allcatalog.GetString("Screen") + "-" + screenCount;
                foreach (TreeNode groupTreeNode in treeview.Nodes)
                {
                    foreach (TreeNode childNode in groupTreeNode.Nodes)
                    {
                        // Every screen in every group is checked, so the name is unique across the
                        // whole tree, not only within one group. Cross and normal screens share
                        // this check.
                        if (childNode.Tag is ScreenNode && ((ScreenNode)childNode.Tag).Obj.name.Trim() == screenName)
                        {
                            nameExists = true;
                        }
                    }
                }
                if (!nameExists)
                {
                    break;
                }
                if (isCross)
                {
                    crossCount++;
                }
                else
                {
                    screenCount++;
                }
            }
            // After 65535 attempts the last candidate is returned even if it is still taken.
            return screenName;
        }

        /// <summary>
        /// 检查设备类型，类型变化时更新节目
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="screenNodes"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool OnCheckDeviceType(ref ScreenNode sn, ref ObservableCollection<AbstractTreeNode> screenNodes, object obj)
        {
            // Compares the stored screen with a device reply, which is either a BroadCast or a
            // BroadCast2. When the device type differs, the programs are dropped or re-tagged, and
            // then the whole tree is saved. Returns false only when an exception was logged.
            try
            {
                int deviceType = 0;
                int screenWidth = 0;
                int screenHeight = 0;
                // Any other object type leaves type, width and height at 0. Then a stored nonzero
                // type counts as changed, and any positive stored size is larger than 0, so all
                // programs are dropped.
                if (obj is BroadCast)
                {
                    BroadCast broadCast = (BroadCast)obj;
                    deviceType = broadCast.ControllerType;
                    screenWidth = broadCast.ScreenWidth;
                    screenHeight = broadCast.ScreenHeight;
                }
                else if (obj is BroadCast2)
                {
                    BroadCast2 broadCast2 = (BroadCast2)obj;
                    deviceType = broadCast2.screen_type;
                    screenWidth = broadCast2.screen_w;
                    screenHeight = broadCast2.screen_h;
                }

                // The screen's own device_type is not changed here; only its program list reacts
                // to the reported type.
                if (sn.Obj.device_type != deviceType)
                {
                    // If the stored screen is wider or taller than the reported one, the program
                    // list is replaced with an empty list. Example: stored 128x32, reported 64x32
                    // drops all programs, while a reported 256x64 keeps them.
                    if (sn.Obj.w > screenWidth || sn.Obj.h > screenHeight)
                    {
                        sn.Obj.Items = new List<Alrerel.Xml.ScreenProgramType>();
                    }
                    else
                    {
                        // Otherwise each program keeps its content and only has its DeviceType
                        // string set to the reported type.
                        foreach (Alrerel.Xml.ScreenProgramType program in sn.Obj.Items)
                        {
                            program.DeviceType = deviceType.ToString();
                        }
                    }
                }

                // Without a startup path the default file "screen.xml" under the project folder is
                // used, so the save below has a target.
                if (String.IsNullOrEmpty(GobalData.StartUpXmlPath))
                {
                    GobalData.StartUpXmlPath = GobalData.ProjectPath + GobalData.projectPath + "screen.xml";
                }
                // Saves through the shared GobalData.xmlHelper with the rotation check off.
                GobalData.xmlHelper.OnSave(screenNodes, false);
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckDeviceType >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 创建默认的屏体文件
        /// </summary>
        /// <param name="xmlName">屏幕文件名称</param>
        public void OnCreateScreenXml(string xmlName)
        {
            // 根组节点
            GroupNode gn = new GroupNode();
            // Builds a fresh project: a root group version "2.0" holding one group "Group-1" with
            // one screen "Screen-1" of device type 9304 (static IP mode 0, network mode 0) and one
            // program of order 0, then writes the root group file and the program file.
            RootGroup rootgroup = new RootGroup();
            rootgroup.version = "2.0";
            rootgroup.unique_identifier = GlobalHelper.OnCreateGuid();
            rootgroup.Items = new List<GroupType>();
            GroupType grouptype = new GroupType();
            grouptype.unique_identifier = GlobalHelper.OnCreateGuid();
            grouptype.is_checked = 1;
            grouptype.name = GobalData.allcatalog.GetString("Group") + "-1";
            grouptype.locked = 0;
            grouptype.Items = new List<Alrerel.Xml.ScreenType>();
            // 屏体节点：网络类型  ip 地址 ftp端口号 远程ip地址 PHY类型
            ScreenNode sn = new ScreenNode();
            // No tree view is passed, so the screen name must be given here; OnCreateScreen only
            // asks OnGetScreenName when the name is empty, and that method walks the tree view's
            // nodes.
            Alrerel.Xml.ScreenType screen = OnCreateScreen(grouptype, 0, 0, 9304, GobalData.allcatalog.GetString("Screen") + "-1", null, true);
            ScreenProgramType programType = OnCreateProgram(screen, 0);
            screen.Items.Add(programType);
            grouptype.Items.Add(screen);
            rootgroup.Items.Add(grouptype);
            string dir = GobalData.ProjectPath + GobalData.projectPath + xmlName;
            
            // The root group file goes to the project folder plus xmlName. The program file goes
            // to the project path plus the program's own relative path from OnCreateProgram.
            helper.WriteRootGroupToFile(dir, rootgroup);
            sn.Obj = screen;

            // OnInsertProgram builds the ProgramInfoNode that WriteSingleProgramToFile writes, and
            // attaches it to sn as a child.
            ProgramInfoNode pin1 = OnInsertProgram(ref sn, programType);

            helper.WriteSingleProgramToFile(GobalData.ProjectPath + programType.path, pin1);
        }

        /// <summary>
        /// 创建屏体
        /// </summary>
        /// <param name="temp_parent_group"></param>
        /// <param name="ipMode">跪着mac掩码方式   0静态  1DHCP</param>
        /// <param name="networkMode">0 自识别 1 HOST 2 SLAVE</param>
        /// <param name="deviceType"></param>
        /// <param name="temp_screen_name"></param>
        /// <param name="treeview_ScreenList"></param>
        /// <returns></returns>
        public Alrerel.Xml.ScreenType OnCreateScreen(GroupType temp_parent_group, int ipMode, int networkMode, int deviceType, string temp_screen_name, TreeView treeview_ScreenList, bool bCreateXSerFile, int bCurrent_Save = 1, string ipAddr = "", int crossFlag=0)
        {
            // Builds a new screen from application defaults and the device-list entry for
            // deviceType, and optionally creates its controller configuration. Returns null when
            // the device type is not in the device list, before any configuration file is made.
            Alrerel.Xml.ScreenType screenST = new Alrerel.Xml.ScreenType();

            // 解析IP地址
            if (String.IsNullOrEmpty(ipAddr))
            {
                // An empty ipAddr falls back to the configured default IP.
                ipAddr = GobalData.AppSoftConfigInfo.DefIP;
            }
            // The address must have at least four dot-separated parts with an integer fourth part,
            // or Split indexing or int.Parse throws; nothing here catches that.
            string[] ipSplits = ipAddr.Split('.');
            int lastPart = int.Parse(ipSplits[3]);

            string tempip = ipSplits[2];

            // 获取指定设备控制器类型的物理宽度值
            int def_device_node_index = -1; int def_device_item_node_index = -1;
            System.Xml.XmlElement def_device_element = BrireLix.DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, deviceType,
                                                            ref def_device_node_index, ref def_device_item_node_index);

            if (def_device_element == null)
            {
                return null;
            }


            // 屏体节点：网络类型  ip 地址 ftp端口号 远程ip地址 PHY类型
            // 所属组名称
            screenST.unique_identifier = GlobalHelper.OnCreateGuid();
            string ip = "192.168." + tempip + "." + lastPart.ToString();
            ip = UtiltsHelper.OnCheckIP(screenST.unique_identifier, ip);

            screenST.auto_timing = 4444;
            screenST.timezone = GobalData.allcatalog.GetString("Unknown");
            screenST.is_binding = 3;
            screenST.binding_status = 0;
            screenST.root_unique_identifier = temp_parent_group == null ? "" : temp_parent_group.unique_identifier;
            screenST.root_name = temp_parent_group == null ? "" : temp_parent_group.name;
            // An empty name is generated from the tree, counting cross or normal screens depending
            // on crossFlag.
            screenST.name = String.IsNullOrEmpty(temp_screen_name) ? OnGetScreenName(treeview_ScreenList, crossFlag==1) : temp_screen_name;
            screenST.ip_mode = ipMode;
            screenST.ip = ip;
            screenST.ftp_ip = ip;
            screenST.wifi_ip = "";
            screenST.ap_wifi_ip = "";
            // The network id is the fourth octet padded to eight digits, e.g. 20 gives
            // "NET_00000020", and the same text is used as the remote FTP directory.
            screenST.network_id = "NET_" + lastPart.ToString("D8");

            screenST.network_mode = networkMode;
            screenST.remote_ftp_dir = screenST.network_id;
            screenST.server_ip = GobalData.AppSoftConfigInfo.Server_IP;
            screenST.server_port = GobalData.AppSoftConfigInfo.Server_Port;
            // Without a tree view no default DDNS can be looked up, so an empty string is stored.
            screenST.ddns = treeview_ScreenList == null ? "" : GobalData.Get_Default_DDNS(treeview_ScreenList);
            screenST.van_svrip = GobalData.AppSoftConfigInfo.VAN_Svr_IP;
            screenST.van_svrport = GobalData.AppSoftConfigInfo.VAN_Svr_Port;
            screenST.van_user = GobalData.AppSoftConfigInfo.VAN_UserName;
            screenST.van_pwd = GobalData.AppSoftConfigInfo.VAN_PassWord;
            screenST.is_checked = 1;
            screenST.locked = 0;
            screenST.bg_color = GlobalHelper.OnConvertColorToString(GobalData.AppSoftConfigInfo.YB_DesignForm_BackColor, "#00000000");
            screenST.bg_pic_visible = FormPublicMethod.OnConvertBoolToString(GobalData.AppSoftConfigInfo.YB_DesignForm_BackgroudImage_Visible, true);
            screenST.x = GobalData.AppSoftConfigInfo.YB_DesignForm_Left;
            screenST.y = GobalData.AppSoftConfigInfo.YB_DesignForm_Top;
            // Type, name and default width and height come from the device-list element, so the
            // stored device_type is the element's value, not necessarily the deviceType argument.
            screenST.device_type = Convert.ToInt32(def_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_type).InnerText);
            screenST.device_name = def_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
            screenST.w = Convert.ToInt32(def_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_width).InnerText);
            screenST.h = Convert.ToInt32(def_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_def_height).InnerText);
            screenST.min_w = 16;
            screenST.min_h = 8;
            screenST.fix_to_window = FormPublicMethod.OnConvertBoolToString(GobalData.AppSoftConfigInfo.YB_DesignForm_AutoSize, true);
            // These two ports are provisional; the protocol block below always sets tcp_port and
            // udp_port again.
            screenST.tcp_port = 5005;
            screenST.ftp_port = 21;
            screenST.heartbeat_interval = 21;
            screenST.gateway = "192.168." + tempip + ".1";
            screenST.subnetmask = "255.255.255.0";
            screenST.user = GobalData.LoginUser;
            screenST.pwd = GobalData.LoginPwd;
            screenST.udp_port = 5007;
            screenST.relay = 0;
            // Brightness defaults to the full value 255 in all four scheduled slots and in manual
            // mode, with the slots starting at hours 0, 6, 12 and 16 and all slots disabled.
            screenST.light_1 = 255;
            screenST.light_2 = 255;
            screenST.light_3 = 255;
            screenST.light_4 = 255;
            screenST.light_enable_time_1 = "0";
            screenST.light_enable_time_2 = "0";
            screenST.light_enable_time_3 = "0";
            screenST.light_enable_time_4 = "0";
            screenST.light_manual = 255;
            screenST.light_mode = 0;
            screenST.light_time_hour_1 = 0;
            screenST.light_time_hour_2 = 6;
            screenST.light_time_hour_3 = 12;
            screenST.light_time_hour_4 = 16;
            screenST.light_time_minute_1 = 0;
            screenST.light_time_minute_2 = 0;
            screenST.light_time_minute_3 = 0;
            screenST.light_time_minute_4 = 0;
            // Four disabled display windows split the first eight hours into two-hour slots, e.g.
            // "00:00:01" to "01:59:59" for the first.
            screenST.display_enable = "0";
            screenST.display_enable_time_1 = "0";
            screenST.display_enable_time_2 = "0";
            screenST.display_enable_time_3 = "0";
            screenST.display_enable_time_4 = "0";
            screenST.display_endtime_1 = "01:59:59";
            screenST.display_endtime_2 = "03:59:59";
            screenST.display_endtime_3 = "05:59:59";
            screenST.display_endtime_4 = "07:59:59";
            screenST.display_starttime_1 = "00:00:01";
            screenST.display_starttime_2 = "02:00:01";
            screenST.display_starttime_3 = "04:00:01";
            screenST.display_starttime_4 = "06:00:01";
            // The scan and receive-card file names come from the new identifier, which keeps them
            // separate for each screen.
            screenST.scan_path = GobalData.projectResourceScanPath + screenST.unique_identifier + "_scan.xml";
            screenST.receivecard_path = GobalData.projectResourceScanPath + screenST.unique_identifier + "_receivecard.xml";
            screenST.zoom_times = 100;
            screenST.barcode = "";
            screenST.seq_id = "";
            screenST.strip_seq_id = "";
            screenST.board_addr = "";
            screenST.place = "";
            screenST.bg_pic = "";
            screenST.mac = "";
            screenST.alias = screenST.name;
            screenST.propertyName = "";
            screenST.noWarnning = "0";
            screenST.volume = GobalData.videoDefaultValueSettings.volume;
            // A device whose SO_SuportFold value is 1 gets fold type 0; any other value gives -1.
            screenST.fold_type = Convert.ToInt32(def_device_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText) == 1 ? 0 : -1;
            screenST.cross_flag = crossFlag;
            
            // 创建屏幕节点的节目列表
            screenST.Items = new List<Alrerel.Xml.ScreenProgramType>();

            // add 协议版本 2022-04-16 
            if (deviceType >= 8280 && deviceType <= 42768)
            {
                // Same protocol rule as in OnAddScreenNode: types 8280 to 42768 use the second
                // protocol on ports 80 and 10001; all others use version 1 on 5005 and 5007.
                screenST.potocol_version = (int)Protocol_G2.Protocol_Second;
                screenST.tcp_port = 80;
                screenST.udp_port = 10001;
            }
            else
            {
                // V1 协议
                screenST.potocol_version = 1;
                screenST.tcp_port = 5005;
                screenST.udp_port = 5007;
            }

            // 创建屏体配置信息文件 （主机）
            if (bCreateXSerFile == true)
            {
                // The configuration file is only made once the main form reports LoadAreaFinish,
                // so a screen created before that point gets none from this method.
                if (GobalData.MainForm.LoadAreaFinish)
                {
                    // 创建屏体的配置参数文件
                    ScreenNode tempScreenNode = new ScreenNode(screenST);
                    OnCreateXSerFile(tempScreenNode, def_device_element, bCurrent_Save);
                }
            }

            return screenST;
        }


        /// <summary>
        /// 根据控制器类型创建配置参数文件
        /// </summary>
        /// <param name="temp_screen"></param>
        /// <param name="temp_def_device_element"></param>
        /// <param name="bCurrent_Save"></param>
        public void OnCreateXSerFile(ScreenNode temp_screen, System.Xml.XmlElement temp_def_device_element, int bCurrent_Save = 1)
        {
            // Reads six integer settings from the device element, passing 3928, 2692, 0, 1, 16 and
            // 0 as the third argument of the respective calls, and pushes them together with the
            // screen size and fold type to the XSer_YQ configuration routines.
            int hard_ver = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
            int cccc_offset = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
            int use_usb_mode = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.SO_bUSBMode, 0);
            int def_scan_mode = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
            int def_scan = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.SO_DefScan, 16);
            int def_conf_num = GobalData.GetXMLNodeValue(temp_def_device_element, ProgramInfoXmlString.SO_DefConf_Num, 0);

            // 刷新控制器配置参数
            XSer.XSer_YQ.srt_Object screen_object=new XSer.XSer_YQ.srt_Object();
            // The screen is first converted into an srt_Object that both RefreshScreenInfo calls
            // take.
            GobalData.Refresh_Srt_Object(temp_screen, ref screen_object, false, 0);

            // The screen info is refreshed with the caller's bCurrent_Save, then the controller
            // type, then the screen info again. The last call always passes 1, whatever
            // bCurrent_Save was, and it runs after the controller type refresh.
            XSer.XSer_YQ.RefreshScreenInfo(screen_object, hard_ver, cccc_offset,
                    temp_screen.Obj.w, temp_screen.Obj.h, use_usb_mode, temp_screen.Obj.fold_type, def_scan_mode, def_scan, def_conf_num, bCurrent_Save);
            XSer.XSer_YQ.RefreshControllerType(hard_ver, cccc_offset,
                    temp_screen.Obj.w, temp_screen.Obj.h, use_usb_mode, temp_screen.Obj.fold_type, def_scan_mode, def_scan, def_conf_num);

            XSer.XSer_YQ.RefreshScreenInfo(screen_object, hard_ver, cccc_offset,
                    temp_screen.Obj.w, temp_screen.Obj.h, use_usb_mode, temp_screen.Obj.fold_type, def_scan_mode, def_scan, def_conf_num, 1);
        }

        /// <summary>
        /// 复制屏体
        /// </summary>
        /// <param name="temp_parent_group"></param>
        /// <param name="temp_parent_screen"></param>
        /// <param name="temp_screen_name"></param>
        /// <returns></returns>
        public Alrerel.Xml.ScreenType OnCreateScreenForPanrent(GroupNode temp_parent_group, ScreenNode temp_parent_screen, string temp_screen_name)
        {
            // Makes a new screen as a clone of a template screen, with a new identifier, name,
            // group link and next IP address, keeping the template's device type, name, IP mode
            // and fold type.
            Alrerel.Xml.ScreenType st = new Alrerel.Xml.ScreenType();
            // 克隆场景
            string[] ipSplits = temp_parent_screen.Obj.ip.Split('.');
            // Next fourth octet: the template's value plus one, skipping 199; a template at 199
            // wraps to 2. Examples: 10 gives 11, 198 gives 200, 199 gives 2, 252 gives 254, and
            // 253 gives 2 with the third octet set to 1.
            int lastPart = int.Parse(ipSplits[3]);
            int lastType = lastPart == 199 ? 1 : lastPart;
            int pp = 199;
            int ccc = int.Parse(ipSplits[2]);
            lastType++;
            if (lastType < 199)
            {
                pp = lastType;
            }
            else if (lastType > 198 && lastType < 254)
            {
                pp = lastType + 1;
            }
            else
            {
                pp = lastType - 252;
                ccc = 1;
            }

            // The clone is taken from the whole template ScreenNode and only its Obj is kept;
            // every field that is not set below keeps the template's value.
            st = ((ScreenNode)temp_parent_screen.Clone()).Obj;
            st.unique_identifier = GlobalHelper.OnCreateGuid();
            string ip = "192.168." + ccc.ToString() + "." + pp.ToString();
            ip = UtiltsHelper.OnCheckIP(st.unique_identifier, ip);

            st.auto_timing = 4444;
            st.timezone = GobalData.allcatalog.GetString("Unknown");
            st.is_binding = 3;
            st.binding_status = temp_parent_screen.Obj.binding_status;
            st.root_unique_identifier = temp_parent_group.Obj.unique_identifier;
            st.root_name = temp_parent_group.Obj.name;
            st.name = temp_screen_name;
            st.alias = st.name;
            st.ip = ip;
            st.ftp_ip = ip;
            st.wifi_ip = "";
            st.ap_wifi_ip = "";
            st.ip_mode = temp_parent_screen.Obj.ip_mode;
            // The network id uses the incremented octet before the 199 skip, so a template at 198
            // gets address .200 but id "NET_00000199".
            st.network_id = "NET_" + lastType.ToString("D8");
            st.remote_ftp_dir = st.network_id;
            st.is_checked = 1;
            st.locked = 0;
            st.bg_color = GlobalHelper.OnConvertColorToString(GobalData.AppSoftConfigInfo.YB_DesignForm_BackColor, "#00000000");
            st.bg_pic_visible = FormPublicMethod.OnConvertBoolToString(GobalData.AppSoftConfigInfo.YB_DesignForm_BackgroudImage_Visible, true);
            st.x = GobalData.AppSoftConfigInfo.YB_DesignForm_Left;
            st.y = GobalData.AppSoftConfigInfo.YB_DesignForm_Top;
            // 依据设备类型获取
            st.device_type = temp_parent_screen.Obj.device_type;
            // 依据设备类型获取
            st.device_name = temp_parent_screen.Obj.device_name;
            st.fix_to_window = FormPublicMethod.OnConvertBoolToString(GobalData.AppSoftConfigInfo.YB_DesignForm_AutoSize, true);
            st.gateway = "192.168." + ccc + ".1";
            st.subnetmask = "255.255.255.0";
            st.scan_path = GobalData.projectResourceScanPath + st.unique_identifier + "_scan.xml";
            st.receivecard_path = GobalData.projectResourceScanPath + st.unique_identifier + "_receivecard.xml";
            st.seq_id = "";
            st.barcode = "";
            st.strip_seq_id = "";
            st.light_manual = 255;
            st.propertyName = "";
            st.noWarnning = "0";
            st.zoom_times = 100;
            // Fold type is copied from the template, while OnCreateScreen derives it from the
            // device list.
            st.fold_type = temp_parent_screen.Obj.fold_type;

            // add 协议版本 2022-04-16 
            if (st.device_type >= 8280 && st.device_type <= 42768)
            {
                // The protocol is chosen from the copied device type with the same 8280 to 42768
                // rule as for new screens.
                st.potocol_version = (int)Protocol_G2.Protocol_Second;
                st.tcp_port = 80;
                st.udp_port = 10001;
            }
            else
            {
                // V1 协议
                st.potocol_version = 1;
                st.tcp_port = 5005;
                st.udp_port = 5007;
            }

            return st;
        }
        /// <summary>
        /// 创建节目
        /// </summary>
        /// <param name="temp_screen"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public Alrerel.Xml.ScreenProgramType OnCreateProgram(Alrerel.Xml.ScreenType temp_screen, int order)
        {
            // The program name is always the first "Program-1" name whatever order is passed, and
            // order is stored as given. play_week 127 sets all seven day bits, matching the value
            // OnGetPlayWeekValue returns when week selection is off.
            ScreenProgramType temp_program = new ScreenProgramType();
            // 节目列表  默认放入一个节目
            string programName = GobalData.allcatalog.GetString("Program") + "-1";

            temp_program.unique_identifier = GlobalHelper.OnCreateGuid();
            temp_program.bg_color = "";
            temp_program.bg_pic = "";
            temp_program.bgmusic_enable = "0";
            temp_program.DeviceType = temp_screen.device_type.ToString();
            temp_program.is_checked = 1;
            temp_program.locked = 0;
            temp_program.name = programName;
            temp_program.order = order;
            // The program file path is the program-list folder plus the screen identifier, an
            // underscore, the program name and ".xml"; OnInsertProgram rebuilds the same path from
            // the same parts.
            temp_program.path = GobalData.projectProgramListPath + temp_screen.unique_identifier.ToString() + "_" + programName + ".xml";
            temp_program.play_second = GobalData.AppSoftConfigInfo.play_second;
            temp_program.play_aging = "0";
            temp_program.play_peroid = "0";
            temp_program.period_ontime = "";
            temp_program.period_offtime = "";
            temp_program.aging_start_time = "";
            temp_program.aging_stop_time = "";
            temp_program.priority = GobalData.AppSoftConfigInfo.priority;
            temp_program.play_time = GobalData.AppSoftConfigInfo.play_time;
            temp_program.week_enable = "0";
            temp_program.play_week = 127;
            temp_program.program_share = "0";
            temp_program.time = 1;// 2015-10-23
            return temp_program;
        }

        /// <summary>
        /// 插入节目
        /// </summary>
        /// <param name="aTN"></param>
        /// <param name="spt"></param>
        /// <returns></returns>
        public ProgramInfoNode OnInsertProgram(ref ScreenNode aTN, ScreenProgramType spt)
        {
            // 节目列表  默认放入一个节目
            ProgramInfoNode pin = new ProgramInfoNode();
            // Wraps a ScreenProgramType into a ProgramInfoNode holding a ProgramInfo, sized to the
            // screen, with one default audio child, and appends it to the screen's children. The
            // caller still has to add spt to the screen's Items itself.
            ProgramInfo pi = new ProgramInfo();
            pi.w = aTN.Obj.w;
            pi.h = aTN.Obj.h;
            pi.bg_color = spt.bg_color;
            pi.bg_pic = spt.bg_pic;
            pi.DeviceType = spt.DeviceType;
            pi.is_checked = spt.is_checked;
            pi.locked = spt.locked;
            pi.name = spt.name;
            pi.order = spt.order;
            // The path is recomputed from the screen identifier and program name rather than
            // copied from spt.path; the two agree when both come from the same screen and name.
            pi.path = GobalData.projectProgramListPath + aTN.Obj.unique_identifier.ToString() + "_" + spt.name + ".xml";
            // The play mode comes from the application settings, not from spt.
            pi.play_mode = GobalData.AppSoftConfigInfo.play_mode;
            pi.play_second = spt.play_second;
            pi.play_time = spt.play_time;

            pi.play_aging = spt.play_aging;
            pi.aging_start_time = spt.aging_start_time;
            pi.aging_stop_time = spt.aging_stop_time;
            pi.play_peroid = spt.play_peroid;
            pi.period_ontime = spt.period_ontime;
            pi.period_offtime = spt.period_offtime;
            pi.priority = spt.priority;
            pi.unique_identifier = spt.unique_identifier;
            pi.week_enable = spt.week_enable;
            pi.play_week = spt.play_week;
            // All seven weekday flags are set to true whatever spt.play_week holds, so
            // OnGetPlayWeekValue gives 127 for this program until the flags are edited.
            pi.week_monday = true;
            pi.week_tuesday = true;
            pi.week_wednesday = true;
            pi.week_thursday = true;
            pi.week_friday = true;
            pi.week_saturday = true;
            pi.week_sunday = true;
            pi.program_changed = true;
            // The node starts marked as changed and not shared, even when spt.program_share is
            // set.
            pi.program_share = false;
            pin.Obj = pi;
            pin.Parent = aTN;
            // Every inserted program gets one audio child with volume 50 and a fresh identifier.
            AudioType audio = new AudioType();
            audio.name = GobalData.allcatalog.GetString("Audio") + "-1";
            audio.volume = 50;   // 默认音量为50
            audio.unique_identifier = GlobalHelper.OnCreateGuid();
            AudioNode audioNode = new AudioNode(audio);
            pin.Children.Add(audioNode);
            aTN.Children.Add(pin);
            return pin;
        }

        /// <summary>
        /// 节目对象转换
        /// </summary>
        /// <param name="pin"></param>
        /// <returns></returns>
        public ScreenProgramType OnCreateProgramTypeForProgramInfo(ProgramInfoNode pin)
        {
            // Maps a ProgramInfoNode back to the stored ScreenProgramType. The shared flag is
            // turned from bool into a string; play_mode, size and the separate weekday flags are
            // not carried over, only the packed play_week value.
            ScreenProgramType temp_program = new ScreenProgramType();
            temp_program = new ScreenProgramType
            {
                unique_identifier = pin.Obj.unique_identifier,
                bg_color = pin.Obj.bg_color,
                bg_pic = pin.Obj.bg_pic,
                DeviceType = pin.Obj.DeviceType,
                is_checked = pin.Obj.is_checked,
                locked = pin.Obj.locked,
                name = pin.Obj.name,
                order = pin.Obj.order,
                path = pin.Obj.path,
                play_second = pin.Obj.play_second,
                play_aging = pin.Obj.play_aging,

                play_peroid = pin.Obj.play_peroid,
                period_ontime = pin.Obj.period_ontime,
                period_offtime = pin.Obj.period_offtime,

                aging_start_time = pin.Obj.aging_start_time,
                aging_stop_time = pin.Obj.aging_stop_time,
                priority = pin.Obj.priority,
                play_time = pin.Obj.play_time,

                week_enable = pin.Obj.week_enable,
                play_week = pin.Obj.play_week,
                program_share = FormPublicMethod.OnConvertBoolToString(pin.Obj.program_share, true),
                time = pin.Obj.time  // 2015-10-26
            };
            return temp_program;
        }

        /// <summary>
        /// 删除清除节目
        /// </summary>
        /// <param name="sn"></param>
        public void OnClearScreenProgram(ScreenNode sn)
        {
            // Preview files of picture and video children are deleted first, because this walk
            // over the children is only possible before Children is cleared below.
            foreach (AbstractTreeNode atn in sn.Children)
            {
                if (atn is ProgramInfoNode)
                {
                    ProgramInfoNode pin = (ProgramInfoNode)atn;
                    foreach (AbstractTreeNode atn1 in pin.Children)
                    {
                        // 清除预览文件
                        if (atn1 is PictureNode)
                        {
                            PictureNode pn = (PictureNode)atn1;
                            GobalData.MainForm.OnDeletePicturePreviewFile(pn, null);
                        }
                        else if (atn1 is VideoNode)
                        {
                            VideoNode vn = (VideoNode)atn1;
                            GobalData.MainForm.OnDeleteVideoPreviewFile(vn);
                        }
                    }
                }
            }
            // The model and the Items list are emptied and reseeded with one default program of
            // order 0, so a cleared screen still holds one program in both places.
            sn.Children.Clear();
            sn.Obj.Items.Clear();
            ScreenProgramType tempST = GobalData.xmlHelper.OnCreateProgram(sn.Obj, 0);
            ProgramInfoNode tempPin1 = GobalData.xmlHelper.OnInsertProgram(ref sn, tempST);
            sn.Obj.Items.Add(tempST);
        }

        /// <summary>
        /// 检测接目的区域
        /// </summary>
        public void OnCheckScreenProgramArea(ScreenNode sn)
        {
            // Pulls every known element type of each program back inside the screen. An element
            // that crosses the right or bottom edge is moved to 0 on that axis and shrunk to the
            // screen size if it is larger. Child types not listed, such as audio, are left alone,
            // and exceptions are logged.
            try
            {
                #region 检查节目区域是否超出屏幕宽高
                foreach (AbstractTreeNode a in sn.Children)
                {
                    if (a is ProgramInfoNode)
                    {
                        ProgramInfoNode pn = (ProgramInfoNode)a;
                        foreach (AbstractTreeNode a1 in pn.Children)
                        {
                            if (a1 is PictureNode)
                            {
                                PictureNode obj = (PictureNode)a1;
                                // Example on a 128-wide screen: x=100, w=64 gives 164 > 128, so x
                                // becomes 0 and w stays 64; with w=200 it becomes x=0, w=128.
                                // Elements that already fit are not touched.
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;

                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is VideoNode)
                            {
                                VideoNode obj = (VideoNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is CountDownNode)
                            {
                                CountDownNode obj = (CountDownNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is TimeNode)
                            {
                                TimeNode obj = (TimeNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is ClockNode)
                            {
                                ClockNode obj = (ClockNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is SensorNode)
                            {
                                SensorNode obj = (SensorNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is DatabaseNode)
                            {
                                DatabaseNode obj = (DatabaseNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is AnimationNode)
                            {
                                AnimationNode obj = (AnimationNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                            else if (a1 is ColorTextNode)
                            {
                                ColorTextNode obj = (ColorTextNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if ((obj.Obj.y + obj.Obj.h) > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                                
                            }
                            else if(a1 is DynamicNode)
                            {
                                DynamicNode obj = (DynamicNode)a1;
                                if (obj.Obj.x + obj.Obj.w > sn.Obj.w)
                                {
                                    obj.Obj.x = 0;
                                    obj.Obj.w = obj.Obj.w > sn.Obj.w ? sn.Obj.w : obj.Obj.w;
                                }

                                if (obj.Obj.y + obj.Obj.h > sn.Obj.h)
                                {
                                    obj.Obj.y = 0;
                                    obj.Obj.h = obj.Obj.h > sn.Obj.h ? sn.Obj.h : obj.Obj.h;
                                }
                            }
                         
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckScreenProgramArea >> ERROR>{0:s}", ex.Message);
            }

        }

        /// <summary>
        /// Appends one program entry to a playlist XML file, creating the file with default root
        /// attributes when it does not exist yet, and saves it to the same path. Nothing is written
        /// when programNode is null.
        /// </summary>
        public void OnCreateProgramPlayListXml(string playlistFullname, string programName, string fileName, string programFile, ProgramInfoNode programNode)
        {
            XmlElement root = null;
            if (programNode == null)
            {
                return;
            }
            
            XmlElement program;
            // 节目播放列表文件是否已经存在

            bool isPlayListFileExist = System.IO.File.Exists(playlistFullname);
            XmlDocument doc = new XmlDocument();
            // An existing file is loaded and its playlist root looked up, so new entries are
            // appended after earlier ones.
            if (isPlayListFileExist)
            {
                doc.Load(playlistFullname);
                XmlNode tempNode = doc.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Program_PlayList);
                if (tempNode != null)
                {
                    root = (XmlElement)tempNode;
                }
            }
            else
            {
                // A new file gets a UTF-8 declaration and a root with scene mode "0", play mode
                // "0", empty start and end times, version "2" and type "0".
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(xmldecl);
                root = doc.CreateElement(ProgramInfoXmlString.YB_Soft_Program_PlayList);
                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_SceneMode, "0");

                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_PlayList_Mode, "0");

                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_PlayList_StartTime, "");
                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_PlayList_EndTime, "");

                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_PlayList_Version, "2");
                root.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_PlayList_Type, "0");
            }

            program = doc.CreateElement(ProgramInfoXmlString.YB_Program_Program);

            program.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_Name, programName);
            // The alias holds the program name converted by OnConvertTextToHexString, next to the
            // plain name.
            program.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_Alias, FormPublicMethod.OnConvertTextToHexString(programName));
            program.SetAttribute(ProgramInfoXmlString.YB_Soft_Program_File, programFile);
            program.SetAttribute(ProgramInfoXmlString.YB_Soft_File_Name, fileName);
            program.SetAttribute(ProgramInfoXmlString.YB_Program_PlayMode, programNode.Obj.play_mode.ToString());
            program.SetAttribute(ProgramInfoXmlString.YB_Soft_Index, programNode.Obj.order.ToString());

            // 设置播放时间和老化时间
            if (programNode.Obj.play_mode == 0)
            {
                // Play mode 0 writes play_second and mode 1 writes play_time; any other mode
                // writes no play time attribute.
                program.SetAttribute(ProgramInfoXmlString.YB_Program_PlayTime, programNode.Obj.play_second.ToString());
            }
            else if (programNode.Obj.play_mode == 1)
            {
                program.SetAttribute(ProgramInfoXmlString.YB_Program_PlayTime, programNode.Obj.play_time.ToString());
            }

            // 新增老化时间开关
            if (FormPublicMethod.OnConvertStringToBool(programNode.Obj.play_aging))
            {
                // Start and stop times are written only when the aging switch is on; otherwise
                // both attributes are present but empty.
                program.SetAttribute(ProgramInfoXmlString.YB_Program_StartTime, programNode.Obj.aging_start_time);
                program.SetAttribute(ProgramInfoXmlString.YB_Program_StopTime, programNode.Obj.aging_stop_time);
            }
            else
            {
                program.SetAttribute(ProgramInfoXmlString.YB_Program_StartTime, "");
                program.SetAttribute(ProgramInfoXmlString.YB_Program_StopTime, "");
            }

            if (FormPublicMethod.OnConvertStringToBool(programNode.Obj.play_peroid))
            {
                // Priority is written in both branches; only the on and off times depend on the
                // period switch being on.
                program.SetAttribute(ProgramInfoXmlString.YB_Program_priority, programNode.Obj.priority.ToString());
                // 新增定时开关在线开关时间
                program.SetAttribute(ProgramInfoXmlString.YB_Program_Peroid_OnTime, programNode.Obj.period_ontime);
                program.SetAttribute(ProgramInfoXmlString.YB_Program_Peroid_OffTime, programNode.Obj.period_offtime);
            }
            else
            {
                program.SetAttribute(ProgramInfoXmlString.YB_Program_priority, programNode.Obj.priority.ToString());
                program.SetAttribute(ProgramInfoXmlString.YB_Program_Peroid_OnTime, "");
                program.SetAttribute(ProgramInfoXmlString.YB_Program_Peroid_OffTime, "");
            }

            program.SetAttribute(ProgramInfoXmlString.YB_Program_bgColor, programNode.Obj.bg_color);
            program.SetAttribute(ProgramInfoXmlString.YB_Program_bgImage, programNode.Obj.bg_pic);
            program.SetAttribute(ProgramInfoXmlString.YB_Program_PlayWeek, programNode.Obj.play_week.ToString());

            program.InnerText = "";

            // For a loaded file the root is already the document element; appending it again
            // leaves a single root before the save overwrites the file.
            root.AppendChild(program);
            doc.AppendChild(root);
            doc.Save(playlistFullname);
        }

        #region 子方法

        /// <summary>
        /// Builds FTP transfer parameters for a screen from its FTP address and port and the global
        /// FTP account, with the size of localUrl when one is given. Any exception returns the
        /// object with the fields set before the failure.
        /// </summary>
        public ParaType CreateParaType(string srcUrl, string destUrl, string localUrl, Alrerel.Xml.ScreenType st, int status = 0)
        {
            ParaType para = new ParaType();
            try
            {
                para.ip = st.ftp_ip;
                para.port = st.ftp_port;
                para.user = GobalData.FtpUser;
                para.pwd = GobalData.FtpPwd;
                // Backslashes in the source path become forward slashes, e.g. "a\b.xml" becomes
                // "a/b.xml"; the destination is used as given.
                para.srcurl = srcUrl.Replace("\\", "/");
                para.desturl = destUrl;
                para.ScreenStatus = status;
                if (string.IsNullOrEmpty(localUrl))
                {
                    para.size = 0;
                }
                else
                {
                    // The local file is opened only to read its length, which is cast to int. A
                    // missing file throws, which the catch turns into a return with size not set.
                    using (FileStream fileStream = new FileStream(localUrl, FileMode.Open))
                    {
                        para.size = (int)fileStream.Length;
                    }
                }
                return para;
            }
            catch (Exception)
            {
                return para;
            }
        }

        /// <summary>
        /// 生成节目周播放参数 2015-3-12
        /// </summary>
        /// <param name="programInfo"></param>
        /// <returns></returns>
        public int OnGetPlayWeekValue(ProgramInfo programInfo)
        {
            // With week selection off the full mask 127 is returned, i.e. every day.
            if (!FormPublicMethod.OnConvertStringToBool(programInfo.week_enable))
            {
                return 127;
            }
            else
            {
                int playWeek = 0;
                string xml = "";
                int[] day = new int[8];
                if (programInfo.week_monday) day[0] = 1;
                else day[0] = 0;
                if (programInfo.week_tuesday) day[1] = 1;
                else day[1] = 0;
                if (programInfo.week_wednesday) day[2] = 1;
                else day[2] = 0;
                if (programInfo.week_thursday) day[3] = 1;
                else day[3] = 0;
                if (programInfo.week_friday) day[4] = 1;
                else day[4] = 0;
                if (programInfo.week_saturday) day[5] = 1;
                else day[5] = 0;
                if (programInfo.week_sunday) day[6] = 1;
                else day[6] = 0;
                day[7] = 0;
                // day[0] (Monday) to day[6] (Sunday) are written from index 7 down, so Monday
                // becomes the lowest bit and the always-zero day[7] the highest.
                for (int i = 7; i >= 0; i--)
                {
                    xml = xml + day[i].ToString();
                }
                // Example: Monday, Wednesday and Sunday give "01000101", which is 69; all seven
                // days give "01111111", which is 127.
                playWeek = Convert.ToInt32(xml, 2);
                return playWeek;
            }

        }
        #endregion

        #region
        /// <summary>
        /// Shared log4net logger for this class; every catch block in the class writes its error
        /// message through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(XmlHelper));

        #endregion

    }
}
