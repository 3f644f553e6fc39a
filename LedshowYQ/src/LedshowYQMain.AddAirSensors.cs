/*
 * Adds an illumination, negative-oxygen-ion or TSP sensor item to the program selected in the
 * program tree, from its right-click menu. Each handler finds the screen and program from the
 * selected tree node and asks OnCheckAddPanel whether an item may be added. It then builds a
 * SensorNode from the global sensor defaults, together with a border item linked to it by
 * identifiers. The new objects go into ProgramInfoNode's Children and Obj.Items, a tree node is
 * appended, and the sensor is marshalled to unmanaged memory and passed to LedScreen.AddSensorObj.
 * The size reported back by GetAdjustSize is written into the model, the new node is selected and
 * the program is marked unsaved.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Ledshow.Controller;
namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region 节目树上右键添加传感器
        /// <summary>
        /// 添加光照度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddLightSensorClick(object sender, EventArgs e)
        {
            // Any exception below is caught and only logged, with no message to the user. This
            // includes an InvalidCastException when a tree node's Tag is not of the expected type.
            // Whatever was already added before the exception stays in place.
            try
            {
                // The selected node decides where the sensor goes. The code reads the tree as
                // screens at level 1, programs at level 2 and program items at level 3.
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The tree node for the new sensor is created up front but is only filled in and
                // attached once the model objects exist.
                TreeNode node = new TreeNode();
                TreeNode refreshTreeNode = null;
                ScreenNode sNode = null;
                ProgramInfoNode pNode = null;
                if (selectedNode != null)
                {
                    // A selected program node is itself the parent for the new item, and its
                    // parent's Tag holds the screen.
                    if (selectedNode.Level == 2)
                    {
                        refreshTreeNode = selectedNode;
                        sNode = (ScreenNode)selectedNode.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        // With an existing item selected, the sensor goes under that item's
                        // program, so the program and its screen are taken one and two levels up.
                        refreshTreeNode = selectedNode.Parent;
                        sNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Parent.Tag;
                    }
                    else
                    {
                        // Any other level, such as a screen node, is refused with a localized
                        // prompt.
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    // No selection gets the same prompt.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }
                // OnCheckAddPanel gets the program and the screen's device type. When it returns
                // false the handler stops before any object is created, so nothing needs undoing.
                if (!OnCheckAddPanel(pNode, sNode.Obj.device_type, false))
                {
                    return;//此时无法添加控件
                }
                int serialNumber;
                // OnGetTreeNodeName gets the program tree node, level 3 and the untranslated key.
                // Its return value becomes the sensor's z_order and its out value becomes the
                // number in the name.
                int appointzorder = OnGetTreeNodeName(refreshTreeNode, 3, "Illumination", out serialNumber);

                // The display name joins the localized label and the serial number, so serial 2
                // gives "Illumination-2" when the catalog returns the key unchanged.
                String name = GobalData.allcatalog.GetString("Illumination") + "-" + serialNumber;
                // Position and size start from the global sensor defaults.
                int x = GobalData.sensorDefaultValueSettings.x;
                int y = GobalData.sensorDefaultValueSettings.y;
                int width = GobalData.sensorDefaultValueSettings.w;
                int height = GobalData.sensorDefaultValueSettings.h;
                // OnGetPanelInitXYWH may change all four values by reference for the chosen
                // program before they are stored.
                OnGetPanelInitXYWH(refreshTreeNode, ref x, ref y, ref width, ref height);
                // Every field of the sensor's Obj is set explicitly, mostly from
                // GobalData.sensorDefaultValueSettings. The fixed values are an empty background
                // picture and matrix path, zero correction, dispaly_fixed_text 0, sensor_type 0
                // and showUnit 1.
                SensorNode lightSensorNode = new SensorNode();
                lightSensorNode.Obj.w = width;
                lightSensorNode.Obj.h = height;
                lightSensorNode.Obj.bg_pic = "";
                lightSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                lightSensorNode.Obj.correction = 0f;
                lightSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                lightSensorNode.Obj.dispaly_fixed_text = 0;
                lightSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                // The configured default font is used only when the interface language is
                // Simplified Chinese; every other language gets Arial.
                lightSensorNode.Obj.font = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                // The bold, italic and underline defaults pass through Convert.ToInt32 before
                // being stored.
                lightSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                lightSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                lightSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                lightSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                lightSensorNode.Obj.matrix_path = "";
                lightSensorNode.Obj.name = name;
                // Each color conversion also passes an ARGB string: opaque green for the normal
                // color here, and opaque red for the threshold color below.
                lightSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                lightSensorNode.Obj.physicalType = 12;//光感传感器的代码
                lightSensorNode.Obj.x = x;
                lightSensorNode.Obj.y = y;
                lightSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                lightSensorNode.Obj.sensor_type = 0;
                // The port label depends on the screen. Screens on Protocol_G2.Protocol_Second get
                // "USB-RS485(Down/1)", unless their device type is one of the four listed, which
                // get "RS485". Screens on any other protocol get the localized "Port" followed by
                // " 1".
                if (sNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (sNode.Obj.device_type != 8536 && sNode.Obj.device_type != 8280 && sNode.Obj.device_type != 9560 && sNode.Obj.device_type != 10072)
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                    else
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                }
                else
                {
                    lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                }
                lightSensorNode.Obj.showUnit = 1;
                lightSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                lightSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                lightSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                lightSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                lightSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // A fresh GUID identifies the sensor both in the program model and on the live
                // display. It must be set before the border links to it and before AddSensorObj is
                // called.
                lightSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                lightSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                lightSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                lightSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                lightSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                // z_order takes the value from OnGetTreeNodeName and is passed unchanged to
                // AddSensorObj.
                lightSensorNode.Obj.z_order = appointzorder;
                lightSensorNode.Parent = pNode;
                // Each sensor gets its own border item. The border's association_panel holds the
                // sensor's identifier and the sensor's broder_key holds the border's, so either
                // can find the other. The border starts at transparency 100.
                BroderType b = new BroderType();
                b.association_panel = lightSensorNode.Obj.unique_identifier;
                b.name = "Broder";
                b.unique_identifier = GlobalHelper.OnCreateGuid();
                b.transparency = 100;
                BroderNode broderNode = new BroderNode(b);
                lightSensorNode.Obj.broder_key = b.unique_identifier;
                // The sensor is appended and the border inserted at index 0 in both Children and
                // Obj.Items, which keeps the two lists in the same order. With existing items A
                // and B the result is border, A, B, sensor.
                ProgramInfoNode.Children.Add(lightSensorNode);
                ProgramInfoNode.Obj.Items.Add(lightSensorNode.Obj);
                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                // Only the sensor gets a tree node, shown with its name and image 35 in both
                // states. Its Tag holds the SensorNode so the model can be reached from the tree.
                node.Text = lightSensorNode.Obj.name;
                node.ImageIndex = 35;
                node.SelectedImageIndex = 35;
                node.Tag = lightSensorNode;
                refreshTreeNode.Nodes.Add(node);
                //更新播放节目
                LedAreaInfo.SensorAreaData leaddata = UtiltsHelper.OnCreateSensorStruct(lightSensorNode, sNode.Obj.potocol_version);
                // SensorAreaData is built for the screen's protocol version, then copied into an
                // unmanaged block of exactly that structure's size and handed to the display by
                // pointer.
                IntPtr leastructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(leaddata, leastructPtr, false);

                // The area is passed as left, top, right and bottom, so x 0, y 0, w 64, h 32
                // becomes 0, 0, 64, 32. Dividing transparency by 100.0 keeps the fraction, so 80
                // becomes 0.8f.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, pNode.Obj.unique_identifier, lightSensorNode.Obj.unique_identifier, lightSensorNode.Obj.x, lightSensorNode.Obj.y, lightSensorNode.Obj.x + lightSensorNode.Obj.w, lightSensorNode.Obj.y + lightSensorNode.Obj.h, (float)(lightSensorNode.Obj.transparency / 100.0), lightSensorNode.Obj.z_order, leastructPtr);
                // The unmanaged block is freed as soon as AddSensorObj returns, so the pointer is
                // good only for the length of that call.
                Marshal.FreeHGlobal(leastructPtr);
                //这里获取平台调整XYWH数据，响应宽高修改。
                int w = lightSensorNode.Obj.w;
                int h = lightSensorNode.Obj.h;
                //响应宽高修改。
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, lightSensorNode.Obj.unique_identifier, ref w, ref h);
                // The display may change the requested size, so the adjusted width and height are
                // written back to keep the model matching what is shown. x and y keep the values
                // set earlier.
                lightSensorNode.Obj.w = w;
                lightSensorNode.Obj.h = h;
                // Selection comes after the write-back, so the selected item already carries the
                // adjusted size.
                LeftView.treePanelView.programTreeView.SelectedNode = node;
                // Clearing programSaved marks the program as changed.
                programSaved = false;
            }
            catch (Exception e1)
            {
                // Only the exception message is logged, prefixed with the handler name.
                logger.ErrorFormat("OnAddLightSensorClick >> errorMeg>{0:s}", e1.Message);
            }
        }
        /// <summary>
        /// 添加负氧离子
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddNegativeOxygenIonsSensorClick(object sender, EventArgs e)
        {
            // Follows the same steps as OnAddLightSensorClick. Only the name key, physicalType,
            // tree image and starting width differ, so a change to one handler usually needs the
            // same change in the other two.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode node = new TreeNode();
                TreeNode refreshTreeNode = null;
                ScreenNode sNode = null;
                ProgramInfoNode pNode = null;
                if (selectedNode != null)
                {
                    // Program level and item level are resolved exactly as for the light sensor;
                    // other levels or no selection end with the same prompt.
                    if (selectedNode.Level == 2)
                    {
                        refreshTreeNode = selectedNode;
                        sNode = (ScreenNode)selectedNode.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        refreshTreeNode = selectedNode.Parent;
                        sNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Parent.Tag;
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
                // A false result from OnCheckAddPanel ends the handler before anything is built.
                if (!OnCheckAddPanel(pNode, sNode.Obj.device_type, false))
                {
                    return;//此时无法添加控件
                }
                int serialNumber;
                // The "Negative ions" key yields both the serial number and the z-order.
                int appointzorder = OnGetTreeNodeName(refreshTreeNode, 3, "Negative ions", out serialNumber);

                String name = GobalData.allcatalog.GetString("Negative ions") + "-" + serialNumber;
                int x = GobalData.sensorDefaultValueSettings.x;
                int y = GobalData.sensorDefaultValueSettings.y;
                int width = GobalData.sensorDefaultValueSettings.w;
                int height = GobalData.sensorDefaultValueSettings.h;
                OnGetPanelInitXYWH(refreshTreeNode, ref x, ref y, ref width, ref height);
                SensorNode lightSensorNode = new SensorNode();
                // The width is 5 more than the value from OnGetPanelInitXYWH, so a width of 64
                // becomes 69 before the display's own adjustment.
                lightSensorNode.Obj.w = width+5;
                lightSensorNode.Obj.h = height;
                lightSensorNode.Obj.bg_pic = "";
                lightSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                lightSensorNode.Obj.correction = 0f;
                lightSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                lightSensorNode.Obj.dispaly_fixed_text = 0;
                lightSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                lightSensorNode.Obj.font = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                lightSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                lightSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                lightSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                lightSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                lightSensorNode.Obj.matrix_path = "";
                lightSensorNode.Obj.name = name;
                lightSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                lightSensorNode.Obj.physicalType = 13;//负氧离子传感器的代码
                lightSensorNode.Obj.x = x;
                lightSensorNode.Obj.y = y;
                lightSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                lightSensorNode.Obj.sensor_type = 0;
                // The port label follows the same protocol and device-type rule as the light
                // sensor.
                if (sNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (sNode.Obj.device_type != 8536 && sNode.Obj.device_type != 8280 && sNode.Obj.device_type != 9560 && sNode.Obj.device_type != 10072)
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                    else
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                }
                else
                {
                    lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                }
                lightSensorNode.Obj.showUnit = 1;
                lightSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                lightSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                lightSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                lightSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                lightSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // The identifier is created before the border links to it and before the display
                // receives it.
                lightSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                lightSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                lightSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                lightSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                lightSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                lightSensorNode.Obj.z_order = appointzorder;
                lightSensorNode.Parent = pNode;
                // The border pairing works as for the light sensor: each side stores the other's
                // identifier.
                BroderType b = new BroderType();
                b.association_panel = lightSensorNode.Obj.unique_identifier;
                b.name = "Broder";
                b.unique_identifier = GlobalHelper.OnCreateGuid();
                b.transparency = 100;
                BroderNode broderNode = new BroderNode(b);
                lightSensorNode.Obj.broder_key = b.unique_identifier;
                // Sensor at the end, border at index 0, in both lists so they stay aligned.
                ProgramInfoNode.Children.Add(lightSensorNode);
                ProgramInfoNode.Obj.Items.Add(lightSensorNode.Obj);
                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                node.Text = lightSensorNode.Obj.name;
                // This sensor kind uses image index 42 in the tree.
                node.ImageIndex = 42;
                node.SelectedImageIndex = 42;
                node.Tag = lightSensorNode;
                refreshTreeNode.Nodes.Add(node);
                //更新播放节目
                LedAreaInfo.SensorAreaData leaddata = UtiltsHelper.OnCreateSensorStruct(lightSensorNode, sNode.Obj.potocol_version);
                // The structure lives in unmanaged memory only until AddSensorObj returns.
                IntPtr leastructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(leaddata, leastructPtr, false);

                // With x 10 and the widened width 69, the right edge passed is 79.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, pNode.Obj.unique_identifier, lightSensorNode.Obj.unique_identifier, lightSensorNode.Obj.x, lightSensorNode.Obj.y, lightSensorNode.Obj.x + lightSensorNode.Obj.w, lightSensorNode.Obj.y + lightSensorNode.Obj.h, (float)(lightSensorNode.Obj.transparency / 100.0), lightSensorNode.Obj.z_order, leastructPtr);
                Marshal.FreeHGlobal(leastructPtr);
                //这里获取平台调整XYWH数据，响应宽高修改。
                int w = lightSensorNode.Obj.w;
                int h = lightSensorNode.Obj.h;
                //响应宽高修改。
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, lightSensorNode.Obj.unique_identifier, ref w, ref h);
                // The display's adjusted size replaces the widened width, so the extra 5 may not
                // survive this step.
                lightSensorNode.Obj.w = w;
                lightSensorNode.Obj.h = h;
                LeftView.treePanelView.programTreeView.SelectedNode = node;
                // The program is marked unsaved only after the item is fully added and selected.
                programSaved = false;
            }
            catch (Exception e1)
            {
                // Failures are logged under this handler's own name.
                logger.ErrorFormat("OnAddNegativeOxygenIonsSensorClick >> errorMeg>{0:s}", e1.Message);
            }
        }
        /// <summary>
        /// 添加TSP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddTSPSensorClick(object sender, EventArgs e)
        {
            // Same flow again for a TSP sensor, with key "TSP", physicalType 14, image 43 and the
            // default size taken unwidened.
            try
            {
                TreeNode selectedNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode node = new TreeNode();
                TreeNode refreshTreeNode = null;
                ScreenNode sNode = null;
                ProgramInfoNode pNode = null;
                if (selectedNode != null)
                {
                    if (selectedNode.Level == 2)
                    {
                        refreshTreeNode = selectedNode;
                        sNode = (ScreenNode)selectedNode.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Tag;
                    }
                    else if (selectedNode.Level == 3)
                    {
                        refreshTreeNode = selectedNode.Parent;
                        sNode = (ScreenNode)selectedNode.Parent.Parent.Tag;
                        pNode = (ProgramInfoNode)selectedNode.Parent.Tag;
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
                // As in the other handlers, a false result here stops before any object exists.
                if (!OnCheckAddPanel(pNode, sNode.Obj.device_type, false))
                {
                    return;//此时无法添加控件
                }
                int serialNumber;
                // The untranslated "TSP" key drives both the serial number and z_order. The shown
                // name uses the catalog's translation, for example "TSP-1" for serial 1 if
                // unchanged.
                int appointzorder = OnGetTreeNodeName(refreshTreeNode, 3, "TSP", out serialNumber);

                String name = GobalData.allcatalog.GetString("TSP") + "-" + serialNumber;
                int x = GobalData.sensorDefaultValueSettings.x;
                int y = GobalData.sensorDefaultValueSettings.y;
                int width = GobalData.sensorDefaultValueSettings.w;
                int height = GobalData.sensorDefaultValueSettings.h;
                OnGetPanelInitXYWH(refreshTreeNode, ref x, ref y, ref width, ref height);
                SensorNode lightSensorNode = new SensorNode();
                // Unlike the negative-ion sensor, width and height are stored exactly as
                // OnGetPanelInitXYWH returned them.
                lightSensorNode.Obj.w = width;
                lightSensorNode.Obj.h = height;
                lightSensorNode.Obj.bg_pic = "";
                lightSensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                lightSensorNode.Obj.correction = 0f;
                lightSensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                lightSensorNode.Obj.dispaly_fixed_text = 0;
                lightSensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                lightSensorNode.Obj.font = GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                lightSensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                lightSensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                lightSensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                lightSensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                lightSensorNode.Obj.matrix_path = "";
                lightSensorNode.Obj.name = name;
                lightSensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                lightSensorNode.Obj.physicalType = 14;//TSP传感器的代码
                lightSensorNode.Obj.x = x;
                lightSensorNode.Obj.y = y;
                lightSensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                lightSensorNode.Obj.sensor_type = 0;
                // The port label follows the same protocol and device-type rule as the other two
                // sensors.
                if (sNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (sNode.Obj.device_type != 8536 && sNode.Obj.device_type != 8280 && sNode.Obj.device_type != 9560 && sNode.Obj.device_type != 10072)
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                    else
                    {
                        lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                }
                else
                {
                    lightSensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                }
                lightSensorNode.Obj.showUnit = 1;
                lightSensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                lightSensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                lightSensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                lightSensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                lightSensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // The identifier must exist before the border and the display use it.
                lightSensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                lightSensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                lightSensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                lightSensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                lightSensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                lightSensorNode.Obj.z_order = appointzorder;
                lightSensorNode.Parent = pNode;
                BroderType b = new BroderType();
                b.association_panel = lightSensorNode.Obj.unique_identifier;
                b.name = "Broder";
                b.unique_identifier = GlobalHelper.OnCreateGuid();
                b.transparency = 100;
                BroderNode broderNode = new BroderNode(b);
                lightSensorNode.Obj.broder_key = b.unique_identifier;
                // The list order rule is the same: sensor last, border first, in both Children and
                // Obj.Items.
                ProgramInfoNode.Children.Add(lightSensorNode);
                ProgramInfoNode.Obj.Items.Add(lightSensorNode.Obj);
                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);
                node.Text = lightSensorNode.Obj.name;
                // TSP sensors use image index 43 in the tree.
                node.ImageIndex = 43;
                node.SelectedImageIndex = 43;
                node.Tag = lightSensorNode;
                refreshTreeNode.Nodes.Add(node);
                //更新播放节目
                LedAreaInfo.SensorAreaData leaddata = UtiltsHelper.OnCreateSensorStruct(lightSensorNode, sNode.Obj.potocol_version);
                IntPtr leastructPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                // The freshly allocated block holds no old structure, hence fDeleteOld false.
                Marshal.StructureToPtr(leaddata, leastructPtr, false);

                // A TSP sensor at x 0, y 16 with size 64 by 32 is sent as 0, 16, 64, 48.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, pNode.Obj.unique_identifier, lightSensorNode.Obj.unique_identifier, lightSensorNode.Obj.x, lightSensorNode.Obj.y, lightSensorNode.Obj.x + lightSensorNode.Obj.w, lightSensorNode.Obj.y + lightSensorNode.Obj.h, (float)(lightSensorNode.Obj.transparency / 100.0), lightSensorNode.Obj.z_order, leastructPtr);
                Marshal.FreeHGlobal(leastructPtr);
                //这里获取平台调整XYWH数据，响应宽高修改。
                int w = lightSensorNode.Obj.w;
                int h = lightSensorNode.Obj.h;
                //响应宽高修改。
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, lightSensorNode.Obj.unique_identifier, ref w, ref h);
                // The display's adjusted size is written back before the node is selected.
                lightSensorNode.Obj.w = w;
                lightSensorNode.Obj.h = h;
                LeftView.treePanelView.programTreeView.SelectedNode = node;
                programSaved = false;
            }
            catch (Exception e1)
            {
                // Errors are logged with the TSP handler's name, and the user sees nothing.
                logger.ErrorFormat("OnAddTSPSensorClick >> errorMeg>{0:s}", e1.Message);
            }
        }
        #endregion
    }
}
