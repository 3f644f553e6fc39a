/*
 * Copies and pastes program areas in the program tree. Database, animation and colorful-subtitle
 * areas are copied by binary-serializing the selected tree node's Tag onto the clipboard. Sensor,
 * database and animation areas are pasted by rebuilding a node as a child of the chosen program.
 * The copy methods store the serialized bytes in copiedClipboardBytes and put the same stream in
 * the clipboard's audio slot; the Get...FromClipboard methods deserialize only when that slot
 * still matches those bytes. The sensor, database and animation pastes each give the area a new
 * GUID, a localized name with an index and a z-order, attach it to the program's model and tree,
 * and then register it with LedScreen under ScreenNode.DisplayKey. Sensor and animation pastes
 * also clone the border that was tied to the area's old identifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Alrerel.DBUtils;

using Alrerel.Utils.Helper;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// 粘贴传感器区域
        /// </summary>
        /// <param name="selectTN"></param>
        /// <param name="panelSensor"></param>
        private  void OnPasteSensorArea(TreeNode selectTN, Model.SensorNode panelSensor)
        {
            // Any exception below, including a failed cast of a Tag, is caught and logged by
            // message only, and steps already done before it are not undone.
            try
            {

                Model.ProgramInfoNode programInfo = null;
                string panelName = "";
                int controlorder = 0;
                // The pasted node still carries the identifier of the area it was copied from; it
                // is kept so the source area's border can be found by association_panel further
                // down, after a fresh GUID has replaced the node's own identifier.
                string associatio_panel = panelSensor.Obj.unique_identifier;
                panelSensor.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int idex;

                // Level 2 is a program node and level 3 an area under a program, so both cases
                // resolve to the same target program; at any other level programInfo stays null.
                if (selectTN.Level == 2)
                {
                    programInfo = (Model.ProgramInfoNode)selectTN.Tag;
                    // physicalType selects the label key; a value not listed here, such as 3 or 4,
                    // matches no branch, so panelName stays empty and controlorder stays 0.
                    if (panelSensor.Obj.physicalType == 0)
                    {
                        // OnGetTreeNodeName is given the program node, 3 and the label key; it
                        // returns the z-order, and through idex the number appended to the name,
                        // so an idex of 2 gives GetString("Temperature") followed by "-2".
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Temperature", out idex);
                        panelName = GobalData.allcatalog.GetString("Temperature") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 1)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Humidity", out idex);
                        panelName = GobalData.allcatalog.GetString("Humidity") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 2)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Noise", out idex);
                        panelName = GobalData.allcatalog.GetString("Noise") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 5)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Water", out idex);
                        panelName = GobalData.allcatalog.GetString("Water") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 6)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Liquid", out idex);
                        panelName = GobalData.allcatalog.GetString("Liquid") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 7)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Wind speed", out idex);
                        panelName = GobalData.allcatalog.GetString("Wind speed") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 8)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Wind direction", out idex);
                        panelName = GobalData.allcatalog.GetString("Wind direction") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 9)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Atmospheric pressure", out idex);
                        panelName = GobalData.allcatalog.GetString("Atmospheric pressure") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 10)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "PM 2.5", out idex);
                        panelName = GobalData.allcatalog.GetString("PM 2.5") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 11)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "PM 10", out idex);
                        panelName = GobalData.allcatalog.GetString("PM 10") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 12)
                    {
                        controlorder = OnGetTreeNodeName(selectTN, 3, "Illumination", out idex);
                        panelName = GobalData.allcatalog.GetString("Illumination") + "-" + idex.ToString();
                    }
                }
                else if (selectTN.Level == 3)
                {
                    // From an area node the program is its parent, so the naming lookup also runs
                    // on the parent rather than on the selected area.
                    programInfo = (Model.ProgramInfoNode)selectTN.Parent.Tag;
                    if (panelSensor.Obj.physicalType == 0)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Temperature", out idex);
                        panelName = GobalData.allcatalog.GetString("Temperature") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 1)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Humidity", out idex);
                        panelName = GobalData.allcatalog.GetString("Humidity") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 2)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Noise", out idex);
                        panelName = GobalData.allcatalog.GetString("Noise") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 5)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Water", out idex);
                        panelName = GobalData.allcatalog.GetString("Water") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 6)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Liquid", out idex);
                        panelName = GobalData.allcatalog.GetString("Liquid") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 7)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Wind speed", out idex);
                        panelName = GobalData.allcatalog.GetString("Wind speed") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 8)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Wind direction", out idex);
                        panelName = GobalData.allcatalog.GetString("Wind direction") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 9)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Atmospheric pressure", out idex);
                        panelName = GobalData.allcatalog.GetString("Atmospheric pressure") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 10)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "PM 2.5", out idex);
                        panelName = GobalData.allcatalog.GetString("PM 2.5") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 11)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "PM 10", out idex);
                        panelName = GobalData.allcatalog.GetString("PM 10") + "-" + idex.ToString();
                    }
                    else if (panelSensor.Obj.physicalType == 12)
                    {
                        controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Illumination", out idex);
                        panelName = GobalData.allcatalog.GetString("Illumination") + "-" + idex.ToString();
                    }
                }


                // OnCheckAddPanel decides for this program and the screen's device type whether
                // another area may be added; on false the paste stops before anything is attached,
                // although the node already has its new GUID.
                if (OnCheckAddPanel(programInfo,ScreenNode.Obj.device_type, false) == false)
                {
                    return;
                }

                // Name and z-order are written only after the check has passed.
                panelSensor.Obj.name = panelName;
                panelSensor.Obj.z_order = controlorder;

                #region 边框
                // The border is cloned rather than shared: the border and every unit get new
                // GUIDs, so the pasted area's border can be changed without touching the source.
                BroderType unitBroder = new BroderType();
                // This must run before panelSensor.Parent is reassigned below, because at this
                // point Parent is still the value the pasted node arrived with, whose Items are
                // searched for the source border.
                Model.ProgramInfoNode programTemp = (Model.ProgramInfoNode)panelSensor.Parent;
                List<object> itemList = programTemp.Obj.Items;
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] is BroderType)
                    {
                        BroderType itemBroder = (BroderType)itemList[i];
                        // Only the first border whose association_panel equals the old identifier
                        // is cloned, and the break ends the scan there; if none matches,
                        // unitBroder stays empty and broder_key keeps its copied value.
                        if (itemBroder.association_panel == associatio_panel)
                        {
                            unitBroder.association_panel = panelSensor.Obj.unique_identifier;
                            unitBroder.name = "Broder";
                            unitBroder.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            unitBroder.transparency = 100;
                            for (int j = 0; j < itemBroder.broder_unit.Count; j++)
                            {
                                BroderUnitType sourceBroder = itemBroder.broder_unit[j];
                                BroderUnitType targetBroder = new BroderUnitType();
                                targetBroder.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                targetBroder.texture_w = sourceBroder.texture_w;
                                // Orders are renumbered by position, so source units at positions
                                // 0 and 1 get orders 0 and 1 whatever their old order values were.
                                targetBroder.order = j;
                                targetBroder.flickerfile_path = sourceBroder.flickerfile_path;
                                targetBroder.flicker_grade = sourceBroder.flicker_grade;
                                targetBroder.flicker_file = sourceBroder.flicker_file;
                                targetBroder.file_path = sourceBroder.file_path;
                                targetBroder.file = sourceBroder.file;
                                targetBroder.duration = sourceBroder.duration;
                                targetBroder.display_speed = sourceBroder.display_speed;
                                targetBroder.display_effects = sourceBroder.display_effects;
                                targetBroder.border_w = sourceBroder.border_w;
                                unitBroder.broder_unit.Add(targetBroder);
                            }
                            // broder_key links the sensor to its new border through the border's
                            // fresh identifier.
                            panelSensor.Obj.broder_key = unitBroder.unique_identifier;
                            break;
                        }
                    }
                }
                // The border node is built even when nothing matched; only a border with units
                // gets a child node, and that child holds the first unit alone.
                Model.BroderNode broderNode = new Model.BroderNode(unitBroder);
                if (unitBroder.broder_unit != null && unitBroder.broder_unit.Count > 0)
                {
                    Model.BroderUnitNode broderUnitNode = new Model.BroderUnitNode(unitBroder.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);
                }
                broderNode.Parent = programInfo;
                #endregion

                // Both the node children and the model Items get the same two changes: the sensor
                // is appended at the end and the border goes to index 0 ahead of the areas.
                panelSensor.Parent = programInfo;
                programInfo.Children.Add(panelSensor);
                programInfo.Obj.Items.Add(panelSensor.Obj);
                programInfo.Children.Insert(0, broderNode);
                programInfo.Obj.Items.Insert(0, broderNode.Obj);

                // The tree node's Tag is the model node itself; the icon index depends on
                // physicalType, and a type not listed below keeps the TreeNode default.
                TreeNode tmpTV = new TreeNode();
                tmpTV.Text = panelSensor.Obj.name;
                if (panelSensor.Obj.physicalType == 0)
                {
                    tmpTV.ImageIndex = 13;
                    tmpTV.SelectedImageIndex = 13;
                }
                else if (panelSensor.Obj.physicalType == 1)
                {
                    tmpTV.ImageIndex = 14;
                    tmpTV.SelectedImageIndex = 14;
                }
                else if (panelSensor.Obj.physicalType == 2)
                {
                    tmpTV.ImageIndex = 15;
                    tmpTV.SelectedImageIndex = 15;
                }
                else if (panelSensor.Obj.physicalType == 5)
                {
                    tmpTV.ImageIndex = 16;
                    tmpTV.SelectedImageIndex = 16;
                }
                else if (panelSensor.Obj.physicalType == 6)
                {
                    tmpTV.ImageIndex = 17;
                    tmpTV.SelectedImageIndex = 17;
                }
                else if (panelSensor.Obj.physicalType == 7)
                {
                    tmpTV.ImageIndex = 31;
                    tmpTV.SelectedImageIndex = 31;
                }
                else if (panelSensor.Obj.physicalType == 8)
                {
                    tmpTV.ImageIndex = 32;
                    tmpTV.SelectedImageIndex = 32;
                }
                else if (panelSensor.Obj.physicalType == 9)
                {
                    tmpTV.ImageIndex = 33;
                    tmpTV.SelectedImageIndex = 33;
                }
                else if (panelSensor.Obj.physicalType == 10)
                {
                    tmpTV.ImageIndex = 29;
                    tmpTV.SelectedImageIndex = 29;
                }
                else if (panelSensor.Obj.physicalType == 11)
                {
                    tmpTV.ImageIndex = 30;
                    tmpTV.SelectedImageIndex = 30;
                }
                else if (panelSensor.Obj.physicalType == 12)
                {
                    tmpTV.ImageIndex = 35;
                    tmpTV.SelectedImageIndex = 35;
                }
                tmpTV.Tag = panelSensor;

                // The tree node goes under the program node, matching the program the model node
                // was attached to above.
                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(tmpTV);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(tmpTV);
                }




                // The sensor settings are packed into a SensorAreaData struct for the screen's
                // protocol version and copied into unmanaged memory of exactly that struct's size;
                // the buffer is freed right after AddSensorObj returns, so the pointer is valid
                // only during that call.
                LedAreaInfo.SensorAreaData sensor = LedshowYQ.Utils.UtiltsHelper.OnCreateSensorStruct(panelSensor, ScreenNode.Obj.potocol_version);
                IntPtr sensorIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.SensorAreaData)));
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(sensor, sensorIntPtr, false);
                // The area is passed as left, top, right, bottom: x=10, w=64, y=0, h=32 gives 10,
                // 0, 74, 32; transparency is stored as a percentage and sent as a 0 to 1 float, so
                // 80 becomes 0.8.
                LedScreen.AddSensorObj(ScreenNode.DisplayKey,
                    programInfo.Obj.unique_identifier,
                    panelSensor.Obj.unique_identifier,
                    panelSensor.Obj.x, panelSensor.Obj.y,
                    panelSensor.Obj.x + panelSensor.Obj.w, panelSensor.Obj.y + panelSensor.Obj.h, (float)(panelSensor.Obj.transparency / 100d),
                    panelSensor.Obj.z_order, sensorIntPtr);
                Marshal.FreeHGlobal(sensorIntPtr);

                // Only the first border unit is sent to the screen, matching the single
                // BroderUnitNode built above; its display_speed is sent with 8 added, and the
                // constant 4 is passed as given.
                if (unitBroder.broder_unit != null && unitBroder.broder_unit.Count > 0)
                {

                    LedScreen.AddBolderObj(ScreenNode.DisplayKey,
                    programInfo.Obj.unique_identifier,
                    panelSensor.Obj.unique_identifier,
                    unitBroder.broder_unit[0].file_path, "",
                    unitBroder.broder_unit[0].display_effects, unitBroder.broder_unit[0].display_speed + 8, 4, panelSensor.Obj.broder_enable);
                }

                // Selecting the new node leaves the pasted sensor as the current item in the
                // program tree.
                LeftView.treePanelView.programTreeView.SelectedNode = tmpTV;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPasteSensorArea >> ERROR>{0:s}", ex.Message);

            }

        }


        /// <summary>
        /// 复制数据库
        /// </summary> 
        public void OnCopyDatabaseClick(object sender, System.EventArgs e)
        {
            try
            {
                // The selected node's Tag must be a DatabaseNode; another Tag type or no selection
                // throws here and is only logged, leaving the clipboard unchanged.
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                Model.DatabaseNode dbArea = (Model.DatabaseNode)objNode.Tag;
                OnCopyDatabaseToClipboard(dbArea);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnCopyDatabaseClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 将实体剪切板拷贝到剪切板
        /// </summary>
        /// <param name="dbArea"></param>
        private void OnCopyDatabaseToClipboard(Model.DatabaseNode dbArea)
        {
            // The whole node is binary-serialized together with the objects its serializable
            // fields reference, so the copy carries its units and settings.
            MemoryStream objMs = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(objMs, dbArea);
            // The bytes are kept in copiedClipboardBytes; OnGetDatabaseFromClipboard later
            // compares the clipboard content against them and deserializes from this array.
            copiedClipboardBytes = objMs.ToArray();
            Clipboard.Clear();
            // The same stream goes onto the clipboard twice, under the Serializable format and as
            // audio; the paste side reads only the audio stream.
            Clipboard.SetData(DataFormats.Serializable, objMs);
            Clipboard.SetAudio(objMs);
            // CopyType is set to the copied node object itself.
            CopyType = dbArea;
        }
        /// <summary>
        /// 粘贴按钮
        /// </summary> 
        public void OnPasterDatabaseClick(object sender, System.EventArgs e)
        {
            try
            {


                // If the clipboard holds no matching database, dbArea is null and OnPasterDatabase
                // fails on it inside its own try, which only logs; programSaved is still cleared
                // because that exception never reaches this handler.
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                Model.DatabaseNode dbArea = OnGetDatabaseFromClipboard();
                OnPasterDatabase(objNode, dbArea);
                programSaved = false;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnPasterDatabaseClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Attaches a deserialized database area to the target program, then registers the area and
        /// each of its units with the screen; unlike the sensor and animation pastes, it clones no
        /// border.
        /// </summary>
        private void OnPasterDatabase(TreeNode selectTN, Model.DatabaseNode panelDatabase)
        {
            try
            {
                Model.ProgramInfoNode programInfo = null;
                string panelName = "";
                int controlorder = 0;
                // A fresh GUID keeps the pasted area distinct from its source; the old identifier
                // is not kept because no border is looked up here.
                panelDatabase.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int idex;
                if (selectTN.Level == 2)
                {
                    programInfo = (Model.ProgramInfoNode)selectTN.Tag;
                    controlorder = OnGetTreeNodeName(selectTN, 3, "Database", out idex);
                    panelName = GobalData.allcatalog.GetString("Database") + "-" + idex.ToString();
                }
                else if (selectTN.Level == 3)
                {
                    programInfo = (Model.ProgramInfoNode)selectTN.Parent.Tag;
                    controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Database", out idex);
                    panelName = GobalData.allcatalog.GetString("Database") + "-" + idex.ToString();
                }

                // On a refused add the method returns with the GUID already changed but nothing
                // attached.
                if (OnCheckAddPanel(programInfo,ScreenNode.Obj.device_type, false) == false)
                {
                    return;
                }

                panelDatabase.Obj.name = panelName;
                panelDatabase.Obj.z_order = controlorder;
                panelDatabase.Parent = programInfo;
                programInfo.Children.Add(panelDatabase);
                programInfo.Obj.Items.Add(panelDatabase.Obj);


                TreeNode tmpTV = new TreeNode();
                tmpTV.Text = panelDatabase.Obj.name;
                // The Tag holds the model node, and the icon is the same for every database area.
                tmpTV.Tag = panelDatabase;
                tmpTV.ImageIndex = 23;
                tmpTV.SelectedImageIndex = 23;

                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(tmpTV);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(tmpTV);
                }

                // The area is registered first, and each later AddDBItem call refers to it by the
                // same new identifier.
                LedScreen.AddDBObj(ScreenNode.DisplayKey, programInfo.Obj.unique_identifier,
                    panelDatabase.Obj.unique_identifier, panelDatabase.Obj.name,
                    panelDatabase.Obj.x, panelDatabase.Obj.y,
                    panelDatabase.Obj.x + panelDatabase.Obj.w, panelDatabase.Obj.y + panelDatabase.Obj.h,
                    (float)(panelDatabase.Obj.transparency / 100d), panelDatabase.Obj.z_order);
                // Each unit is sent as its own item, with a struct buffer allocated and freed
                // within the same iteration; an empty db_unit list registers only the area.
                if (panelDatabase.Obj.db_unit.Count > 0)
                {
                    foreach (DatabaseUnitType itemUnit in panelDatabase.Obj.db_unit)
                    {
                        // The effect name is converted to the index the screen call expects, with
                        // 0 passed as the second argument.
                        int iDispalyEffect = LedshowYQ.Utils.UtiltsHelper.OnDisplayEffectNameGetEffectIndex(itemUnit.display_effects_name, 0);
                        LedAreaInfo.DatabaseAreaData db = LedshowYQ.Utils.UtiltsHelper.OnCreateDBStruct(panelDatabase, itemUnit);
                        IntPtr dbIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LedAreaInfo.DatabaseAreaData)));
                        // Spaces in display_data become tabs, so "a b c" becomes "a\tb\tc"; this
                        // changes the stored unit itself, and it happens after OnCreateDBStruct
                        // was called, so that call received the text with its spaces.
                        itemUnit.display_data = itemUnit.display_data.Replace(' ', '\t');
                        Marshal.StructureToPtr(db, dbIntPtr, false);
                        LedScreen.AddDBItem(ScreenNode.DisplayKey, programInfo.Obj.unique_identifier, panelDatabase.Obj.unique_identifier, itemUnit.bg_file_image,
                            iDispalyEffect, itemUnit.display_speed, itemUnit.stay_time, itemUnit.row_count, itemUnit.column_count, itemUnit.display_data, dbIntPtr);
                        Marshal.FreeHGlobal(dbIntPtr);
                    }
                }



                // The pasted database node becomes the selected tree node.
                LeftView.treePanelView.programTreeView.SelectedNode = tmpTV;


            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnPasterDatabase >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 从剪切板中获取数据库实体
        /// </summary>
        /// <returns></returns>
        public Model.DatabaseNode OnGetDatabaseFromClipboard()
        {
            Model.DatabaseNode dbArea = null;
            // Pasting works only when the clipboard's audio stream equals, byte for byte, the last
            // copy this form made; if another application replaced the clipboard or the stream is
            // not a MemoryStream, the method returns null.
            MemoryStream objMs = Clipboard.GetAudioStream() as MemoryStream;
            if (objMs != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(objMs.ToArray(), copiedClipboardBytes))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Deserialization reads a new stream over the saved array, so each paste produces
                // a new object graph and repeated pastes of one copy share no nodes.
                objMs = new MemoryStream(copiedClipboardBytes);
                // as yields null when the last copy was of another type, such as an animation,
                // because every copy method overwrites the same copiedClipboardBytes.
                dbArea = formatter.Deserialize(objMs) as Model.DatabaseNode;
            }
            return dbArea;
        }


        /// <summary>
        /// 复制动画
        /// </summary>
        public void OnCopyAnimationClick(object sender, System.EventArgs e)
        {
            try
            {
                // As with the database copy, a Tag of another type throws here and is only logged.
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                Model.AnimationNode yb_video = (Model.AnimationNode)objNode.Tag;
                CopyAnimationToClipboard(yb_video);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnCopyAnimationClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 将动画实体拷贝到剪切板
        /// </summary>
        /// <param name="yb_video"></param>
        private void CopyAnimationToClipboard(Model.AnimationNode yb_video)
        {
            // These are the same serialization and clipboard steps as the database copy, and they
            // overwrite copiedClipboardBytes, so only the most recent copy of any kind can be
            // pasted.
            MemoryStream objMs = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(objMs, yb_video);
            copiedClipboardBytes = objMs.ToArray();
            Clipboard.Clear();
            Clipboard.SetData(DataFormats.Serializable, objMs);
            Clipboard.SetAudio(objMs);
            CopyType = yb_video;
        }

        /// <summary>
        /// 粘贴按钮
        /// </summary>
        public void OnPasterAnimationClick(object sender, System.EventArgs e)
        {
            try
            {
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // A null result from a mismatched clipboard makes OnPasterAnimation throw inside
                // its own try, so programSaved is still cleared here.
                Model.AnimationNode yb_video = GetAnimationFromClipboard();
                OnPasterAnimation(objNode, yb_video);
                programSaved = false;


            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnPasterDatabaseClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Follows the sensor paste for a background animation area: new GUID, name and z-order,
        /// border clone, tree node, then screen registration.
        /// </summary>
        private void OnPasterAnimation(TreeNode selectTN, Model.AnimationNode animationNode)
        {
            try
            {
                Model.ProgramInfoNode programInfo = null;
                string panelName = "";
                int controlorder = 0;
                // The old identifier is kept to find the source border by association_panel once
                // the GUID has been replaced.
                string associatio_panel = animationNode.Obj.unique_identifier;
                animationNode.Obj.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                int idex;
                if (selectTN.Level == 2)
                {
                    programInfo = (Model.ProgramInfoNode)selectTN.Tag;
                    controlorder = OnGetTreeNodeName(selectTN, 3, "Background", out idex);
                    panelName = GobalData.allcatalog.GetString("Background") + "-" + idex.ToString();
                }
                else if (selectTN.Level == 3)
                {
                    programInfo = (Model.ProgramInfoNode)selectTN.Parent.Tag;
                    controlorder = OnGetTreeNodeName(selectTN.Parent, 3, "Background", out idex);
                    panelName = GobalData.allcatalog.GetString("Background") + "-" + idex.ToString();
                }

                // On false the paste stops with the new GUID already assigned but nothing
                // attached.
                if (OnCheckAddPanel(programInfo, ScreenNode.Obj.device_type, false) == false)
                {
                    return;
                }

                animationNode.Obj.name = panelName;
                animationNode.Obj.z_order = controlorder;

                #region 边框
                BroderType unitBroder = new BroderType();
                // This is read before animationNode.Parent is reassigned a few lines down, while
                // Parent is still the value the pasted node arrived with.
                Model.ProgramInfoNode programTemp = (Model.ProgramInfoNode)animationNode.Parent;
                List<object> itemList = programTemp.Obj.Items;
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i] is BroderType)
                    {
                        BroderType itemBroder = (BroderType)itemList[i];
                        // Only the first matching border is cloned, with new GUIDs and orders
                        // renumbered from 0 by position.
                        if (itemBroder.association_panel == associatio_panel)
                        {
                            unitBroder.association_panel = animationNode.Obj.unique_identifier;
                            unitBroder.name = "Broder";
                            unitBroder.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                            unitBroder.transparency = 100;
                            for (int j = 0; j < itemBroder.broder_unit.Count; j++)
                            {
                                BroderUnitType sourceBroder = itemBroder.broder_unit[j];
                                BroderUnitType targetBroder = new BroderUnitType();
                                targetBroder.unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid();
                                targetBroder.texture_w = sourceBroder.texture_w;
                                targetBroder.order = j;
                                targetBroder.flickerfile_path = sourceBroder.flickerfile_path;
                                targetBroder.flicker_grade = sourceBroder.flicker_grade;
                                targetBroder.flicker_file = sourceBroder.flicker_file;
                                targetBroder.file_path = sourceBroder.file_path;
                                targetBroder.file = sourceBroder.file;
                                targetBroder.duration = sourceBroder.duration;
                                targetBroder.display_speed = sourceBroder.display_speed;
                                targetBroder.display_effects = sourceBroder.display_effects;
                                targetBroder.border_w = sourceBroder.border_w;
                                unitBroder.broder_unit.Add(targetBroder);
                            }
                            animationNode.Obj.broder_key = unitBroder.unique_identifier;
                            break;
                        }
                    }
                }
                Model.BroderNode broderNode = new Model.BroderNode(unitBroder);
                // Here the animation is attached before the border, and the border node goes to
                // index 0 of children and Items only when units were cloned; with no match, no
                // border node is added at all.
                animationNode.Parent = programInfo;
                programInfo.Children.Add(animationNode);
                programInfo.Obj.Items.Add(animationNode.Obj);
                Model.BroderUnitNode broderUnitNode = null;
                if (unitBroder.broder_unit != null && unitBroder.broder_unit.Count > 0)
                {
                    broderUnitNode = new Model.BroderUnitNode(unitBroder.broder_unit[0]);
                    broderUnitNode.Parent = broderNode;
                    broderNode.Children.Add(broderUnitNode);
                    broderNode.Parent = programInfo;

                    programInfo.Children.Insert(0, broderNode);
                    programInfo.Obj.Items.Insert(0, broderNode.Obj);
                }
                #endregion


                // Background animation areas always get the same icon, and the Tag holds the model
                // node.
                TreeNode tmpTV = new TreeNode();
                tmpTV.Text = animationNode.Obj.name;
                tmpTV.Tag = animationNode;
                tmpTV.ImageIndex = 28;
                tmpTV.SelectedImageIndex = 28;

                if (selectTN.Level == 2)
                {
                    selectTN.Nodes.Add(tmpTV);
                }
                else if (selectTN.Level == 3)
                {
                    selectTN.Parent.Nodes.Add(tmpTV);
                }


                // OnGetAnimationDirection converts the stored direction into the integer that
                // AddParticleObj takes.
                int iDirection = LedshowYQ.GobalData.OnGetAnimationDirection(animationNode.Obj.direction);
                // The image file comes from display_pic padded to two digits, with .png below 46
                // and .gif from 46 up: 7 gives image\animation\07.png under the application
                // folder, and 46 gives 46.gif.
                string animationPath = AppDomain.CurrentDomain.BaseDirectory + @"image\animation\" + animationNode.Obj.display_pic.ToString().PadLeft(2, '0') + ((animationNode.Obj.display_pic) < 46 ? ".png" : ".gif");
                // No struct is marshalled here; the rectangle and the 0 to 1 transparency are
                // built as in the sensor paste, and an empty string is passed as the fourth
                // argument.
                LedScreen.AddParticleObj(ScreenNode.DisplayKey, programInfo.Obj.unique_identifier,
                    animationNode.Obj.unique_identifier, "", animationNode.Obj.x, animationNode.Obj.y,
                    animationNode.Obj.x + animationNode.Obj.w, animationNode.Obj.y + animationNode.Obj.h, (float)(animationNode.Obj.transparency / 100d),
                    animationNode.Obj.z_order, animationPath, animationNode.Obj.display_effects, animationNode.Obj.display_speed,
                    animationNode.Obj.display_density, animationNode.Obj.display_size, iDirection);

                // This is the same single-unit border registration as in the sensor paste, with 8
                // added to the speed.
                if (unitBroder.broder_unit != null && unitBroder.broder_unit.Count > 0)
                {

                    LedScreen.AddBolderObj(ScreenNode.DisplayKey,
                    programInfo.Obj.unique_identifier,
                    animationNode.Obj.unique_identifier,
                    unitBroder.broder_unit[0].file_path, "",
                    unitBroder.broder_unit[0].display_effects, unitBroder.broder_unit[0].display_speed+8, 4, animationNode.Obj.broder_enable);
                }
                // The pasted animation node becomes the selected tree node.
                LeftView.treePanelView.programTreeView.SelectedNode = tmpTV;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("OnPasterAnimation >> ERROR>{0:s}", ex.Message);

            }
        }

        /// <summary>
        /// 从剪切板中获取动画实体
        /// </summary>
        /// <returns></returns>
        public Model.AnimationNode GetAnimationFromClipboard()
        {
            Model.AnimationNode yb_video = null;
            MemoryStream objMs = Clipboard.GetAudioStream() as MemoryStream;
            if (objMs != null && copiedClipboardBytes != null && System.Linq.Enumerable.SequenceEqual(objMs.ToArray(), copiedClipboardBytes))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                objMs = new MemoryStream(copiedClipboardBytes);
                yb_video = formatter.Deserialize(objMs) as Model.AnimationNode;
            }
            return yb_video;
        }

        #region 彩色字幕
        /// <summary>
        /// 复制彩色字幕
        /// </summary>
        public void OnCopyColorfulSubtitleClick(object sender, System.EventArgs e)
        {
            try
            {
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The Tag must be a ColorTextNode; otherwise the cast throws and is only logged.
                Model.ColorTextNode yb_video = (Model.ColorTextNode)objNode.Tag;
                CopyColorfulSubtitleToClipboard(yb_video);
            }
            catch (System.Exception ex)
            {
            logger.ErrorFormat("OnCopyColorfulSubtitleClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 将彩色字幕实体拷贝到剪切板
        /// </summary>
        /// <param name="yb_video"></param>
        private void CopyColorfulSubtitleToClipboard(Model.ColorTextNode yb_video)
        {
            // These are the same clipboard steps as the other copies, so the subtitle replaces any
            // earlier copied area in copiedClipboardBytes.
            MemoryStream objMs = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(objMs, yb_video);
            copiedClipboardBytes = objMs.ToArray();
            Clipboard.Clear();
            Clipboard.SetData(DataFormats.Serializable, objMs);
            Clipboard.SetAudio(objMs);
            CopyType = yb_video;
        }

        /// <summary>
        /// 粘贴按钮
        /// </summary>
        public void OnPasterColorfulSubtitleClick(object sender, System.EventArgs e)
        {
            try
            {
                TreeNode objNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The subtitle paste reads the clipboard and then attaches the result to the
                // selected node; programSaved is cleared once both calls return without throwing.
                Model.ColorTextNode yb_video = GetColorfulSubtitleFromClipboard();
                OnPasterColorfulSubtitle(objNode, yb_video);
                programSaved = false;

            }
            catch (System.Exception ex)
            {
            logger.ErrorFormat("OnPasterColorfulSubtitleClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
