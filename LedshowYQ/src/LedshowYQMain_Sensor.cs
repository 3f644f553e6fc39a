/*
 * Adds one sensor display area (humidity, noise, water level or liquid level) to the program
 * chosen in the program tree. Each of the four menu handlers finds the program and its screen from
 * the selected tree node and asks OnCheckAddPanel whether another area is allowed. It then gets a
 * name and z-order from OnGetTreeNodeName, fills a new SensorNode from the global defaults and
 * pairs it with a border object by identifier. Next it adds both to the program's model lists and
 * a node to the tree. It then marshals a SensorAreaData struct into unmanaged memory so LedScreen
 * can show the area in the preview, and writes the preview's adjusted size back to the model.
 */
using GNU.Gettext;
using Alrerel.DynamicallyPre;
using static Alrerel.DynamicallyPre.LedAreaInfo;
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using log4net;
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {

        #region 添加 湿度控件

        /// <summary>
        /// 添加湿度控件菜单事件【】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddHumidityClick(object sender, EventArgs e)
        {
            // Adds a humidity area to the selected program with default settings and a border,
            // puts it in the program tree and registers it with the screen preview.
            try
            {
                // The selected node's Level is its depth in the tree. A program sits at depth 2
                // under its screen, and the areas inside a program sit at depth 3, so the depth
                // alone says which ancestors hold the program and the screen.
                TreeNode selectTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The tree node is created here but only filled and attached after the model is
                // built, so an early return leaves it unused and unattached.
                TreeNode newTreeNode = new TreeNode();
                TreeNode parentNode = null; //节目节点
                // The screen node is read later for its device type, which the add check and the
                // address text use, and for its protocol version, which the address choice and the
                // preview struct use.
                ScreenNode currentScreenNode = null;//当前屏体节点
                ProgramInfoNode parentProgramInfoNode = null;   //节目节点


                // When nothing is selected, the user gets the same message as for a node at the
                // wrong depth.
                if (selectTreeNode != null)
                {
                    // Level 2 is a program node under a screen; level 3 is an area inside a
                    // program, in which case its program and screen are taken one level higher.
                    // Any other level is refused.
                    if (selectTreeNode.Level == 2)
                    {
                        parentNode = selectTreeNode;
                        // The casts assume the Tag of a level-2 node holds a ProgramInfoNode and
                        // its parent's Tag holds a ScreenNode. Any other Tag type throws
                        // InvalidCastException, and the catch block below only logs it.
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Tag;
                    }
                    else if (selectTreeNode.Level == 3)
                    {
                        // When an area is selected, its parent program becomes the parent, so the
                        // new area is added as a sibling of the selected area rather than beneath
                        // it.
                        parentNode = selectTreeNode.Parent;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Parent.Tag;
                    }
                    else
                    {
                        // The message goes through the catalog's GetString, so it appears in the
                        // interface language instead of as the English key.
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // If the program may not take another area on this device type, nothing has been
                // changed yet and the handler simply returns.
                if (!OnCheckAddPanel(parentProgramInfoNode, currentScreenNode.Obj.device_type, false))
                {
                    // Returning here leaves the model, the tree, the preview and programSaved as
                    // they were, because nothing has been created yet.
                    return;
                }

                // Returns the z-order for the new area and, through sensorNum, a number for its
                // name, giving names such as "Humidity-3".
                int maxzorder = OnGetTreeNodeName(parentNode, 3, "Humidity", out int sensorNum);
                // The prefix passed to OnGetTreeNodeName is the untranslated "Humidity", while the
                // stored name uses the translated word, so the visible name follows the interface
                // language.
                string sensorName = GobalData.allcatalog.GetString("Humidity") + "-" + sensorNum;

                //面板的XYWH 默认设定
                int sensor_x = GobalData.humidityDefaultValueSettings.x;
                // Humidity takes its starting rectangle from humidityDefaultValueSettings, while
                // nearly every other default below comes from the shared
                // sensorDefaultValueSettings.
                int sensor_y = GobalData.humidityDefaultValueSettings.y;
                int sensor_w = GobalData.humidityDefaultValueSettings.w;
                // These four values go by ref to OnGetPanelInitXYWH, so the rectangle the area
                // finally gets is whatever that call leaves in them, not necessarily the defaults.
                int sensor_h = GobalData.humidityDefaultValueSettings.h;

                //计算湿度控件应该添加的位置
                OnGetPanelInitXYWH(parentNode, ref sensor_x, ref sensor_y, ref sensor_w, ref sensor_h);

                // Fields are set on Obj straight after construction, so SensorNode must create its
                // own Obj object; otherwise the first assignment throws and the catch block logs
                // it.
                SensorNode newSensorNode = new SensorNode();
                newSensorNode.Obj.x = sensor_x;
                newSensorNode.Obj.y = sensor_y;
                newSensorNode.Obj.w = sensor_w;
                newSensorNode.Obj.h = sensor_h;
                newSensorNode.Obj.bg_pic = "";
                // The board address, device type and protocol version come from the shared sensor
                // defaults, not from the selected screen; the screen's own protocol version only
                // steers the address text below.
                newSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                newSensorNode.Obj.correction = 0;
                newSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                // The fixed-text flag starts at 0, but fixed_text is still filled from the
                // defaults, so the text is stored with the area whatever the flag holds.
                newSensorNode.Obj.dispaly_fixed_text = 0;
                newSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                // The second argument is the colour string used as the fallback when the
                // configured colour cannot be converted.
                newSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // Only a Simplified Chinese interface uses the configured font name; every other
                // language gets Arial.
                newSensorNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                // Convert.ToInt32 stores the bold, italic and underline defaults as integers in
                // the model; a boolean true becomes 1 and false becomes 0.
                newSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                newSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                newSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                newSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                newSensorNode.Obj.matrix_path = "";
                newSensorNode.Obj.name = sensorName;
                // physicalType is the field that tells this humidity area apart from the noise,
                // water and liquid areas, which all use the same SensorNode type.
                newSensorNode.Obj.physicalType = (int)SensorTypeEnum.AddHumidity;
                newSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                // sensor_type starts at 0, and in this handler only the RS485 branch below changes
                // it.
                newSensorNode.Obj.sensor_type = 0;
                // The sensor address text depends on the board protocol and device type; protocol
                // version 2 boards default to "On board".
                if (currentScreenNode.Obj.potocol_version == (int)ProtocolVerionsEnum.VERSIONS_2)
                {
                    // "On board" is assigned first and then overwritten for the two device types
                    // checked below, so it stays only for other device types on protocol version
                    // 2.
                    newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");

                    if (currentScreenNode.Obj.device_type == (int)DeviceTypeEnum.DEVICE_VM_FULL_COLOR)
                    {
                        // The VM full-colour address is two translated strings joined together:
                        // the text looked up from LoadPCPrefix, followed by "-VMF".
                        newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString(GobalData.LoadPCPrefix) + GobalData.allcatalog.GetString("-VMF");
                    }
                    else if (currentScreenNode.Obj.device_type == (int)DeviceTypeEnum.DEVICE_YD_SYNC)
                    {
                        // This device type reads the sensor over RS485, so sensor_type is changed
                        // as well as the address text.
                        newSensorNode.Obj.sensor_type = (int)TransferModeEnum.Io_RS485;
                        newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else//V3板卡
                {
                    // Boards of other protocol versions always use the first humiture port.
                    newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Humiture Port") + " 1";
                }
                // The remaining display settings, such as digits, threshold, transparency, unit
                // and update rate, are taken from the shared sensor defaults without change.
                newSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                newSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                newSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                // The threshold colour is converted like the normal colour, with its own fallback
                // string for when the configured colour cannot be converted.
                newSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                newSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // A new GUID becomes the area's identifier. The preview, the border's
                // association_panel and GetAdjustSize all find the area by it, so it has to be set
                // before the border is built.
                newSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                newSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                // The cast to int stores the unit coefficient as a whole number; if the default is
                // a floating-point value, any fraction is dropped, so 1.9 becomes 1.
                newSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                // The unit is always shown on a new humidity area; showUnit is set here and not
                // read from the defaults.
                newSensorNode.Obj.showUnit = (int)YesOrNoEnum.YES;
                newSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                newSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                // The z-order from OnGetTreeNodeName places the area relative to the program's
                // existing areas.
                newSensorNode.Obj.z_order = maxzorder;
                // Parent links the sensor model back to its program node, the same node the tree
                // and the preview work with.
                newSensorNode.Parent = parentProgramInfoNode;

                //创建Boder
                BroderType newBroder = new BroderType();
                // association_panel holds the sensor's identifier, which is the link from the
                // border back to its area.
                newBroder.association_panel = newSensorNode.Obj.unique_identifier;
                // Every border is named "Broder", so the name cannot tell borders apart; only
                // unique_identifier does.
                newBroder.name = "Broder";
                newBroder.unique_identifier = GlobalHelper.OnCreateGuid();
                // Border transparency is fixed at 100 and not taken from the sensor defaults.
                newBroder.transparency = 100;
                // BroderNode wraps the BroderType; its Obj is the object inserted into the
                // program's Items below.
                BroderNode newBroderNode = new BroderNode(newBroder);

                // The sensor and its border point at each other by identifier, so both identifiers
                // must be created before either link is set.
                newSensorNode.Obj.broder_key = newBroder.unique_identifier;

                //添加相应数据到节目树
                ProgramInfoNode.Children.Add(newSensorNode);
                // Children holds the node wrappers and Items the matching model objects; the
                // sensor is appended at the end of both.
                ProgramInfoNode.Obj.Items.Add(newSensorNode.Obj);

                // The border goes in at index 0 of both Children and Items, so the two lists stay
                // in the same order; change both together or neither.
                ProgramInfoNode.Children.Insert(0, newBroderNode);
                // After one add, a list holding [A, B] becomes [border, A, B, sensor] in both
                // Children and Items. The border sits at the front, away from its sensor, so the
                // pair is linked only by identifiers and never by position.
                ProgramInfoNode.Obj.Items.Insert(0, newBroderNode.Obj);

                //设置子节点的属性
                newTreeNode.Text = newSensorNode.Obj.name;
                // Image index 14 marks humidity areas in the tree; each sensor kind uses its own
                // index.
                newTreeNode.ImageIndex = 14;
                // SelectedImageIndex is set to the same value, so the icon does not change when
                // the node is selected.
                newTreeNode.SelectedImageIndex = 14;
                // The tree node carries the SensorNode in Tag, which is how later selection
                // handlers find the model.
                newTreeNode.Tag = newSensorNode;

                //添加子节点
                parentNode.Nodes.Add(newTreeNode);

                // The struct is built from the finished model and the screen's protocol version,
                // so every Obj field has to be set before this call for the preview to see it.
                SensorAreaData newSensorAreaData = UtiltsHelper.OnCreateSensorStruct(newSensorNode, currentScreenNode.Obj.potocol_version);
                // The buffer is sized from the managed SensorAreaData layout; the struct and its
                // marshalled size must keep matching.
                IntPtr newSensorAreaData_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SensorAreaData)));
                // The buffer is freshly allocated, so false is passed: there is no old content to
                // free first.
                Marshal.StructureToPtr(newSensorAreaData, newSensorAreaData_ptr, false);

                // Preview coordinates are passed as corners, right = x + w and bottom = y + h; an
                // area at x=10 with w=64 ends at 74. Transparency is divided as a double so 50
                // becomes 0.5f instead of integer 0.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, parentProgramInfoNode.Obj.unique_identifier,
                                               newSensorNode.Obj.unique_identifier,
                newSensorNode.Obj.x, newSensorNode.Obj.y, newSensorNode.Obj.x + newSensorNode.Obj.w, newSensorNode.Obj.y + newSensorNode.Obj.h,
                                          (float)(newSensorNode.Obj.transparency / (double)100),
                                          newSensorNode.Obj.z_order, newSensorAreaData_ptr);
                // The unmanaged buffer lives only for the AddSensorObj call, so the pointer must
                // not be kept past this line.
                Marshal.FreeHGlobal(newSensorAreaData_ptr);
                // adjw and adjh start at the model's size and are passed by ref, so if
                // GetAdjustSize leaves them as they are, the size stays unchanged.
                int adjw = newSensorNode.Obj.w;
                int adjh = newSensorNode.Obj.h;
                // The preview can only report an adjusted size once the area is registered, so
                // this must come after AddSensorObj; the adjusted w and h are then written back to
                // the model.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, newSensorNode.Obj.unique_identifier, ref adjw, ref adjh);
                // Only the width and height are written back; x and y keep the values from
                // OnGetPanelInitXYWH.
                newSensorNode.Obj.w = adjw;
                newSensorNode.Obj.h = adjh;

                // Selecting the new node comes last, after the model, tree and preview are all
                // updated.
                LeftView.treePanelView.programTreeView.SelectedNode = newTreeNode;
                // Marks the program as changed so it counts as unsaved.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the message is logged; steps already done before the exception are not
                // undone.
                logger.ErrorFormat("OnAddHumidityClick >> errorMeg>{0:s}", ex.Message);
            }
        }

        #endregion

        #region 添加噪声控件
        /// <summary>
        /// 添加噪声菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddNoiseClick(object sender, EventArgs e)
        {
            // Adds a noise area; it follows the humidity handler except for its defaults, address
            // text and threshold.
            try
            {
                // This handler resolves the parent program and screen from the selected node in
                // the same way as the humidity handler: level 2 is a program, level 3 an area
                // inside one.
                TreeNode selectTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode newTreeNode = new TreeNode();
                TreeNode parentNode = null; //节目节点
                ScreenNode currentScreenNode = null;//当前屏体节点
                ProgramInfoNode parentProgramInfoNode = null;   //节目节点


                if (selectTreeNode != null)
                {
                    // The same depth rule applies: only a program node or an area inside a program
                    // is accepted as the place to add.
                    if (selectTreeNode.Level == 2)
                    {
                        parentNode = selectTreeNode;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Tag;
                    }
                    else if (selectTreeNode.Level == 3)
                    {
                        parentNode = selectTreeNode.Parent;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // The add check uses the screen's device type, so the same program can accept an
                // area on one device type and refuse it on another.
                if (!OnCheckAddPanel(parentProgramInfoNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }

                // The "Noise" name prefix gives names such as "Noise-2".
                int maxzorder = OnGetTreeNodeName(parentNode, 3, "Noise", out int sensorNum);
                string sensorName = GobalData.allcatalog.GetString("Noise") + "-" + sensorNum;

                //面板的XYWH 默认设定
                int sensor_x = GobalData.sensorDefaultValueSettings.x;
                // Unlike humidity, the noise area's starting rectangle comes from
                // sensorDefaultValueSettings, the same source as its other defaults.
                int sensor_y = GobalData.sensorDefaultValueSettings.y;
                int sensor_w = GobalData.sensorDefaultValueSettings.w;
                int sensor_h = GobalData.sensorDefaultValueSettings.h;

                //计算噪声控件应该添加的位置
                OnGetPanelInitXYWH(parentNode, ref sensor_x, ref sensor_y, ref sensor_w, ref sensor_h);

                SensorNode newSensorNode = new SensorNode();
                newSensorNode.Obj.x = sensor_x;
                newSensorNode.Obj.y = sensor_y;
                newSensorNode.Obj.w = sensor_w;
                newSensorNode.Obj.h = sensor_h;
                newSensorNode.Obj.bg_pic = "";
                newSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                newSensorNode.Obj.correction = 0;
                newSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                newSensorNode.Obj.dispaly_fixed_text = 0;
                newSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                // The font rule matches the humidity handler: the configured font name is used
                // only for Simplified Chinese, and Arial for every other language.
                newSensorNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                newSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                newSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                newSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                newSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                newSensorNode.Obj.matrix_path = "";
                newSensorNode.Obj.name = sensorName;
                newSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // AddNoise in physicalType is what marks this area as a noise area among the
                // shared SensorNode areas.
                newSensorNode.Obj.physicalType = (int)SensorTypeEnum.AddNoise;
                newSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                // sensor_type stays 0 for noise; no branch here changes it, including the RS485
                // cases.
                newSensorNode.Obj.sensor_type = 0;

                // On protocol version 2, the listed board types default to plain RS485 and all
                // others to the first down USB-RS485 port.
                if (currentScreenNode.Obj.potocol_version == (int)ProtocolVerionsEnum.VERSIONS_2)
                {
                    // For example, on protocol version 2 a DEVICE_9_SERIAL board gets "RS485",
                    // while a device type outside these four gets "USB-RS485(Down/1)".
                    if (currentScreenNode.Obj.device_type != (int)DeviceTypeEnum.DEVICE_4_SERIAL_25 &&
                        currentScreenNode.Obj.device_type != (int)DeviceTypeEnum.DEVICE_4_SERIAL_25_A &&
                        currentScreenNode.Obj.device_type != (int)DeviceTypeEnum.DEVICE_9_SERIAL &&
                        currentScreenNode.Obj.device_type != (int)DeviceTypeEnum.DEVICE_NP_YK_FULL_COLOR)//不等这几个板卡
                    {
                        // This is the address for every protocol-version-2 device type not named
                        // in the condition above.
                        newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");//NO.1
                    }
                    else
                    {
                        // This branch is reached only for the four device types listed in the
                        // condition.
                        newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");//NO.1
                    }

                }
                else//V3板卡
                {
                    // Boards of other protocol versions use the first noise port.
                    newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Noise Port") + " 1";//NO.1
                }

                // showUnit is set here in a different order from the humidity handler; these are
                // plain field assignments, so their order does not change the result.
                newSensorNode.Obj.showUnit = (int)YesOrNoEnum.YES;
                newSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                // Noise uses a fixed threshold of 70 in ascending mode instead of the configured
                // sensor threshold.
                newSensorNode.Obj.thresh = 70;
                // The ascending threshold mode is fixed here, like the threshold value, and is not
                // read from the defaults.
                newSensorNode.Obj.thresh_mode = (int)ThreshModeEnum.Ascend;
                // The threshold colour still comes from the defaults, so only the threshold value
                // and mode are special for noise.
                newSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                newSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                newSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                newSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                newSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                newSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                newSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                newSensorNode.Obj.z_order = maxzorder;
                // The parent program link is set before the border and before insertion, just as
                // in the humidity handler.
                newSensorNode.Parent = parentProgramInfoNode;

                //创建Boder
                BroderType newBroder = new BroderType();
                newBroder.association_panel = newSensorNode.Obj.unique_identifier;
                newBroder.name = "Broder";
                newBroder.unique_identifier = GlobalHelper.OnCreateGuid();
                newBroder.transparency = 100;
                BroderNode newBroderNode = new BroderNode(newBroder);

                // The border identifier is stored on the sensor only after the border's own
                // identifier has been created on the line above.
                newSensorNode.Obj.broder_key = newBroder.unique_identifier;

                //添加相应数据到节目树
                ProgramInfoNode.Children.Add(newSensorNode);
                ProgramInfoNode.Obj.Items.Add(newSensorNode.Obj);

                // The border again goes to index 0 of both lists, so Children and Items keep the
                // same order for noise areas too.
                ProgramInfoNode.Children.Insert(0, newBroderNode);
                ProgramInfoNode.Obj.Items.Insert(0, newBroderNode.Obj);

                //设置子节点的属性
                newTreeNode.Text = newSensorNode.Obj.name;
                // Image index 15 marks noise areas in the tree.
                newTreeNode.ImageIndex = 15;
                // The icon index is the same whether or not the node is selected.
                newTreeNode.SelectedImageIndex = 15;
                // Tag carries the SensorNode, just as for humidity, so code that reads the
                // selected node's Tag gets the model.
                newTreeNode.Tag = newSensorNode;

                //添加子节点
                parentNode.Nodes.Add(newTreeNode);

                // The protocol version passed in is the screen's, even though the model's
                // protocolVer field was taken from the defaults.
                SensorAreaData newSensorAreaData = UtiltsHelper.OnCreateSensorStruct(newSensorNode, currentScreenNode.Obj.potocol_version);
                IntPtr newSensorAreaData_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SensorAreaData)));
                Marshal.StructureToPtr(newSensorAreaData, newSensorAreaData_ptr, false);

                // Same corner and transparency rules as the humidity handler.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, parentProgramInfoNode.Obj.unique_identifier,
                                               newSensorNode.Obj.unique_identifier,
                newSensorNode.Obj.x, newSensorNode.Obj.y, newSensorNode.Obj.x + newSensorNode.Obj.w, newSensorNode.Obj.y + newSensorNode.Obj.h,
                                          (float)(newSensorNode.Obj.transparency / (double)100),
                                          newSensorNode.Obj.z_order, newSensorAreaData_ptr);
                // The buffer must not be used after this call.
                Marshal.FreeHGlobal(newSensorAreaData_ptr);
                // adjw and adjh start at the width and height chosen by OnGetPanelInitXYWH.
                int adjw = newSensorNode.Obj.w;
                int adjh = newSensorNode.Obj.h;
                // Must run after AddSensorObj so the preview knows the area.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, newSensorNode.Obj.unique_identifier, ref adjw, ref adjh);
                // The adjusted size replaces the model's width and height, so the model stays in
                // step with what the preview shows.
                newSensorNode.Obj.w = adjw;
                newSensorNode.Obj.h = adjh;

                LeftView.treePanelView.programTreeView.SelectedNode = newTreeNode;
                // programSaved is cleared only on the success path; a logged exception leaves it
                // as it was.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The log line names this handler, so a failure can be told apart from failures in
                // the other add handlers.
                logger.ErrorFormat("OnAddNoiseClick >> errorMeg>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 添加水位传感器控件
        /// <summary>
        /// 添加水位传感器菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AddWaterSensorClick(object sender, EventArgs e)
        {
            // Adds a water-level area; it follows the humidity handler apart from defaults and
            // address.
            try
            {
                // This handler resolves the program and screen from the selected tree node, as the
                // other add handlers do.
                TreeNode selectTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode newTreeNode = new TreeNode();
                TreeNode parentNode = null; //节目节点
                ScreenNode currentScreenNode = null;//当前屏体节点
                ProgramInfoNode parentProgramInfoNode = null;   //节目节点


                if (selectTreeNode != null)
                {
                    if (selectTreeNode.Level == 2)
                    {
                        parentNode = selectTreeNode;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Tag;
                    }
                    else if (selectTreeNode.Level == 3)
                    {
                        parentNode = selectTreeNode.Parent;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // If OnCheckAddPanel refuses, the handler returns before any model or tree change.
                if (!OnCheckAddPanel(parentProgramInfoNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }

                // The untranslated "Water" prefix goes to OnGetTreeNodeName, and the translated
                // word builds the visible name.
                int maxzorder = OnGetTreeNodeName(parentNode, 3, "Water", out int sensorNum);
                string sensorName = GobalData.allcatalog.GetString("Water") + "-" + sensorNum;

                //面板的XYWH 默认设定
                int sensor_x = GobalData.waterDefaultValueSettings.x;
                // The water area's starting rectangle comes from waterDefaultValueSettings, a
                // third source beside the humidity and shared sensor defaults.
                int sensor_y = GobalData.waterDefaultValueSettings.y;
                int sensor_w = GobalData.waterDefaultValueSettings.w;
                int sensor_h = GobalData.waterDefaultValueSettings.h;

                //计算水位传感器控件应该添加的位置
                OnGetPanelInitXYWH(parentNode, ref sensor_x, ref sensor_y, ref sensor_w, ref sensor_h);

                SensorNode newSensorNode = new SensorNode();
                newSensorNode.Obj.x = sensor_x;
                newSensorNode.Obj.y = sensor_y;
                newSensorNode.Obj.w = sensor_w;
                newSensorNode.Obj.h = sensor_h;
                newSensorNode.Obj.bg_pic = "";
                newSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                newSensorNode.Obj.correction = 0;
                newSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                newSensorNode.Obj.dispaly_fixed_text = 0;
                newSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                newSensorNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                newSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                newSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                newSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                newSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                newSensorNode.Obj.matrix_path = "";
                newSensorNode.Obj.name = sensorName;
                newSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // AddWater in physicalType marks this area as a water-level area.
                newSensorNode.Obj.physicalType = (int)SensorTypeEnum.AddWater;
                newSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                // sensor_type stays 0, because the water handler has no device-type branch that
                // could change it.
                newSensorNode.Obj.sensor_type = 0;
                // The water address is always the first water port, whatever the board protocol.
                newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Water Port") + " 1";//NO.1

                // The unit is always shown on a new water area, whatever the defaults say.
                newSensorNode.Obj.showUnit = (int)YesOrNoEnum.YES;
                newSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                // Unlike noise, the water threshold value and mode both come from the shared
                // sensor defaults.
                newSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                newSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                newSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                newSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                newSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                newSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                newSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                newSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                newSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                newSensorNode.Obj.z_order = maxzorder;
                // The parent program link is set before the border is built and before insertion.
                newSensorNode.Parent = parentProgramInfoNode;

                //创建Boder
                BroderType newBroder = new BroderType();
                newBroder.association_panel = newSensorNode.Obj.unique_identifier;
                newBroder.name = "Broder";
                newBroder.unique_identifier = GlobalHelper.OnCreateGuid();
                newBroder.transparency = 100;
                BroderNode newBroderNode = new BroderNode(newBroder);

                // broder_key completes the two-way link, since the border already points at the
                // sensor through association_panel.
                newSensorNode.Obj.broder_key = newBroder.unique_identifier;

                //添加相应数据到节目树
                ProgramInfoNode.Children.Add(newSensorNode);
                ProgramInfoNode.Obj.Items.Add(newSensorNode.Obj);

                ProgramInfoNode.Children.Insert(0, newBroderNode);
                // As in the other handlers, the border is inserted at the front of both lists.
                ProgramInfoNode.Obj.Items.Insert(0, newBroderNode.Obj);

                //设置子节点的属性
                newTreeNode.Text = newSensorNode.Obj.name;
                // Image index 16 marks water areas in the tree.
                newTreeNode.ImageIndex = 16;
                // The icon index stays the same when the node is selected.
                newTreeNode.SelectedImageIndex = 16;
                newTreeNode.Tag = newSensorNode;

                //添加子节点
                parentNode.Nodes.Add(newTreeNode);

                // The struct is built only after every model field, including z_order and the
                // border key, has been set.
                SensorAreaData newSensorAreaData = UtiltsHelper.OnCreateSensorStruct(newSensorNode, currentScreenNode.Obj.potocol_version);
                IntPtr newSensorAreaData_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SensorAreaData)));
                Marshal.StructureToPtr(newSensorAreaData, newSensorAreaData_ptr, false);

                // The preview is addressed by ScreenNode.DisplayKey, a member of the ScreenNode
                // type and not of currentScreenNode, together with the program's and the area's
                // identifiers.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, parentProgramInfoNode.Obj.unique_identifier,
                                               newSensorNode.Obj.unique_identifier,
                newSensorNode.Obj.x, newSensorNode.Obj.y, newSensorNode.Obj.x + newSensorNode.Obj.w, newSensorNode.Obj.y + newSensorNode.Obj.h,
                                          (float)(newSensorNode.Obj.transparency / (double)100),
                                          newSensorNode.Obj.z_order, newSensorAreaData_ptr);
                // The buffer must not be used after this call.
                Marshal.FreeHGlobal(newSensorAreaData_ptr);
                int adjw = newSensorNode.Obj.w;
                int adjh = newSensorNode.Obj.h;
                // Must run after AddSensorObj so the preview knows the area.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, newSensorNode.Obj.unique_identifier, ref adjw, ref adjh);
                // The width and height reported by the preview replace the model's values; x and y
                // are left as they were.
                newSensorNode.Obj.w = adjw;
                newSensorNode.Obj.h = adjh;

                LeftView.treePanelView.programTreeView.SelectedNode = newTreeNode;
                // The new node is selected and the program marked unsaved only after every earlier
                // step has succeeded.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The exception message is logged under this handler's name; the user sees no
                // message box for it.
                logger.ErrorFormat("AddWaterSensorClick >> errorMeg>{0:s}", ex.Message);
            }



        }
        #endregion

        #region 添加液位传感器控件
        /// <summary>
        /// 添加液位传感器菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddLiquidSensorClick(object sender, EventArgs e)
        {
            // Adds a liquid-level area; it follows the humidity handler apart from defaults and
            // address.
            try
            {
                // This handler resolves the program and screen from the selected tree node, as the
                // other add handlers do.
                TreeNode selectTreeNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode newTreeNode = new TreeNode();
                TreeNode parentNode = null; //节目节点
                ScreenNode currentScreenNode = null;//当前屏体节点
                ProgramInfoNode parentProgramInfoNode = null;   //节目节点


                if (selectTreeNode != null)
                {
                    if (selectTreeNode.Level == 2)
                    {
                        parentNode = selectTreeNode;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Tag;
                    }
                    else if (selectTreeNode.Level == 3)
                    {
                        parentNode = selectTreeNode.Parent;
                        currentScreenNode = (ScreenNode)selectTreeNode.Parent.Parent.Tag;
                        parentProgramInfoNode = (ProgramInfoNode)selectTreeNode.Parent.Tag;
                    }
                    else
                    {
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // The liquid area passes the same add check, with the same device type and flag as
                // the other handlers.
                if (!OnCheckAddPanel(parentProgramInfoNode, currentScreenNode.Obj.device_type, false))
                {
                    return;
                }

                // The untranslated "Liquid" prefix goes to OnGetTreeNodeName, and the translated
                // word builds the visible name.
                int maxzorder = OnGetTreeNodeName(parentNode, 3, "Liquid", out int sensorNum);
                string sensorName = GobalData.allcatalog.GetString("Liquid") + "-" + sensorNum;

                //面板的XYWH 默认设定
                int sensor_x = GobalData.sensorDefaultValueSettings.x;
                // The liquid area's starting rectangle comes from sensorDefaultValueSettings, like
                // the noise area's.
                int sensor_y = GobalData.sensorDefaultValueSettings.y;
                int sensor_w = GobalData.sensorDefaultValueSettings.w;
                int sensor_h = GobalData.sensorDefaultValueSettings.h;

                //计算液位传感器控件应该添加的位置
                OnGetPanelInitXYWH(parentNode, ref sensor_x, ref sensor_y, ref sensor_w, ref sensor_h);

                SensorNode newSensorNode = new SensorNode();
                newSensorNode.Obj.x = sensor_x;
                newSensorNode.Obj.y = sensor_y;
                newSensorNode.Obj.w = sensor_w;
                newSensorNode.Obj.h = sensor_h;
                newSensorNode.Obj.bg_pic = "";
                newSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                newSensorNode.Obj.correction = 0;
                newSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                newSensorNode.Obj.dispaly_fixed_text = 0;
                newSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                newSensorNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                newSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                newSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                newSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                newSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                newSensorNode.Obj.matrix_path = "";
                newSensorNode.Obj.name = sensorName;
                newSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // AddLiquid in physicalType marks this area as a liquid-level area.
                newSensorNode.Obj.physicalType = (int)SensorTypeEnum.AddLiquid;
                newSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                // sensor_type stays 0, because the liquid handler has no RS485 branch.
                newSensorNode.Obj.sensor_type = 0;
                // The liquid address is always "On board", whatever the board protocol.
                newSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");

                newSensorNode.Obj.showUnit = (int)YesOrNoEnum.YES;
                newSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                // The threshold value and mode come from the shared defaults, as for humidity and
                // water.
                newSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                newSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                newSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                newSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                newSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                newSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                newSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                newSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                newSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                newSensorNode.Obj.z_order = maxzorder;
                // The parent program link is set before insertion, as in the other handlers.
                newSensorNode.Parent = parentProgramInfoNode;

                //创建Boder
                BroderType newBroder = new BroderType();
                newBroder.association_panel = newSensorNode.Obj.unique_identifier;
                newBroder.name = "Broder";
                newBroder.unique_identifier = GlobalHelper.OnCreateGuid();
                newBroder.transparency = 100;
                BroderNode newBroderNode = new BroderNode(newBroder);

                // The sensor keeps its border's identifier in broder_key, and the border keeps the
                // sensor's identifier in association_panel.
                newSensorNode.Obj.broder_key = newBroder.unique_identifier;

                //添加相应数据到节目树
                ProgramInfoNode.Children.Add(newSensorNode);
                ProgramInfoNode.Obj.Items.Add(newSensorNode.Obj);

                ProgramInfoNode.Children.Insert(0, newBroderNode);
                // The border goes to index 0 of both lists, keeping Children and Items in the same
                // order.
                ProgramInfoNode.Obj.Items.Insert(0, newBroderNode.Obj);

                //设置子节点的属性
                newTreeNode.Text = newSensorNode.Obj.name;
                // Image index 17 marks liquid areas in the tree.
                newTreeNode.ImageIndex = 17;
                // The icon index stays the same when the node is selected.
                newTreeNode.SelectedImageIndex = 17;
                newTreeNode.Tag = newSensorNode;

                //添加子节点
                parentNode.Nodes.Add(newTreeNode);

                // The struct uses the screen's protocol version and the completed model.
                SensorAreaData newSensorAreaData = UtiltsHelper.OnCreateSensorStruct(newSensorNode, currentScreenNode.Obj.potocol_version);
                IntPtr newSensorAreaData_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SensorAreaData)));
                Marshal.StructureToPtr(newSensorAreaData, newSensorAreaData_ptr, false);

                // The preview call takes corner coordinates and a 0 to 1 transparency, derived in
                // the same way as in the humidity handler.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, parentProgramInfoNode.Obj.unique_identifier,
                                               newSensorNode.Obj.unique_identifier,
                newSensorNode.Obj.x, newSensorNode.Obj.y, newSensorNode.Obj.x + newSensorNode.Obj.w, newSensorNode.Obj.y + newSensorNode.Obj.h,
                                          (float)(newSensorNode.Obj.transparency / (double)100),
                                          newSensorNode.Obj.z_order, newSensorAreaData_ptr);
                // The buffer must not be used after this call.
                Marshal.FreeHGlobal(newSensorAreaData_ptr);
                int adjw = newSensorNode.Obj.w;
                int adjh = newSensorNode.Obj.h;
                // Must run after AddSensorObj so the preview knows the area.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, newSensorNode.Obj.unique_identifier, ref adjw, ref adjh);
                // The adjusted size from the preview is written back to the model.
                newSensorNode.Obj.w = adjw;
                newSensorNode.Obj.h = adjh;

                LeftView.treePanelView.programTreeView.SelectedNode = newTreeNode;
                // Marking the program unsaved is the last step, after selection.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The exception message is logged under this handler's name, and any steps already
                // completed stay in place.
                logger.ErrorFormat("OnAddLiquidSensorClick >> errorMeg>{0:s}", ex.Message);
            }



        }
        #endregion
    }
}
