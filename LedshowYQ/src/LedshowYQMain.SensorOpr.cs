/*
 * Adds sensor display areas for rainfall, carbon dioxide, PM 2.5 and PM 10 to the program selected
 * in the left tree, using four nearly identical click handlers. Each handler finds the program
 * tree node, its ScreenNode and its ProgramInfoNode from the current selection, then asks
 * OnCheckAddPanel whether a panel may be added. It builds a SensorNode from
 * GobalData.sensorDefaultValueSettings with a per-kind physicalType and a paired border item. The
 * model is then registered in three places: the program's item lists, the tree view, and the
 * native LedScreen layer through a marshalled SensorAreaData block. Afterwards the size reported
 * by LedScreen.GetAdjustSize replaces the requested size, the new node is selected, programSaved
 * is cleared, and any exception is logged and swallowed.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.DBUtils;
using Ledshow.Controller;

namespace LedshowYQ 
{
    public partial class LedshowYQMain : Form
    {
        #region Rainfall sensor
        /// <summary>
        /// Click handler that adds a rainfall sensor. The new SensorNode gets physicalType 15, tree
        /// image 46, the "On board" address type and one significant digit; every other setting is
        /// copied from the sensor defaults.
        /// </summary>
        public void OnAddRainfalllSensorClick(object sender, EventArgs e)
        {
            // Any failure from here on lands in the catch below, which only logs the message. This
            // includes a wrong Tag cast or an error from a native call. The user sees no dialog
            // and the handler returns normally.
            try
            {
                TreeNode tSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // Tree entry for the new sensor. It is filled and attached to the program node
                // only after the model has been built and added to the program's lists.
                TreeNode tCurrentNode = new TreeNode();
                TreeNode tProgramNode = null;
                ScreenNode tScreenNode = null;
                ProgramInfoNode tProgramInfoNode = null;

                // With nothing selected there is no program to add to, so the else branch shows
                // the prompt and returns before anything is created.
                if (tSelectNode != null)
                {
                    // Level 2 is treated as the program itself and level 3 as an item inside a
                    // program. The screen node is always one level above the program node. Any
                    // other level, such as a screen or the root, is rejected with the same prompt.
                    if (tSelectNode.Level == 2)
                    {
                        tProgramNode = tSelectNode;
                        // These hard casts assume the screen node's Tag holds a ScreenNode and the
                        // program node's Tag holds a ProgramInfoNode. A Tag of any other type
                        // throws InvalidCastException, which the catch block logs.
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Tag;
                    }
                    else if (tSelectNode.Level == 3)
                    {
                        // When an item is selected, the program is its parent and the screen is
                        // its grandparent. For example, selecting an existing sensor under program
                        // P on screen S gives tProgramNode = P and tScreenNode = S's Tag.
                        tProgramNode = tSelectNode.Parent;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Parent.Tag;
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

                // OnCheckAddPanel decides from the program model and the screen's device_type
                // whether the add may proceed. When it returns false nothing has been changed yet,
                // so stopping here leaves no partial state.
                if (!OnCheckAddPanel(tProgramInfoNode, tScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int count;
                // OnGetTreeNodeName returns the z order for the new panel and, through count, the
                // number used in its display name. With count = 2 the name becomes the translated
                // "Rainfall" followed by "-2".
                int zOrder = OnGetTreeNodeName(tProgramNode, 3, "Rainfall", out count);

                string tName = GobalData.allcatalog.GetString("Rainfall") + "-" + count;

                // Starts from the default rectangle in the sensor settings. OnGetPanelInitXYWH can
                // rewrite any of the four values through its ref parameters, so the model must be
                // filled from tX, tY, tW and tH after that call, not from the defaults.
                int tX = GobalData.sensorDefaultValueSettings.x;
                int tY = GobalData.sensorDefaultValueSettings.y;
                int tW = GobalData.sensorDefaultValueSettings.w;
                int tH = GobalData.sensorDefaultValueSettings.h;

                OnGetPanelInitXYWH(tProgramNode, ref tX, ref tY, ref tW, ref tH);

                // The native structure is built from this node only after all fields below are
                // set. A field assigned after OnCreateSensorStruct would not reach LedScreen in
                // this handler.
                SensorNode tPanelNode = new SensorNode();
                tPanelNode.Obj.w = tW;
                tPanelNode.Obj.h = tH;
                tPanelNode.Obj.bg_pic = "";
                tPanelNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                tPanelNode.Obj.correction = 0F;
                tPanelNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                tPanelNode.Obj.dispaly_fixed_text = 0;
                tPanelNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;

                // Only the Simplified Chinese UI language uses the configured font name; every
                // other language gets Arial.
                tPanelNode.Obj.font = GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese
                    ? GobalData.sensorDefaultValueSettings.font_name
                    : "Arial";
        
                // Convert.ToInt32 turns the bold, italic and underline settings into the integer
                // flags the model stores. For a boolean setting, true becomes 1 and false becomes
                // 0.
                tPanelNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                tPanelNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                tPanelNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                tPanelNode.Obj.font_underline =
                    Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                tPanelNode.Obj.matrix_path = "";
                tPanelNode.Obj.name = tName;
                // OnConvertColorToString formats the configured normal colour as a string, with a
                // literal fallback passed as its second argument. The threshold colour below is
                // converted the same way with its own fallback.
                tPanelNode.Obj.normal_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor,
                        "#FF00FF00");
                // physicalType is the value that separates the sensor kinds in this file: 15 here,
                // 17 for carbon dioxide, 10 for PM 2.5 and 11 for PM 10.
                tPanelNode.Obj.physicalType = 15;
                tPanelNode.Obj.x = tX;
                tPanelNode.Obj.y = tY;
                tPanelNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                tPanelNode.Obj.sensor_type = 0;
                // The rainfall and carbon dioxide handlers store the translated "On board" text as
                // the address type. The PM handlers choose it from the screen's protocol and
                // device type instead.
                tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");
                tPanelNode.Obj.showUnit = 1;
                // One significant digit is set as a literal here, not taken from the defaults as
                // the PM handlers do.
                tPanelNode.Obj.significantDigits = 1;
                tPanelNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                tPanelNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                tPanelNode.Obj.threshold_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor,
                        "#FFFF0000");
                tPanelNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                // The sensor's identifier is the key passed to LedScreen.AddSensorObj and
                // GetAdjustSize below, and the value the border stores in association_panel.
                tPanelNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                tPanelNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                // The explicit cast drops any fractional part if unitCoefficient is a floating
                // setting. For example, 2.7 is stored as 2.
                tPanelNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                tPanelNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                tPanelNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                tPanelNode.Obj.z_order = zOrder;
                tPanelNode.Parent = tProgramInfoNode;
                // Each sensor gets a companion border item, and the two are cross-linked. The
                // border's association_panel holds the sensor's identifier and the sensor's
                // broder_key holds the border's identifier, so either can be found from the other.
                // The border starts at transparency 100.
                BroderType tBroderType = new BroderType();
                tBroderType.association_panel = tPanelNode.Obj.unique_identifier;
                tBroderType.name = "Broder";
                tBroderType.unique_identifier = GlobalHelper.OnCreateGuid();
                tBroderType.transparency = 100;
                BroderNode tBroderNode = new BroderNode(tBroderType);
                tPanelNode.Obj.broder_key = tBroderType.unique_identifier;
                // The sensor is appended to the end of both Children and Obj.Items, while its
                // border is inserted at index 0 of each. Both lists get the same operations in the
                // same order, so if their positions matched before, they still match after.
                // Existing entries shift up by one.
                ProgramInfoNode.Children.Add(tPanelNode);
                ProgramInfoNode.Obj.Items.Add(tPanelNode.Obj);
                ProgramInfoNode.Children.Insert(0, tBroderNode);
                ProgramInfoNode.Obj.Items.Insert(0, tBroderNode.Obj);
                // The tree node shows the model name and keeps the SensorNode in Tag, so code
                // reading the tree can reach the model. Image 46 is used for both the normal and
                // the selected state.
                tCurrentNode.Text = tPanelNode.Obj.name;
                tCurrentNode.ImageIndex = 46;
                tCurrentNode.SelectedImageIndex = 46;
                tCurrentNode.Tag = tPanelNode;
                tProgramNode.Nodes.Add(tCurrentNode);
                // Builds the native description of the sensor from the finished model and the
                // screen's protocol version. It is copied into unmanaged memory next.
                Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData temp = UtiltsHelper.OnCreateSensorStruct(tPanelNode, tScreenNode.Obj.potocol_version);

                // AddSensorObj takes a pointer, so the structure is copied into an unmanaged block
                // sized by Marshal.SizeOf. fDeleteOld is false because the block was just
                // allocated and holds no earlier structure to release.
                IntPtr Str = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(temp, Str, false);
                // The area is passed as left, top, right, bottom. With x = 10, y = 0, w = 64, h =
                // 32 the corners are (10, 0) and (74, 32). Transparency is a percentage divided by
                // 100d, so 100 becomes 1.0 and 40 becomes 0.4.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, tProgramInfoNode.Obj.unique_identifier, tPanelNode.Obj.unique_identifier,
                    tPanelNode.Obj.x, tPanelNode.Obj.y, tPanelNode.Obj.x + tPanelNode.Obj.w,
                    tPanelNode.Obj.y + tPanelNode.Obj.h, (float) (tPanelNode.Obj.transparency / 100d),
                    tPanelNode.Obj.z_order, Str);
                // Once freed, the pointer no longer refers to valid memory and must not be passed
                // anywhere again in this handler.
                Marshal.FreeHGlobal(Str);


                // GetAdjustSize reports, through ref parameters, the size LedScreen settled on for
                // this area. These locals carry the values in and out, and are then copied into
                // the model so the stored width and height match the native layer rather than the
                // requested size.
                int tempW = tPanelNode.Obj.w, tempH = tPanelNode.Obj.h;

                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, tPanelNode.Obj.unique_identifier, ref tempW, ref tempH);
                tPanelNode.Obj.w = tempW;
                tPanelNode.Obj.h = tempH;
                // Moves the tree selection to the sensor just added.
                LeftView.treePanelView.programTreeView.SelectedNode = tCurrentNode;

                // Marks the program as changed so it counts as unsaved.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the message text is logged. Anything already added to the lists, the tree
                // or LedScreen before the failure stays as it is.
                logger.ErrorFormat("OnAddRainfalllSensorClick >> errorMeg>{0:s}", ex.Message);
            }
        }
        #endregion

        #region CO2 sensor

        /// <summary>
        /// Click handler that adds a carbon dioxide sensor, following the same flow as the rainfall
        /// handler. It uses physicalType 17, tree image 48, the "On board" address type, zero
        /// significant digits and a fixed threshold of 1000.
        /// </summary>
        public void OnAddCarbonDioxideSensorClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode tSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode tCurrentNode = new TreeNode();
                TreeNode tProgramNode = null;
                ScreenNode tScreenNode = null;
                ProgramInfoNode tProgramInfoNode = null;

                if (tSelectNode != null)
                {
                    // Same rule as above: level 2 is the program, level 3 is an item inside it,
                    // and anything else is rejected with the prompt.
                    if (tSelectNode.Level == 2)
                    {
                        tProgramNode = tSelectNode;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Tag;
                    }
                    else if (tSelectNode.Level == 3)
                    {
                        tProgramNode = tSelectNode.Parent;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Parent.Tag;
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

                // Nothing has been modified yet, so a false result from OnCheckAddPanel ends the
                // handler cleanly.
                if (!OnCheckAddPanel(tProgramInfoNode, tScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int count;
                // The z order and the count for the name come from OnGetTreeNodeName with the
                // "Carbon dioxide" key. With count = 1 the name is the translated label followed
                // by "-1".
                int zOrder = OnGetTreeNodeName(tProgramNode, 3, "Carbon dioxide", out count);

                string tName = GobalData.allcatalog.GetString("Carbon dioxide") + "-" + count;

                int tX = GobalData.sensorDefaultValueSettings.x;
                int tY = GobalData.sensorDefaultValueSettings.y;
                int tW = GobalData.sensorDefaultValueSettings.w;
                int tH = GobalData.sensorDefaultValueSettings.h;

                // Default rectangle adjusted per program through the ref parameters; the model
                // takes the adjusted values.
                OnGetPanelInitXYWH(tProgramNode, ref tX, ref tY, ref tW, ref tH);

                SensorNode tPanelNode = new SensorNode();
                tPanelNode.Obj.w = tW;
                tPanelNode.Obj.h = tH;
                tPanelNode.Obj.bg_pic = "";
                tPanelNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                tPanelNode.Obj.correction = 0F;
                tPanelNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                tPanelNode.Obj.dispaly_fixed_text = 0;
                tPanelNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;

                tPanelNode.Obj.font = GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese
                    ? GobalData.sensorDefaultValueSettings.font_name
                    : "Arial";
        
                tPanelNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                tPanelNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                tPanelNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                tPanelNode.Obj.font_underline =
                    Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                tPanelNode.Obj.matrix_path = "";
                tPanelNode.Obj.name = tName;
                tPanelNode.Obj.normal_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor,
                        "#FF00FF00");
                // physicalType 17 marks this area as the carbon dioxide kind.
                tPanelNode.Obj.physicalType = 17;
                tPanelNode.Obj.x = tX;
                tPanelNode.Obj.y = tY;
                tPanelNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                tPanelNode.Obj.sensor_type = 0;
                tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");
                tPanelNode.Obj.showUnit = 1;
                // Zero significant digits and a literal threshold of 1000 replace the defaults
                // that the other handlers use for these two fields. thresh_mode and the threshold
                // colour still come from the settings.
                tPanelNode.Obj.significantDigits = 0;
                tPanelNode.Obj.thresh = 1000;
                tPanelNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                tPanelNode.Obj.threshold_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor,
                        "#FFFF0000");
                tPanelNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                tPanelNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                tPanelNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                tPanelNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                tPanelNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                tPanelNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                tPanelNode.Obj.z_order = zOrder;
                tPanelNode.Parent = tProgramInfoNode;
                // Same cross-link as in the rainfall handler: the border points at the sensor
                // through association_panel, and the sensor points at the border through
                // broder_key.
                BroderType tBroderType = new BroderType();
                tBroderType.association_panel = tPanelNode.Obj.unique_identifier;
                tBroderType.name = "Broder";
                tBroderType.unique_identifier = GlobalHelper.OnCreateGuid();
                tBroderType.transparency = 100;
                BroderNode tBroderNode = new BroderNode(tBroderType);
                tPanelNode.Obj.broder_key = tBroderType.unique_identifier;
                // Sensor appended to both lists, border inserted at index 0 of both, in matching
                // order.
                ProgramInfoNode.Children.Add(tPanelNode);
                ProgramInfoNode.Obj.Items.Add(tPanelNode.Obj);
                ProgramInfoNode.Children.Insert(0, tBroderNode);
                ProgramInfoNode.Obj.Items.Insert(0, tBroderNode.Obj);
                tCurrentNode.Text = tPanelNode.Obj.name;
                // Image 48 is used for both states of the carbon dioxide tree node.
                tCurrentNode.ImageIndex = 48;
                tCurrentNode.SelectedImageIndex = 48;
                tCurrentNode.Tag = tPanelNode;
                tProgramNode.Nodes.Add(tCurrentNode);
                Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData temp = UtiltsHelper.OnCreateSensorStruct(tPanelNode, tScreenNode.Obj.potocol_version);

                // Unmanaged copy of the structure for AddSensorObj, freed right after the call
                // returns.
                IntPtr Str = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(temp, Str, false);
                // Same left, top, right, bottom rectangle and percentage-to-fraction transparency
                // as the rainfall handler.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, tProgramInfoNode.Obj.unique_identifier, tPanelNode.Obj.unique_identifier,
                    tPanelNode.Obj.x, tPanelNode.Obj.y, tPanelNode.Obj.x + tPanelNode.Obj.w,
                    tPanelNode.Obj.y + tPanelNode.Obj.h, (float) (tPanelNode.Obj.transparency / 100d),
                    tPanelNode.Obj.z_order, Str);
                Marshal.FreeHGlobal(Str);


                int tempW = tPanelNode.Obj.w, tempH = tPanelNode.Obj.h;

                // The model takes the size LedScreen reports back, not the requested one.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, tPanelNode.Obj.unique_identifier, ref tempW, ref tempH);
                tPanelNode.Obj.w = tempW;
                tPanelNode.Obj.h = tempH;
                LeftView.treePanelView.programTreeView.SelectedNode = tCurrentNode;

                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // Logs the message only; partial changes made before the failure remain.
                logger.ErrorFormat("OnAddCarbonDioxideSensorClick >> errorMeg>{0:s}", ex.Message);
            }
        }
        #endregion

        #region PM2.5 sensor

        /// <summary>
        /// Click handler that adds a PM 2.5 sensor. It uses physicalType 10 and tree image 29,
        /// takes significant digits from the defaults, and chooses the address type from the
        /// screen's protocol and device type instead of fixing it.
        /// </summary>
        public void OnAddPM25SensorClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode tSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode tCurrentNode = new TreeNode();
                TreeNode tProgramNode = null;
                ScreenNode tScreenNode = null;
                ProgramInfoNode tProgramInfoNode = null;

                if (tSelectNode != null)
                {
                    // Level 2 is the program itself; level 3 is an item whose parent is the
                    // program.
                    if (tSelectNode.Level == 2)
                    {
                        tProgramNode = tSelectNode;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Tag;
                    }
                    else if (tSelectNode.Level == 3)
                    {
                        tProgramNode = tSelectNode.Parent;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Parent.Tag;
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

                // A false result stops the handler before any model, tree or native change.
                if (!OnCheckAddPanel(tProgramInfoNode, tScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int count;
                // OnGetTreeNodeName with the "PM 2.5" key gives the z order and the count. With
                // count = 3 the name is the translated "PM 2.5" followed by "-3".
                int zOrder = OnGetTreeNodeName(tProgramNode, 3, "PM 2.5", out count);

                string tName = GobalData.allcatalog.GetString("PM 2.5") + "-" + count;

                int tX = GobalData.sensorDefaultValueSettings.x;
                int tY = GobalData.sensorDefaultValueSettings.y;
                int tW = GobalData.sensorDefaultValueSettings.w;
                int tH = GobalData.sensorDefaultValueSettings.h;

                OnGetPanelInitXYWH(tProgramNode, ref tX, ref tY, ref tW, ref tH);

                SensorNode tPanelNode = new SensorNode();
                tPanelNode.Obj.w = tW;
                tPanelNode.Obj.h = tH;
                tPanelNode.Obj.bg_pic = "";
                tPanelNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                tPanelNode.Obj.correction = 0F;
                tPanelNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                tPanelNode.Obj.dispaly_fixed_text = 0;
                tPanelNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;

                tPanelNode.Obj.font = GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese
                    ? GobalData.sensorDefaultValueSettings.font_name
                    : "Arial";

                tPanelNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                tPanelNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                tPanelNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                tPanelNode.Obj.font_underline =
                    Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                tPanelNode.Obj.matrix_path = "";
                tPanelNode.Obj.name = tName;
                tPanelNode.Obj.normal_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor,
                        "#FF00FF00");
                // physicalType 10 marks this area as the PM 2.5 kind.
                tPanelNode.Obj.physicalType = 10;
                tPanelNode.Obj.x = tX;
                tPanelNode.Obj.y = tY;
                tPanelNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                tPanelNode.Obj.sensor_type = 0;

                // Under Protocol_Second, the four listed device_type values get "RS485" and every
                // other device gets "USB-RS485(Down/1)". Any other protocol version gets the
                // translated "Port" text followed by " 1". For example, a Protocol_Second screen
                // with device_type 8280 is set to "RS485".
                if (tScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (tScreenNode.Obj.device_type == 8536 || tScreenNode.Obj.device_type == 8280 ||
                        tScreenNode.Obj.device_type == 9560 || tScreenNode.Obj.device_type == 10072)
                    {
                        tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                    else
                    {
                        tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else
                {
                    tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                }

                tPanelNode.Obj.showUnit = 1;
                // Unlike the rainfall and carbon dioxide handlers, the digit count here comes from
                // the defaults.
                tPanelNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                tPanelNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                tPanelNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                tPanelNode.Obj.threshold_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor,
                        "#FFFF0000");
                tPanelNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                tPanelNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                tPanelNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                tPanelNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                tPanelNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                tPanelNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                tPanelNode.Obj.z_order = zOrder;
                tPanelNode.Parent = tProgramInfoNode;
                // The border is cross-linked with the sensor through association_panel and
                // broder_key, exactly as in the other handlers.
                BroderType tBroderType = new BroderType();
                tBroderType.association_panel = tPanelNode.Obj.unique_identifier;
                tBroderType.name = "Broder";
                tBroderType.unique_identifier = GlobalHelper.OnCreateGuid();
                tBroderType.transparency = 100;
                BroderNode tBroderNode = new BroderNode(tBroderType);
                tPanelNode.Obj.broder_key = tBroderType.unique_identifier;
                // Sensor appended to both lists and border put at index 0 of both, so the two
                // lists change in step.
                ProgramInfoNode.Children.Add(tPanelNode);
                ProgramInfoNode.Obj.Items.Add(tPanelNode.Obj);
                ProgramInfoNode.Children.Insert(0, tBroderNode);
                ProgramInfoNode.Obj.Items.Insert(0, tBroderNode.Obj);
                tCurrentNode.Text = tPanelNode.Obj.name;
                // Image 29 is used for both states of the PM 2.5 tree node.
                tCurrentNode.ImageIndex = 29;
                tCurrentNode.SelectedImageIndex = 29;
                tCurrentNode.Tag = tPanelNode;
                tProgramNode.Nodes.Add(tCurrentNode);
                Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData temp = UtiltsHelper.OnCreateSensorStruct(tPanelNode, tScreenNode.Obj.potocol_version);

                // The structure is copied into freshly allocated unmanaged memory; the block is
                // released right after AddSensorObj returns.
                IntPtr Str = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(temp, Str, false);
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, tProgramInfoNode.Obj.unique_identifier, tPanelNode.Obj.unique_identifier,
                    tPanelNode.Obj.x, tPanelNode.Obj.y, tPanelNode.Obj.x + tPanelNode.Obj.w,
                    tPanelNode.Obj.y + tPanelNode.Obj.h, (float) (tPanelNode.Obj.transparency / 100d),
                    tPanelNode.Obj.z_order, Str);
                Marshal.FreeHGlobal(Str);


                int tempW = tPanelNode.Obj.w, tempH = tPanelNode.Obj.h;

                // The reported size overwrites the model's width and height.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, tPanelNode.Obj.unique_identifier, ref tempW, ref tempH);
                tPanelNode.Obj.w = tempW;
                tPanelNode.Obj.h = tempH;
                LeftView.treePanelView.programTreeView.SelectedNode = tCurrentNode;

                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // Logs only the message text; no state is rolled back.
                logger.ErrorFormat("OnAddPM25SensorClick >> errorMeg>{0:s}", ex.Message);
            }
        }
        #endregion

        #region PM10 sensor

        /// <summary>
        /// Click handler that adds a PM 10 sensor. It matches the PM 2.5 handler except for
        /// physicalType 11, tree image 30 and the "PM 10" name key.
        /// </summary>
        public void OnAddPM10SensorClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode tSelectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode tCurrentNode = new TreeNode();
                TreeNode tProgramNode = null;
                ScreenNode tScreenNode = null;
                ProgramInfoNode tProgramInfoNode = null;

                if (tSelectNode != null)
                {
                    // A level 2 selection is the program; a level 3 selection is an item whose
                    // parent is the program.
                    if (tSelectNode.Level == 2)
                    {
                        tProgramNode = tSelectNode;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Tag;
                    }
                    else if (tSelectNode.Level == 3)
                    {
                        tProgramNode = tSelectNode.Parent;
                        tScreenNode = (ScreenNode)tSelectNode.Parent.Parent.Tag;
                        tProgramInfoNode = (ProgramInfoNode)tSelectNode.Parent.Tag;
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

                // Stops before any change when OnCheckAddPanel returns false.
                if (!OnCheckAddPanel(tProgramInfoNode, tScreenNode.Obj.device_type, false))
                {
                    return;
                }

                int count;
                // The z order and the name count come from OnGetTreeNodeName with the "PM 10" key.
                // With count = 2 the name is the translated "PM 10" followed by "-2".
                int zOrder = OnGetTreeNodeName(tProgramNode, 3, "PM 10", out count);

                string tName = GobalData.allcatalog.GetString("PM 10") + "-" + count;

                int tX = GobalData.sensorDefaultValueSettings.x;
                int tY = GobalData.sensorDefaultValueSettings.y;
                int tW = GobalData.sensorDefaultValueSettings.w;
                int tH = GobalData.sensorDefaultValueSettings.h;

                OnGetPanelInitXYWH(tProgramNode, ref tX, ref tY, ref tW, ref tH);

                SensorNode tPanelNode = new SensorNode();
                tPanelNode.Obj.w = tW;
                tPanelNode.Obj.h = tH;
                tPanelNode.Obj.bg_pic = "";
                tPanelNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                tPanelNode.Obj.correction = 0F;
                tPanelNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                tPanelNode.Obj.dispaly_fixed_text = 0;
                tPanelNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;

                tPanelNode.Obj.font = GobalData.languageTypeEnum == Language.LanguageTypeEnum.SimplifiedChinese
                    ? GobalData.sensorDefaultValueSettings.font_name
                    : "Arial";

                tPanelNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                tPanelNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                tPanelNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                tPanelNode.Obj.font_underline =
                    Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                tPanelNode.Obj.matrix_path = "";
                tPanelNode.Obj.name = tName;
                tPanelNode.Obj.normal_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor,
                        "#FF00FF00");
                // physicalType 11 marks this area as the PM 10 kind.
                tPanelNode.Obj.physicalType = 11;
                tPanelNode.Obj.x = tX;
                tPanelNode.Obj.y = tY;
                tPanelNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                tPanelNode.Obj.sensor_type = 0;

                // Same address rule as PM 2.5. The four listed device types under Protocol_Second
                // get "RS485", other Protocol_Second devices get "USB-RS485(Down/1)", and other
                // protocols get "Port 1" in translated form.
                if (tScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (tScreenNode.Obj.device_type == 8536 || tScreenNode.Obj.device_type == 8280 ||
                        tScreenNode.Obj.device_type == 9560 || tScreenNode.Obj.device_type == 10072)
                    {
                        tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("RS485");
                    }
                    else
                    {
                        tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                }
                else
                {
                    tPanelNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Port") + " 1";
                }

                tPanelNode.Obj.showUnit = 1;
                // Digit count and threshold both come from the defaults here.
                tPanelNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                tPanelNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                tPanelNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                tPanelNode.Obj.threshold_color =
                    GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor,
                        "#FFFF0000");
                tPanelNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                tPanelNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                tPanelNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;
                tPanelNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                tPanelNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                tPanelNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                tPanelNode.Obj.z_order = zOrder;
                tPanelNode.Parent = tProgramInfoNode;
                // Border paired with the sensor through the two identifiers, as in the other
                // handlers.
                BroderType tBroderType = new BroderType();
                tBroderType.association_panel = tPanelNode.Obj.unique_identifier;
                tBroderType.name = "Broder";
                tBroderType.unique_identifier = GlobalHelper.OnCreateGuid();
                tBroderType.transparency = 100;
                BroderNode tBroderNode = new BroderNode(tBroderType);
                tPanelNode.Obj.broder_key = tBroderType.unique_identifier;
                // The sensor goes to the end of both lists and the border to the front of both.
                ProgramInfoNode.Children.Add(tPanelNode);
                ProgramInfoNode.Obj.Items.Add(tPanelNode.Obj);
                ProgramInfoNode.Children.Insert(0, tBroderNode);
                ProgramInfoNode.Obj.Items.Insert(0, tBroderNode.Obj);
                tCurrentNode.Text = tPanelNode.Obj.name;
                // Image 30 is used for both states of the PM 10 tree node.
                tCurrentNode.ImageIndex = 30;
                tCurrentNode.SelectedImageIndex = 30;
                tCurrentNode.Tag = tPanelNode;
                tProgramNode.Nodes.Add(tCurrentNode);
                Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData temp = UtiltsHelper.OnCreateSensorStruct(tPanelNode, tScreenNode.Obj.potocol_version);

                // Unmanaged copy sized for SensorAreaData and passed to AddSensorObj, then freed.
                IntPtr Str = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(temp, Str, false);
                // Right and bottom are x + w and y + h, and transparency is the percentage divided
                // by 100.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey, tProgramInfoNode.Obj.unique_identifier, tPanelNode.Obj.unique_identifier,
                    tPanelNode.Obj.x, tPanelNode.Obj.y, tPanelNode.Obj.x + tPanelNode.Obj.w,
                    tPanelNode.Obj.y + tPanelNode.Obj.h, (float) (tPanelNode.Obj.transparency / 100d),
                    tPanelNode.Obj.z_order, Str);
                Marshal.FreeHGlobal(Str);


                int tempW = tPanelNode.Obj.w, tempH = tPanelNode.Obj.h;

                // The width and height that LedScreen reports replace the requested ones in the
                // model.
                LedScreen.GetAdjustSize(ScreenNode.DisplayKey, tPanelNode.Obj.unique_identifier, ref tempW, ref tempH);
                tPanelNode.Obj.w = tempW;
                tPanelNode.Obj.h = tempH;
                LeftView.treePanelView.programTreeView.SelectedNode = tCurrentNode;

                // Leaves the program flagged as unsaved.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the message is logged, and anything added before the failure stays in
                // place.
                logger.ErrorFormat("OnAddPM10SensorClick >> errorMeg>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
