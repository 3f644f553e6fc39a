/*
 * Four click handlers add a sensor item to the program selected in the left-hand tree: wind speed,
 * wind direction, wind power or atmospheric pressure. They differ in label, physical type code,
 * tree icon, digit and threshold settings, how the sensor address is chosen, and log text. Each
 * handler finds the program and screen from the selected tree node and lets OnCheckAddPanel stop
 * the addition. It then builds a SensorNode from the shared sensorDefaultValueSettings, plus a
 * border node linked to it by guid, and puts both into the program's Children and Obj.Items at
 * matching positions. It appends a tree node and registers the sensor with LedScreen through an
 * unmanaged copy of its area struct, reads the adjusted size back, then selects the new node and
 * clears programSaved.
 */
using Ledshow;
using Alrerel.DBUtils;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Microsoft.CSharp;
using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Services.Description;
using System.Windows.Forms;
using Ledshow.Controller;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// 添加风速传感器的事件
        /// </summary>
        public void OnAddWindSpeedSensorClick(object sender, EventArgs e)
        {
            // Every step below runs inside one try. A failure anywhere is only logged by the catch
            // at the end, and changes already applied to the program model, the tree or the screen
            // before the throw are not undone here.
            try
            {
                // TreeNode.Level counts from 0 at the root, so a program sits at depth 2 under its
                // screen at depth 1. A depth-3 node is an item inside a program, and both depths
                // lead to the same target program.
                TreeNode tn = this.LeftView.treePanelView.programTreeView.SelectedNode;
                // snode becomes the visible tree entry for the new sensor. It is created here but
                // only filled and attached after the model nodes exist.
                TreeNode snode = new TreeNode();
                TreeNode ptn = null;
                ScreenNode screenN = null;
                ProgramInfoNode proN = null;
                if (tn != null)
                {
                    if (tn.Level == 2)//表示选中节点为“节目”节点
                    {
                        // The program itself is selected: its Tag holds the ProgramInfoNode and
                        // its parent's Tag holds the ScreenNode, both read with as-casts.
                        ptn = tn;
                        screenN = tn.Parent.Tag as ScreenNode;
                        proN = tn.Tag as ProgramInfoNode;
                    }
                    else if (tn.Level == 3)
                    {
                        // An item inside a program is selected, so the program is one level up and
                        // the screen two levels up. The new sensor is added to that program, not
                        // next to the selected item.
                        ptn = tn.Parent;
                        screenN = tn.Parent.Parent.Tag as ScreenNode;
                        proN = tn.Parent.Tag as ProgramInfoNode;
                    }
                    else
                    {
                        // The root, screens and anything deeper than depth 3 are refused with a
                        // message, and nothing has been changed yet.
                        MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                        return;
                    }
                }
                else
                {
                    // With no selection there is no program to add to, so the handler stops before
                    // creating anything.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                // OnCheckAddPanel receives the program and the screen's device type. A false
                // result returns before any node is created or registered.
                if (!OnCheckAddPanel(proN, screenN.Obj.device_type, false))
                {
                    return;
                }

                int id;
                int maxz = 0;
                // OnGetTreeNodeName is given the program tree node and the untranslated key. Its
                // return value becomes the sensor's z-order, and id becomes the name suffix: an id
                // of 2 gives the translated label followed by -2.
                maxz = OnGetTreeNodeName(ptn, 3, "Wind speed", out id);
                string tn_name = GobalData.allcatalog.GetString("Wind speed") + "-" + id ;
                // Position and size start from the shared sensor defaults and are then adjusted
                // for this program before the sensor takes them.
                int dx = GobalData.sensorDefaultValueSettings.x;
                int dy = GobalData.sensorDefaultValueSettings.y;
                int dw = GobalData.sensorDefaultValueSettings.w;
                int dh = GobalData.sensorDefaultValueSettings.h;
                // Adjusts the default geometry for this program, which the sensor takes below.
                OnGetPanelInitXYWH(ptn, ref dx, ref dy, ref dw, ref dh);

                SensorNode sn = new SensorNode();
                sn.Obj.x = dx;
                sn.Obj.y = dy;
                sn.Obj.w = dw;
                sn.Obj.h = dh;
                sn.Obj.bg_pic = ("");
                sn.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                sn.Obj.correction = 0f;
                sn.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                sn.Obj.dispaly_fixed_text = 0;
                sn.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                // Only Simplified and Traditional Chinese keep the configured font_name; any other
                // UI language, such as English, forces Arial regardless of the default.
                sn.Obj.font = GobalData.languageTypeEnum != LanguageTypeEnum.SimplifiedChinese && GobalData.languageTypeEnum != LanguageTypeEnum.TraditionalChinese ? "Arial" : GobalData.sensorDefaultValueSettings.font_name;
                // The font style fields on the sensor object are integers, so the bold, italic and
                // underline defaults pass through Convert.ToInt32.
                sn.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                sn.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                sn.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                sn.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                sn.Obj.matrix_path = ("");
                sn.Obj.name = tn_name;
                sn.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // physicalType is what sets this sensor kind apart in the model: 0x7 here, and
                // 0x8, 0x10 and 0x9 in the three handlers below.
                sn.Obj.physicalType = 0x7;
                sn.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                sn.Obj.sensor_type = 0;
                // Under Protocol_Second, the four listed device types get the RS485 label and
                // every other device gets the USB-RS485 down-port label; any other protocol gets
                // Port 1. The stored value is whatever the catalog returns for the key, not the
                // English key itself.
                if (screenN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (screenN.Obj.device_type == 8536 || screenN.Obj.device_type == 8280 || screenN.Obj.device_type == 9560 || screenN.Obj.device_type == 10072)//k32主卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                    else//从卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else
                    sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                sn.Obj.showUnit = 1;
                sn.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                // Unlike the other three handlers, wind speed fixes thresh at 15 and thresh_mode
                // at 1 instead of reading them from the defaults, while significantDigits does
                // come from the defaults.
                sn.Obj.thresh = 15;
                sn.Obj.thresh_mode = 1;
                sn.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                sn.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // The new guid identifies the sensor to its border, to LedScreen.AddSensorObj and
                // to GetAdjustSize, so it must be set before any of those steps.
                sn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                sn.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                sn.Obj.unitCoefficient = GobalData.sensorDefaultValueSettings.unitCoefficient;
                sn.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                sn.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                // z_order is the value OnGetTreeNodeName returned above and is passed to the
                // screen unchanged.
                sn.Obj.z_order = (maxz);
                sn.Parent = proN;

                // The border is a separate item tied to the sensor in both directions: its
                // association_panel holds the sensor's guid, and the sensor's broder_key holds the
                // border's guid.
                BroderType bt = new BroderType();
                bt.association_panel = sn.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                // The border's transparency is fixed at 100 and is not taken from the sensor
                // defaults.
                bt.transparency = 100;
                BroderNode bn = new BroderNode(bt);
                sn.Obj.broder_key = bt.unique_identifier;
                // Children and Obj.Items are kept parallel: the sensor is appended at the end of
                // both, then the border is inserted at index 0 of both. With two existing items,
                // both lists become border, item1, item2, sensor.
                proN.Children.Add(sn);//向节目的子节点集合中添加此传感器节点对象
                proN.Obj.Items.Add(sn.Obj);
                proN.Children.Insert(0, bn);
                proN.Obj.Items.Insert(0, bn.Obj);

                snode.Text = sn.Obj.name;
                // The icon is an index into the tree's image list. Giving SelectedImageIndex the
                // same index keeps the icon unchanged when the node is selected.
                snode.ImageIndex = 31;
                snode.SelectedImageIndex = 31;
                snode.Tag = sn;
                // Only the sensor gets a tree node; the border exists in the program model but has
                // no entry in the tree.
                ptn.Nodes.Add(snode);
                //在树中加入传感器后，需要在显示屏中加入对应的传感器结构。                                           
                LedAreaInfo.SensorAreaData sensorData = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sn, screenN.Obj.potocol_version);
                // The area struct is copied into unmanaged memory of exactly its marshaled size.
                // StructureToPtr gets false because the fresh block holds no earlier struct to
                // release.
                IntPtr sa = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(sensorData, sa, false);
                // The area is passed as left, top, right, bottom: x=10, y=0, w=64, h=32 gives 10,
                // 0, 74, 32. Transparency is divided by 100.0, so a setting of 80 arrives as 0.8f.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, proN.Obj.unique_identifier, sn.Obj.unique_identifier,
                    sn.Obj.x, sn.Obj.y, sn.Obj.x + sn.Obj.w, sn.Obj.y + sn.Obj.h, (float)(sn.Obj.transparency / 100.0), sn.Obj.z_order, sa);
                // The block is released as soon as AddSensorObj returns, so the pointer is only
                // valid during that call.
                Marshal.FreeHGlobal(sa);
                int w = sn.Obj.w;
                int h = sn.Obj.h;
                // GetAdjustSize finds the sensor by the guid just registered and may change w and
                // h, so it has to follow AddSensorObj. Writing the results back keeps the model's
                // size in line with the screen; x and y are left as set.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, sn.Obj.unique_identifier, ref w, ref h);
                sn.Obj.w = (w);
                sn.Obj.h = (h);
                // Selecting the new node comes after the size write-back, so anything reacting to
                // the selection sees the final width and height.
                LeftView.treePanelView.programTreeView.SelectedNode = snode;
                // Clearing programSaved marks the project as having unsaved changes.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The handler then returns normally and the
                // user sees no message.
                logger.ErrorFormat("OnAddWindSpeedSensorClick >> errorMeg>{0:s}", new object[]{
					ex.Message
				});
            }
        }

        /// <summary>
        /// 添加风向传感器的事件
        /// </summary>
        public void OnAddWindDirectionSensorClick(object sender, EventArgs e)
        {
            // Wind direction follows the same steps as wind speed. It differs in its key,
            // physicalType 0x8, icon 32, a fixed significantDigits value and thresholds taken from
            // the defaults.
            try
            {
                TreeNode tn = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode snode = new TreeNode();
                TreeNode ptn = null;
                ScreenNode screenN = null;
                ProgramInfoNode proN = null;
                if (tn != null)
                {
                    if (tn.Level == 2)//表示选中节点为“节目”节点
                    {
                        ptn = tn;
                        screenN = tn.Parent.Tag as ScreenNode;
                        proN = tn.Tag as ProgramInfoNode;
                    }
                    else if (tn.Level == 3)
                    {
                        // Depth 3 means an item inside a program, so the program and screen are
                        // read one and two levels up, as in the wind speed handler.
                        ptn = tn.Parent;
                        screenN = tn.Parent.Parent.Tag as ScreenNode;
                        proN = tn.Parent.Tag as ProgramInfoNode;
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
                // A false result from OnCheckAddPanel ends the handler with nothing added to the
                // model, the tree or the screen.
                if (!OnCheckAddPanel(proN, screenN.Obj.device_type, false))
                {
                    return;
                }

                int id;
                int maxz = 0;
                // The untranslated key Wind direction goes to OnGetTreeNodeName, while the label
                // uses its translation; an id of 1 gives a name ending in -1.
                maxz = OnGetTreeNodeName(ptn, 3, "Wind direction", out id);
                string tn_name = GobalData.allcatalog.GetString("Wind direction") + "-" + id ;
                int dx = GobalData.sensorDefaultValueSettings.x;
                int dy = GobalData.sensorDefaultValueSettings.y;
                int dw = GobalData.sensorDefaultValueSettings.w;
                int dh = GobalData.sensorDefaultValueSettings.h;
                OnGetPanelInitXYWH(ptn, ref dx, ref dy, ref dw, ref dh);

                SensorNode sn = new SensorNode();
                sn.Obj.x = dx;
                sn.Obj.y = dy;
                sn.Obj.w = dw;
                sn.Obj.h = dh;
                sn.Obj.bg_pic = ("");
                sn.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                sn.Obj.correction = 0f;
                sn.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                sn.Obj.dispaly_fixed_text = 0;
                sn.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                sn.Obj.font = GobalData.languageTypeEnum != LanguageTypeEnum.SimplifiedChinese && GobalData.languageTypeEnum != LanguageTypeEnum.TraditionalChinese ? "Arial" : GobalData.sensorDefaultValueSettings.font_name;
                sn.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                sn.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                sn.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                sn.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                sn.Obj.matrix_path = ("");
                sn.Obj.name = tn_name;
                sn.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // 0x8 is the physical type code this handler gives wind direction sensors.
                sn.Obj.physicalType = 0x8;
                sn.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                sn.Obj.sensor_type = 0;
                // Address selection matches the wind speed handler: RS485 for the listed device
                // types under Protocol_Second, the USB-RS485 label for other devices there, and
                // Port 1 for any other protocol.
                if (screenN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (screenN.Obj.device_type == 8536 || screenN.Obj.device_type == 8280 || screenN.Obj.device_type == 9560 || screenN.Obj.device_type == 10072)//k32主卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                    else//从卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else
                    sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                sn.Obj.showUnit = 1;
                // Wind direction starts with 0 significant digits and takes thresh and thresh_mode
                // from the shared defaults, the opposite of the wind speed handler's choices.
                sn.Obj.significantDigits = 0;
                sn.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                sn.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                sn.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                sn.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                sn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                sn.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                sn.Obj.unitCoefficient = GobalData.sensorDefaultValueSettings.unitCoefficient;
                sn.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                sn.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                sn.Obj.z_order = (maxz);
                sn.Parent = proN;

                // As in the other handlers, the border and the sensor store each other's guids.
                BroderType bt = new BroderType();
                bt.association_panel = sn.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                BroderNode bn = new BroderNode(bt);//此处增加了一个边框节点
                sn.Obj.broder_key = bt.unique_identifier;
                // The ordering matches the other handlers: the sensor is appended and the border
                // put first, in both Children and Obj.Items, so the two lists stay aligned.
                proN.Children.Add(sn);//向节目的子节点集合中添加此传感器节点对象
                proN.Obj.Items.Add(sn.Obj);
                proN.Children.Insert(0, bn);//向节目的子节点中添加此边框节点对象
                proN.Obj.Items.Insert(0, bn.Obj);

                snode.Text = sn.Obj.name;
                // Icon index 32 marks wind direction nodes in the tree.
                snode.ImageIndex = 32;
                snode.SelectedImageIndex = 32;
                snode.Tag = sn;
                ptn.Nodes.Add(snode);
                //在树中加入传感器后，需要在显示屏中加入对应的传感器结构。                                           
                LedAreaInfo.SensorAreaData sensorData = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sn, screenN.Obj.potocol_version);
                // The unmanaged copy lives only for the AddSensorObj call and is freed right after
                // it.
                IntPtr sa = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(sensorData, sa, false);
                // The right and bottom edges are x + w and y + h, and transparency is scaled from
                // a percent to a float between 0 and 1.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, proN.Obj.unique_identifier, sn.Obj.unique_identifier,
                    sn.Obj.x, sn.Obj.y, sn.Obj.x + sn.Obj.w, sn.Obj.y + sn.Obj.h, (float)(sn.Obj.transparency / 100.0), sn.Obj.z_order, sa);
                Marshal.FreeHGlobal(sa);
                int w = sn.Obj.w;
                int h = sn.Obj.h;
                // The adjusted width and height replace the defaults on the model once the screen
                // holds the sensor.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, sn.Obj.unique_identifier, ref w, ref h);
                sn.Obj.w = (w);
                sn.Obj.h = (h);
                LeftView.treePanelView.programTreeView.SelectedNode = snode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The log text names this handler, so a logged failure can be told apart from the
                // other three.
                logger.ErrorFormat("OnAddWindDirectionSensorClick >> errorMeg>{0:s}", new object[]{
					ex.Message
				});
            }
        }
        /// <summary>
        /// 添加风功率传感器的事件
        /// </summary>
        public void OnAddWindPowerSensorClick(object sender, EventArgs e)
        {
            // Wind power differs from the other handlers mainly in its address: it always uses the
            // On board label and ignores the screen's protocol and device type.
            try
            {
                TreeNode tn = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode snode = new TreeNode();
                TreeNode ptn = null;
                ScreenNode screenN = null;
                ProgramInfoNode proN = null;
                if (tn != null)
                {
                    if (tn.Level == 2)//表示选中节点为“节目”节点
                    {
                        ptn = tn;
                        screenN = tn.Parent.Tag as ScreenNode;
                        proN = tn.Tag as ProgramInfoNode;
                    }
                    else if (tn.Level == 3)
                    {
                        ptn = tn.Parent;
                        screenN = tn.Parent.Parent.Tag as ScreenNode;
                        proN = tn.Parent.Tag as ProgramInfoNode;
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
                // Here the screen's device type feeds only OnCheckAddPanel, since this handler has
                // no address branch that reads it.
                if (!OnCheckAddPanel(proN, screenN.Obj.device_type, false))
                {
                    return;
                }
                int id;
                int maxz = 0;
                // The return value again becomes the z-order, and id numbers the name; an id of 3
                // gives the translated Wind power label followed by -3.
                maxz = OnGetTreeNodeName(ptn, 3, "Wind power", out id);
                
                string tn_name = GobalData.allcatalog.GetString("Wind power") + "-" + id ;
                int dx = GobalData.sensorDefaultValueSettings.x;
                int dy = GobalData.sensorDefaultValueSettings.y;
                int dw = GobalData.sensorDefaultValueSettings.w;
                int dh = GobalData.sensorDefaultValueSettings.h;
                OnGetPanelInitXYWH(ptn, ref dx, ref dy, ref dw, ref dh);

                SensorNode sn = new SensorNode();
                sn.Obj.x = dx;
                sn.Obj.y = dy;
                sn.Obj.w = dw;
                sn.Obj.h = dh;
                sn.Obj.bg_pic = ("");
                sn.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                sn.Obj.correction = 0f;
                sn.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                sn.Obj.dispaly_fixed_text = 0;
                sn.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                sn.Obj.font = GobalData.languageTypeEnum != LanguageTypeEnum.SimplifiedChinese && GobalData.languageTypeEnum != LanguageTypeEnum.TraditionalChinese ? "Arial" : GobalData.sensorDefaultValueSettings.font_name;
                sn.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                sn.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                sn.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                sn.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                sn.Obj.matrix_path = ("");
                sn.Obj.name = tn_name;
                sn.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                // 0x10 is the physical type code this handler gives wind power sensors.
                sn.Obj.physicalType = 0x10;
                sn.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                sn.Obj.sensor_type = 0;
                // The On board address type is set unconditionally, whatever the screen's protocol
                // or device type.
                sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");
                sn.Obj.showUnit = 1;
                // Significant digits start at 0, and the threshold values come from the defaults,
                // as in the wind direction handler.
                sn.Obj.significantDigits = 0;
                sn.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                sn.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                sn.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                sn.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                sn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                sn.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                sn.Obj.unitCoefficient = GobalData.sensorDefaultValueSettings.unitCoefficient;
                sn.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                sn.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                sn.Obj.z_order = (maxz);
                sn.Parent = proN;

                // The border is linked to the sensor by guid in both directions before either
                // joins the program.
                BroderType bt = new BroderType();
                bt.association_panel = sn.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                BroderNode bn = new BroderNode(bt);//此处增加了一个边框节点
                sn.Obj.broder_key = bt.unique_identifier;
                // The sensor goes to the end and the border to the front of both Children and
                // Obj.Items, keeping the two lists in the same order.
                proN.Children.Add(sn);//向节目的子节点集合中添加此传感器节点对象
                proN.Obj.Items.Add(sn.Obj);
                proN.Children.Insert(0, bn);//向节目的子节点中添加此边框节点对象
                proN.Obj.Items.Insert(0, bn.Obj);

                snode.Text = sn.Obj.name;
                // Icon index 47 marks wind power nodes in the tree.
                snode.ImageIndex = 47;
                snode.SelectedImageIndex = 47;
                snode.Tag = sn;
                ptn.Nodes.Add(snode);
                //在树中加入传感器后，需要在显示屏中加入对应的传感器结构。                                           
                LedAreaInfo.SensorAreaData sensorData = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(sn, screenN.Obj.potocol_version);
                IntPtr sa = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(sensorData, sa, false);
                // As above, the rectangle is sent as edges rather than size, and transparency as a
                // fraction of 100.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, proN.Obj.unique_identifier, sn.Obj.unique_identifier,
                    sn.Obj.x, sn.Obj.y, sn.Obj.x + sn.Obj.w, sn.Obj.y + sn.Obj.h, (float)(sn.Obj.transparency / 100.0), sn.Obj.z_order, sa);
                Marshal.FreeHGlobal(sa);
                int w = sn.Obj.w;
                int h = sn.Obj.h;
                // The size may be corrected by the screen, and the corrected width and height are
                // copied back to the model.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, sn.Obj.unique_identifier, ref w, ref h);
                sn.Obj.w = (w);
                sn.Obj.h = (h);
                LeftView.treePanelView.programTreeView.SelectedNode = snode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The log text names this handler, so a logged failure can be told apart from the
                // other three.
                logger.ErrorFormat("OnAddWindPowerSensorClick >> errorMeg>{0:s}", new object[]{
					ex.Message
				});
            }
        }

        /// <summary>
        /// 添加大气压力传感器的事件
        /// </summary>
        public void OnAddAtmosphericPressureSensorClick(object sender, EventArgs e)
        {
            // Atmospheric pressure takes significantDigits, thresh and thresh_mode all from the
            // shared defaults, unlike each of the other three handlers.
            try
            {
                TreeNode tn = this.LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode snode = new TreeNode();
                TreeNode ptn = null;
                ScreenNode screenN = null;
                ProgramInfoNode proN = null;
                if (tn != null)
                {
                    if (tn.Level == 2)//表示选中节点为“节目”节点
                    {
                        ptn = tn;
                        screenN = tn.Parent.Tag as ScreenNode;
                        proN = tn.Tag as ProgramInfoNode;
                    }
                    else if (tn.Level == 3)
                    {
                        ptn = tn.Parent;
                        screenN = tn.Parent.Parent.Tag as ScreenNode;
                        proN = tn.Parent.Tag as ProgramInfoNode;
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
                // A false result from OnCheckAddPanel leaves the program untouched.
                if (!OnCheckAddPanel(proN, screenN.Obj.device_type, false))
                {
                    return;
                }
                int id;
                int maxz = 0;
                // The untranslated key Atmospheric pressure is used for numbering; the returned
                // value becomes the z-order and id the name suffix.
                maxz = OnGetTreeNodeName(ptn, 3, "Atmospheric pressure", out id);
                
                string tn_name = GobalData.allcatalog.GetString("Atmospheric pressure") + "-" + id ;
                int dx = GobalData.sensorDefaultValueSettings.x;
                int dy = GobalData.sensorDefaultValueSettings.y;
                int dw = GobalData.sensorDefaultValueSettings.w;
                int dh = GobalData.sensorDefaultValueSettings.h;
                OnGetPanelInitXYWH(ptn, ref dx, ref dy, ref dw, ref dh);

                SensorNode sn = new SensorNode();
                sn.Obj.x = dx;
                sn.Obj.y = dy;
                sn.Obj.w = dw;
                sn.Obj.h = dh;
                sn.Obj.bg_pic = ("");
                sn.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                sn.Obj.correction = 0f;
                sn.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                sn.Obj.dispaly_fixed_text = 0;
                sn.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;
                sn.Obj.font = GobalData.languageTypeEnum != LanguageTypeEnum.SimplifiedChinese && GobalData.languageTypeEnum != LanguageTypeEnum.TraditionalChinese ? "Arial" : GobalData.sensorDefaultValueSettings.font_name;
                sn.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                sn.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                sn.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                sn.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                sn.Obj.matrix_path = ("");
                sn.Obj.name = tn_name;
                sn.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                sn.Obj.physicalType = 0x9;//atmosphere
                sn.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                sn.Obj.sensor_type = 0;
                // Address selection matches the wind speed and wind direction handlers and depends
                // on the screen's protocol version and device type.
                if (screenN.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (screenN.Obj.device_type == 8536 || screenN.Obj.device_type == 8280 || screenN.Obj.device_type == 9560 || screenN.Obj.device_type == 10072)//k32主卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                    else//从卡
                    {
                        sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else
                    sn.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                sn.Obj.showUnit = 1;
                // All three display settings here come from the shared defaults, so changing those
                // defaults affects new pressure sensors fully.
                sn.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                sn.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                sn.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                sn.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                sn.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                sn.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                sn.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                sn.Obj.unitCoefficient = GobalData.sensorDefaultValueSettings.unitCoefficient;
                sn.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                sn.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                sn.Obj.z_order = (maxz);
                sn.Parent = proN;

                BroderType bt = new BroderType();
                bt.association_panel = sn.Obj.unique_identifier;
                bt.name = "Broder";
                bt.unique_identifier = GlobalHelper.OnCreateGuid();
                bt.transparency = 100;
                // The border node links to the sensor through association_panel, and the sensor
                // links back through broder_key.
                BroderNode bn = new BroderNode(bt);//此处增加了一个边框节点
                sn.Obj.broder_key = bt.unique_identifier;
                // The sensor is appended and the border placed at index 0, mirrored in Obj.Items
                // so both lists keep the same order.
                proN.Children.Add(sn);//向节目的子节点集合中添加此传感器节点对象
                proN.Obj.Items.Add(sn.Obj);
                proN.Children.Insert(0, bn);//向节目的子节点中添加此边框节点对象
                proN.Obj.Items.Insert(0, bn.Obj);

                snode.Text = sn.Obj.name;
                // Icon index 33 marks atmospheric pressure nodes in the tree.
                snode.ImageIndex = 33;
                snode.SelectedImageIndex = 33;
                snode.Tag = sn;
                ptn.Nodes.Add(snode);
                //在树中加入传感器后，需要在显示屏中加入对应的传感器结构。                                           
                LedAreaInfo.SensorAreaData sensorData = UtiltsHelper.OnCreateSensorStruct(sn, screenN.Obj.potocol_version);
                IntPtr sa = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(sensorData, sa, false);
                // The edges are x, y, x + w and y + h, and transparency arrives as a value between
                // 0 and 1.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, proN.Obj.unique_identifier, sn.Obj.unique_identifier,
                    sn.Obj.x, sn.Obj.y, sn.Obj.x + sn.Obj.w, sn.Obj.y + sn.Obj.h, (float)(sn.Obj.transparency / 100.0), sn.Obj.z_order, sa);
                Marshal.FreeHGlobal(sa);
                int w = sn.Obj.w;
                int h = sn.Obj.h;
                // GetAdjustSize must run after AddSensorObj because it looks the sensor up by the
                // guid just registered there.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, sn.Obj.unique_identifier, ref w, ref h);
                sn.Obj.w = (w);
                sn.Obj.h = (h);
                // Selection moves to the new sensor only after its size is final.
                LeftView.treePanelView.programTreeView.SelectedNode = snode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The log text names this handler, so a logged failure can be told apart from the
                // other three.
                logger.ErrorFormat("OnAddAtmosphericPressureSensorClick >> errorMeg>{0:s}", new object[]{
					ex.Message
				});
            }
        }
    }
}
