/*
 * Three click handlers each add one panel to the program chosen in the left tree view: a lunar
 * calendar, a countdown timer or a temperature sensor. Each one finds the screen and program from
 * the selected tree node and checks the panel limit. It then builds a model node from the global
 * default settings, pairs it with a new border object, adds both to the ProgramInfoNode lists and
 * adds the panel to the tree. Next it marshals a struct built from the node into unmanaged memory,
 * registers it with LedScreen by the panel's identifier, frees that memory and copies back the
 * size LedScreen reports. Last, it selects the new tree node and marks the program unsaved; any
 * exception is only logged.
 */
using GNU.Gettext;
using Ledshow.CRC;
using Alrerel.DBUtils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.GlobalView;
using LedshowYQ.Language;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using log4net;
using Microsoft.Win32;
using DALLANO.SerialComm;
using System;
using System.Data;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Ledshow.Controller;

namespace LedshowYQ
{
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        /// <summary>
        /// 万年历面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddLunarPanelClick(object sender, EventArgs e)
        {
            // All steps share one try block, so any exception ends the handler with a log entry,
            // including a failed cast of a node Tag or a failing LedScreen call.
            try
            {
                // The casts below expect screens at tree level 1, programs at level 2 and panels
                // at level 3.
                TreeNode selectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // The tree node is filled and attached only after the model is built, so an early
                // return leaves the tree unchanged.
                TreeNode childNode = new TreeNode();
                TreeNode itemNode = null;
                ScreenNode screenNode = null;
                ProgramInfoNode programNode = null;

                if (selectNode != null)
                {
                    // Level 2 means the program itself is selected. Level 3 means a panel inside
                    // it is selected, so the code walks up one level and the new panel goes beside
                    // it under the same program. Any other level, such as a screen at level 1,
                    // shows the message and adds nothing.
                    switch (selectNode.Level)
                    {
                        case 2:
                            itemNode = selectNode;
                            screenNode = (ScreenNode)selectNode.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Tag;
                            break;
                        case 3:
                            itemNode = selectNode.Parent;
                            screenNode = (ScreenNode)selectNode.Parent.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Parent.Tag;
                            break;
                        default:
                            MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                            return;
                    }
                }
                else
                {
                    // With nothing selected there is no program to add to, so the same message is
                    // shown.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                //检查添加面板的数量

                bool isChangeCount = false;
                // OnCheckAddPanel gets the program and the screen's device type, with
                // isChangeCount false. A false result returns before any node, border or LedScreen
                // object is created.
                if (!OnCheckAddPanel(programNode, screenNode.Obj.device_type, isChangeCount))
                {
                    return;
                }

                // OnGetTreeNodeName gets the program's tree node, the panel level and the "Lunar"
                // key. It returns the z-order for the new panel and gives, through panelCount, the
                // number used in its name.
                int panelCount;
                //获取panel对象名称
                int z_order = OnGetTreeNodeName(itemNode, (int)NodeLevelEnum.FirstLevelPanel, "Lunar", out panelCount);
                // The name is the translated label, a dash and the count. For example, a count of
                // 3 gives "Lunar-3" when the catalog returns the key unchanged. The same name
                // becomes the tree node's text.
                string actionName = GobalData.allcatalog.GetString("Lunar") + "-" + panelCount;

                // Position and size start from the lunar defaults.
                int x = GobalData.lunarDefaultValueSettings.x;
                int y = GobalData.lunarDefaultValueSettings.y;
                int w = GobalData.lunarDefaultValueSettings.w;
                int h = GobalData.lunarDefaultValueSettings.h;

                // OnGetPanelInitXYWH can change all four values through ref, based on the
                // program's tree node. The model below therefore stores the adjusted values, which
                // are not always the defaults.
                OnGetPanelInitXYWH(itemNode, ref x, ref y, ref w, ref h);

                TimeNode timeNode = new TimeNode();
                timeNode.Obj.name = actionName;
                // This new identifier links the panel to its border. It is also the key that
                // AddLunarObj and GetAdjustSize use to find the panel in LedScreen.
                timeNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                timeNode.Obj.x = x;
                timeNode.Obj.y = y;
                timeNode.Obj.w = w;
                timeNode.Obj.h = h;
                timeNode.Obj.z_order = z_order;
                // Colors are stored as strings. OnConvertColorToString gets the default color
                // together with a hex string as its second argument.
                timeNode.Obj.bg_color = GlobalHelper.OnConvertColorToString(GobalData.lunarDefaultValueSettings.bg_color, "#00000000");
                timeNode.Obj.bg_pic = "";
                timeNode.Obj.transparency = GobalData.lunarDefaultValueSettings.transparency;
                // The configured font name is used only when the language is SimplifiedChinese;
                // for every other language the font is Arial, whatever the default says.
                timeNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.lunarDefaultValueSettings.font_name : "Arial";
                timeNode.Obj.font_size = GobalData.lunarDefaultValueSettings.font_size;
                // Convert.ToInt32 turns each default flag into the integer the model stores; for
                // example, true becomes 1 and false becomes 0.
                timeNode.Obj.font_bold = Convert.ToInt32(GobalData.lunarDefaultValueSettings.font_bold);
                timeNode.Obj.font_italic = Convert.ToInt32(GobalData.lunarDefaultValueSettings.font_italic);
                timeNode.Obj.font_underline = Convert.ToInt32(GobalData.lunarDefaultValueSettings.font_underline);
                timeNode.Obj.lunar_calendar_enable = GobalData.lunarDefaultValueSettings.luar_enable;
                timeNode.Obj.lunar_calendar_color = GlobalHelper.OnConvertColorToString(GobalData.lunarDefaultValueSettings.luar_color, "#FFFFFFFF");
                timeNode.Obj.matrix_path = "";
                timeNode.Obj.solar_term_enable = GobalData.lunarDefaultValueSettings.solar_enable;
                timeNode.Obj.solar_term_color = GlobalHelper.OnConvertColorToString(GobalData.lunarDefaultValueSettings.solar_color, "#FFFFFFFF");
                timeNode.Obj.tian_gan_enable = GobalData.lunarDefaultValueSettings.heavenly_enable;
                timeNode.Obj.tian_gan_color = GlobalHelper.OnConvertColorToString(GobalData.lunarDefaultValueSettings.heavenly_color, "#FFFFFFFF");
                // display_style takes its value from the text_multiline default and font_alignment
                // from font_align.
                timeNode.Obj.display_style = Convert.ToInt32(GobalData.lunarDefaultValueSettings.text_multiline);
                timeNode.Obj.font_alignment = Convert.ToInt32(GobalData.lunarDefaultValueSettings.font_align);
                // The fixed text default is read from timePanelDefaultValueSettings, while its
                // color on the next line comes from the lunar settings.
                timeNode.Obj.fixed_text = GobalData.timePanelDefaultValueSettings.custext_context;//自定义显示文字
                timeNode.Obj.fixed_text_color = GlobalHelper.OnConvertColorToString(GobalData.lunarDefaultValueSettings.custext_color, "#FFFFFFFF");

                // The flag follows the text: null or "" gives 0 and any other text gives 1, so the
                // panel shows fixed text only when there is some.
                if (string.IsNullOrEmpty(timeNode.Obj.fixed_text))
                    timeNode.Obj.dispaly_fixed_text = 0;//自定义显示文字--》默认显示
                else
                    timeNode.Obj.dispaly_fixed_text = 1;//自定义显示文字--》默认显示

                timeNode.Obj.window_type = 1;//略光窗口
                // The program node is set as Parent before the panel enters the program's lists.
                timeNode.Parent = programNode;

                // Each panel gets its own border object. association_panel points to the panel's
                // identifier, and broder_key, set below, points back, so each object can find the
                // other.
                BroderType brderObj = new BroderType();
                brderObj.association_panel = timeNode.Obj.unique_identifier;
                brderObj.name = "Broder";
                brderObj.unique_identifier = GlobalHelper.OnCreateGuid();
                // 100 is on the same 0–100 scale as the panel's transparency, which is divided by
                // 100 before it goes to LedScreen.
                brderObj.transparency = 100;
                BroderNode broderNode = new BroderNode(brderObj);
                timeNode.Obj.broder_key = brderObj.unique_identifier;

                // The panel is appended to both Children and Obj.Items, so the two lists keep the
                // same order.
                ProgramInfoNode.Children.Add(timeNode);
                ProgramInfoNode.Obj.Items.Add(timeNode.Obj);

                // The border goes in at index 0 of both lists, so borders come before panels.
                // Changing both lists together keeps every object at the same index in each.
                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                //添加到树节点
                childNode.Text = timeNode.Obj.name;
                // The same image-list index is used for the normal and the selected state, so the
                // icon does not change when the node is selected.
                childNode.ImageIndex = 11;
                childNode.SelectedImageIndex = 11;
                childNode.Tag = timeNode;
                // The node goes under itemNode, which is the program, even when a panel was
                // selected. Its Tag holds timeNode, so other code can reach the model from the
                // tree.
                itemNode.Nodes.Add(childNode);

                //调用方法添加对象，专业显示

                Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData timeObj = UtiltsHelper.OnCreateLunarStruct(timeNode);
                // The block is sized for the struct, and StructureToPtr copies the fields into it.
                // The false argument fits here because the block is new and holds no earlier
                // struct to release.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData)));
                Marshal.StructureToPtr(timeObj, intptr, false);

                // LedScreen gets corners, not sizes: right = x + w and bottom = y + h, so x 10 and
                // w 64 give a right edge of 74. Transparency is divided by 100.0 to get a float,
                // so 50 gives 0.5f; integer division would give 0.
                Alrerel.DynamicallyPre.LedScreen.AddLunarObj(ScreenNode.DisplayKey, programNode.Obj.unique_identifier,
                      timeNode.Obj.unique_identifier, timeNode.Obj.x, timeNode.Obj.y, timeNode.Obj.x + timeNode.Obj.w, timeNode.Obj.y + timeNode.Obj.h,
                      (float)(timeNode.Obj.transparency / 100.0), timeNode.Obj.z_order, intptr);
                // The unmanaged copy is needed only for the call, so the block is freed as soon as
                // the call returns.
                Marshal.FreeHGlobal(intptr);

                //调整本框和父框的位置和大小
                int gw = timeNode.Obj.w;
                int gh = timeNode.Obj.h;
                // GetAdjustSize finds the panel by its identifier, so it has to run after
                // AddLunarObj. It writes the width and height LedScreen settled on back through
                // ref, and the model stores them so it matches the display.
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(ScreenNode.DisplayKey, timeNode.Obj.unique_identifier, ref gw, ref gh);
                timeNode.Obj.w = gw;
                timeNode.Obj.h = gh;

                // The new panel becomes the selected node, and programSaved is set false so the
                // program counts as having unsaved changes.
                LeftView.treePanelView.programTreeView.SelectedNode = childNode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the message is logged and nothing is rethrown, so the click returns
                // normally. Steps that finished before the failure stay in place.
                logger.ErrorFormat("OnAddLunarPanelClick >> errorMeg>{0:s}", ex.Message);
            }
        }

        //倒计时面板
        public void OnAddCountDownPanelClick(object sender, EventArgs e)
        {
            // The flow matches the lunar handler; only the model type, the default settings, the
            // name key and the LedScreen call are different.
            try
            {
                TreeNode selectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode childNode = new TreeNode();
                TreeNode itemNode = null;
                ScreenNode screenNode = null;
                ProgramInfoNode programNode = null;

                if (selectNode != null)
                {
                    // The level rules match the lunar handler: a program at level 2 is used
                    // directly, a panel at level 3 leads to its parent program, and anything else
                    // stops with a message.
                    switch (selectNode.Level)
                    {
                        case 2:
                            itemNode = selectNode;
                            screenNode = (ScreenNode)selectNode.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Tag;
                            break;
                        case 3:
                            itemNode = selectNode.Parent;
                            screenNode = (ScreenNode)selectNode.Parent.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Parent.Tag;
                            break;
                        default:
                            MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                            return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                //检查添加面板的数量
                bool isChangeCount = false;
                // A false result from the limit check returns before anything is created.
                if (!OnCheckAddPanel(programNode, screenNode.Obj.device_type, isChangeCount))
                {
                    return;
                }

                int panelCount;
                //获取panel对象名称
                int z_order = OnGetTreeNodeName(itemNode, (int)NodeLevelEnum.FirstLevelPanel, "Timer", out panelCount);
                // The name follows the same pattern, for example "Timer-2" when the count is 2.
                string actionName = GobalData.allcatalog.GetString("Timer") + "-" + panelCount;

                int x = GobalData.countDownDefaultValueSetting.x;
                int y = GobalData.countDownDefaultValueSetting.y;
                int w = GobalData.countDownDefaultValueSetting.w;
                int h = GobalData.countDownDefaultValueSetting.h;

                // The countdown defaults may be changed here through ref, the same way as for the
                // lunar panel.
                OnGetPanelInitXYWH(itemNode, ref x, ref y, ref w, ref h);

                CountDownNode timeNode = new CountDownNode();
                timeNode.Obj.add_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.add_enable);
                timeNode.Obj.bg_color = GlobalHelper.OnConvertColorToString(GobalData.countDownDefaultValueSetting.bg_color, "#00000000");
                timeNode.Obj.bg_pic = "";
                timeNode.Obj.day_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.dayunit_enable);
                // The day, hour, minute and second unit labels pass through the catalog, so the
                // stored text is in the current language.
                timeNode.Obj.day_text = GobalData.allcatalog.GetString(GobalData.countDownDefaultValueSetting.dayunit_text);
                timeNode.Obj.day_width = GobalData.countDownDefaultValueSetting.day_width;
                timeNode.Obj.dispaly_fixed_text = Convert.ToInt32(GobalData.countDownDefaultValueSetting.custext_enable);
                timeNode.Obj.fixed_text = GobalData.countDownDefaultValueSetting.custext_content;

                // Whatever custext_enable set, the final flag depends only on the text: empty or
                // null gives 0, otherwise 1.
                if (string.IsNullOrEmpty(timeNode.Obj.fixed_text))
                    timeNode.Obj.dispaly_fixed_text = 0;//自定义显示文字--》默认显示
                else
                    timeNode.Obj.dispaly_fixed_text = 1;//自定义显示文字--》默认显示

                timeNode.Obj.fixed_text_color = GobalData.countDownDefaultValueSetting.custext_color;
                // The same language test picks the font: the configured name for
                // SimplifiedChinese, otherwise Arial.
                timeNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.countDownDefaultValueSetting.font_name : "Arial";
                timeNode.Obj.font_align = Convert.ToInt32(GobalData.countDownDefaultValueSetting.font_align);
                timeNode.Obj.font_bold = Convert.ToInt32(GobalData.countDownDefaultValueSetting.font_bold);
                timeNode.Obj.font_color = GlobalHelper.OnConvertColorToString(GobalData.countDownDefaultValueSetting.font_color, "#FFFFFFFF");
                timeNode.Obj.font_italic = Convert.ToInt32(GobalData.countDownDefaultValueSetting.font_italic);
                timeNode.Obj.font_size = GobalData.countDownDefaultValueSetting.font_size;
                timeNode.Obj.font_underline = Convert.ToInt32(GobalData.countDownDefaultValueSetting.font_underline);
                timeNode.Obj.hour_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.hourunit_enable);
                timeNode.Obj.hour_text = GobalData.allcatalog.GetString(GobalData.countDownDefaultValueSetting.hourunit_text);
                timeNode.Obj.hour_width = GobalData.countDownDefaultValueSetting.hour_width;
                timeNode.Obj.matrix_path = "";
                timeNode.Obj.min_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.minunit_enable);
                timeNode.Obj.min_text = GobalData.allcatalog.GetString(GobalData.allcatalog.GetString(GobalData.countDownDefaultValueSetting.minunit_text));
                timeNode.Obj.min_width = GobalData.countDownDefaultValueSetting.min_width;
                timeNode.Obj.name = actionName;
                timeNode.Obj.sec_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.secunit_enable);
                timeNode.Obj.sec_text = GobalData.allcatalog.GetString(GobalData.countDownDefaultValueSetting.secunit_text);
                timeNode.Obj.sec_width = GobalData.countDownDefaultValueSetting.sec_width;
                // The target date is one month from today in yyyy-MM-dd form. AddMonths clamps the
                // day, so starting from the 31st before a 30-day month gives the 30th. The target
                // time comes from the defaults on its own.
                timeNode.Obj.target_date = DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd");
                timeNode.Obj.target_time = GobalData.countDownDefaultValueSetting.target_time;
                timeNode.Obj.text_multiline = Convert.ToInt32(GobalData.countDownDefaultValueSetting.text_multiline);
                timeNode.Obj.time_flag = Convert.ToInt32(GobalData.countDownDefaultValueSetting.time_flag);
                timeNode.Obj.transparency = GobalData.countDownDefaultValueSetting.transparency;
                // The identifier is set after the other fields but before the border is built,
                // because the border's association_panel needs it.
                timeNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                timeNode.Obj.unit_enable = Convert.ToInt32(GobalData.countDownDefaultValueSetting.unit_enable);
                timeNode.Obj.x = x;
                timeNode.Obj.y = y;
                timeNode.Obj.w = w;
                timeNode.Obj.h = h;
                timeNode.Obj.z_order = z_order;
                // The panel joins the program with Parent set, as in the lunar handler.
                timeNode.Parent = programNode;

                // The border pairing matches the lunar handler: the border points to this panel,
                // and broder_key points back to the border.
                BroderType brderObj = new BroderType();
                brderObj.association_panel = timeNode.Obj.unique_identifier;
                brderObj.name = "Broder";
                brderObj.unique_identifier = GlobalHelper.OnCreateGuid();
                brderObj.transparency = 100;
                BroderNode broderNode = new BroderNode(brderObj);
                timeNode.Obj.broder_key = brderObj.unique_identifier;

                // Appending the panel and inserting the border at index 0 is done in both lists,
                // so their order stays matched.
                ProgramInfoNode.Children.Add(timeNode);
                ProgramInfoNode.Obj.Items.Add(timeNode.Obj);

                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                //添加到树节点
                childNode.Text = timeNode.Obj.name;
                // This icon index marks countdown panels in the tree and is set for both states.
                childNode.ImageIndex = 12;
                childNode.SelectedImageIndex = 12;
                childNode.Tag = timeNode;
                itemNode.Nodes.Add(childNode);

                //调用方法添加对象，专业显示

                Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData timeObj = UtiltsHelper.OnCreateCountDownStruct(timeNode);
                // The counter struct built from the node is copied into a newly allocated
                // unmanaged block of its exact size.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData)));
                Marshal.StructureToPtr(timeObj, intptr, false);

                // The corners and the scaled transparency are worked out as in the lunar handler,
                // for example transparency 80 gives 0.8f.
                Alrerel.DynamicallyPre.LedScreen.AddCounterObj(ScreenNode.DisplayKey, programNode.Obj.unique_identifier,
                      timeNode.Obj.unique_identifier, timeNode.Obj.x, timeNode.Obj.y, timeNode.Obj.x + timeNode.Obj.w, timeNode.Obj.y + timeNode.Obj.h,
                      (float)(timeNode.Obj.transparency / 100.0), timeNode.Obj.z_order, intptr);
                // The block is freed right after AddCounterObj returns.
                Marshal.FreeHGlobal(intptr);

                //调整本框和父框的位置和大小
                int gw = timeNode.Obj.w;
                int gh = timeNode.Obj.h;
                // GetAdjustSize runs after registration, and its width and height replace the
                // model's values.
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(ScreenNode.DisplayKey, timeNode.Obj.unique_identifier, ref gw, ref gh);
                timeNode.Obj.w = gw;
                timeNode.Obj.h = gh;

                LeftView.treePanelView.programTreeView.SelectedNode = childNode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // The log entry names this handler so failures can be told apart from those of the
                // other handlers.
                logger.ErrorFormat("OnAddCountDownPanelClick >> errorMeg>{0:s}", ex.Message);
            }
        }//倒计时面板

        /// <summary>
        /// The temperature sensor panel is added the same way as the two panels above. In addition,
        /// the sensor's address label and sensor_type are chosen from the screen's protocol version
        /// and device type.
        /// </summary>
        public void OnAddTemperaturePanelClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode selectNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode childNode = new TreeNode();
                TreeNode itemNode = null;
                ScreenNode screenNode = null;
                ProgramInfoNode programNode = null;

                if (selectNode != null)
                {
                    switch (selectNode.Level)
                    {
                        case 2:
                            itemNode = selectNode;
                            screenNode = (ScreenNode)selectNode.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Tag;
                            break;
                        case 3:
                            itemNode = selectNode.Parent;
                            screenNode = (ScreenNode)selectNode.Parent.Parent.Tag;
                            programNode = (ProgramInfoNode)selectNode.Parent.Tag;
                            break;
                        default:
                            MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                            return;
                    }
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("Please Select a Program Node!"));
                    return;
                }

                //检查添加面板的数量

                bool isChangeCount = false;
                // The panel limit is checked before any sensor object exists.
                if (!OnCheckAddPanel(programNode, screenNode.Obj.device_type, isChangeCount))
                {
                    return;
                }

                int panelCount;
                //获取panel对象名称
                int z_order = OnGetTreeNodeName(itemNode, (int)NodeLevelEnum.FirstLevelPanel, "Temperature", out panelCount);
                // The name follows the pattern used above, for example "Temperature-1" when the
                // count is 1.
                string actionName = GobalData.allcatalog.GetString("Temperature") + "-" + panelCount;

                int x = GobalData.temperatureDefaultValueSettings.x;
                int y = GobalData.temperatureDefaultValueSettings.y;
                int w = GobalData.temperatureDefaultValueSettings.w;
                int h = GobalData.temperatureDefaultValueSettings.h;

                // Position and size come from temperatureDefaultValueSettings and may be adjusted
                // here; the other sensor fields below come from sensorDefaultValueSettings.
                OnGetPanelInitXYWH(itemNode, ref x, ref y, ref w, ref h);

                SensorNode sensorNode = new SensorNode();
                sensorNode.Obj.x = x;
                sensorNode.Obj.y = y;
                sensorNode.Obj.w = w;
                sensorNode.Obj.h = h;
                sensorNode.Obj.bg_pic = "";
                sensorNode.Obj.boardAddr = GobalData.sensorDefaultValueSettings.boardAddr;
                // The correction always starts at 0, whatever the defaults hold.
                sensorNode.Obj.correction = 0;
                sensorNode.Obj.deviceType = GobalData.sensorDefaultValueSettings.deviceType;
                // Unlike the other two handlers, this flag keeps the custext_enable default and is
                // not reset from whether the text is empty.
                sensorNode.Obj.dispaly_fixed_text = Convert.ToInt32(GobalData.sensorDefaultValueSettings.custext_enable);
                sensorNode.Obj.fixed_text = GobalData.sensorDefaultValueSettings.custext_context;

                sensorNode.Obj.font = (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese) ? GobalData.sensorDefaultValueSettings.font_name : "Arial";
                sensorNode.Obj.font_bold = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_bold);
                sensorNode.Obj.font_italic = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_italic);
                sensorNode.Obj.font_size = GobalData.sensorDefaultValueSettings.font_size;
                sensorNode.Obj.font_underline = Convert.ToInt32(GobalData.sensorDefaultValueSettings.font_underline);
                sensorNode.Obj.matrix_path = "";
                sensorNode.Obj.name = actionName;
                // The normal and threshold colors go through the same conversion, each with its
                // own hex string as the second argument.
                sensorNode.Obj.normal_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.normalcolor, "#FF00FF00");
                //是设备传感器 还是普通温度传感器的类型。0传感器，1：湿度传感器，2：白板，3：噪音传感器
                sensorNode.Obj.physicalType = 0; //sensor
                                                 //通信协议版本号
                                                 //0xA5:旧版本
                                                 //0xA6:新版本
                                                 //0xA7:国内S110型号协议版本，委会CN/T 23 - 2009--对应旧版显示控制器A5
                                                 //0xA8:国内S10P型号协议版本，委会CN/T 23 - 2009--对应新版显示控制器A6
                sensorNode.Obj.protocolVer = GobalData.sensorDefaultValueSettings.protocolVer;
                // For Protocol_Second screens the label starts as on-board. The five listed device
                // types get sensor_type 0, the one device type in the next branch gets 2 with a
                // USB-RS485 label, and every other device type gets 1.
                if (screenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    sensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("On board");
                    if (screenNode.Obj.device_type == 8280 || screenNode.Obj.device_type == 8536 || screenNode.Obj.device_type == 9560 || screenNode.Obj.device_type == 10072|| screenNode.Obj.device_type == 11864)
                    {
                        sensorNode.Obj.sensor_type = 0;
                    }
                    else if (screenNode.Obj.device_type == 10840)
                    {
                        sensorNode.Obj.sensor_type = 2;
                        // This replaces the on-board label set at the start of this branch.
                        sensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("USB-RS485(Down/1)");
                    }
                    else
                    {
                        sensorNode.Obj.sensor_type = 1;
                    }
                }
                else//旧接口
                {
                    //10号位默认选中温感1
                    sensorNode.Obj.sensorAddrType = GobalData.allcatalog.GetString("Temperature Port") + " " + 1;
                    // Every other protocol version gets sensor_type 0, whatever the device type.
                    sensorNode.Obj.sensor_type = 0;
                }

                // showUnit is always 1 for a new sensor panel.
                sensorNode.Obj.showUnit = 1;
                sensorNode.Obj.significantDigits = GobalData.sensorDefaultValueSettings.significantDigits;
                // The stored threshold is the configured default.
                sensorNode.Obj.thresh = GobalData.sensorDefaultValueSettings.thresh;
                // The threshold mode comes from the defaults along with the threshold itself.
                sensorNode.Obj.thresh_mode = GobalData.sensorDefaultValueSettings.thresh_mode;
                sensorNode.Obj.threshold_color = GlobalHelper.OnConvertColorToString(GobalData.sensorDefaultValueSettings.thresholdcolor, "#FFFF0000");
                sensorNode.Obj.transparency = GobalData.sensorDefaultValueSettings.transparency;
                sensorNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                sensorNode.Obj.unit_scale = GobalData.sensorDefaultValueSettings.unit_scale;//温度单位 （0摄氏度，1华氏度，2开氏度）
                // The cast keeps only the whole-number part, so a default of 1.9 would be stored
                // as 1.
                sensorNode.Obj.unitCoefficient = (int)GobalData.sensorDefaultValueSettings.unitCoefficient;
                sensorNode.Obj.unitType = GobalData.sensorDefaultValueSettings.unitType;
                // The update frequency is copied unchanged from the defaults.
                sensorNode.Obj.updateFrequency = GobalData.sensorDefaultValueSettings.updateFrequency;
                sensorNode.Obj.z_order = z_order;
                // Parent is set before the panel is added to the program's lists.
                sensorNode.Parent = programNode;

                // A new border is paired with the sensor both ways, the same as for the other
                // panels.
                BroderType brderObj = new BroderType();
                brderObj.association_panel = sensorNode.Obj.unique_identifier;
                brderObj.name = "Broder";
                brderObj.unique_identifier = GlobalHelper.OnCreateGuid();
                brderObj.transparency = 100;
                BroderNode broderNode = new BroderNode(brderObj);
                sensorNode.Obj.broder_key = brderObj.unique_identifier;

                // The sensor is appended to both lists, and its border is inserted at index 0 of
                // both.
                ProgramInfoNode.Children.Add(sensorNode);
                ProgramInfoNode.Obj.Items.Add(sensorNode.Obj);

                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                //添加到树节点
                childNode.Text = sensorNode.Obj.name;
                // This icon index marks sensor panels and is set for both the normal and the
                // selected state.
                childNode.ImageIndex = 13;
                childNode.SelectedImageIndex = 13;
                childNode.Tag = sensorNode;
                itemNode.Nodes.Add(childNode);

                //调用方法添加对象，专业显示

                Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensor = UtiltsHelper.OnCreateSensorStruct(sensorNode, screenNode.Obj.potocol_version);
                // OnCreateSensorStruct also gets the screen's protocol version. The struct is then
                // copied into unmanaged memory sized for SensorAreaData.
                IntPtr intptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData)));
                Marshal.StructureToPtr(sensor, intptr, false);
                // AddSensorObj gets the program and panel identifiers, the corners x, y, x + w and
                // y + h, the transparency as a 0–1 float and the z-order.
                Alrerel.DynamicallyPre.LedScreen.AddSensorObj(ScreenNode.DisplayKey, programNode.Obj.unique_identifier, sensorNode.Obj.unique_identifier, sensorNode.Obj.x, sensorNode.Obj.y, sensorNode.Obj.x + sensorNode.Obj.w, sensorNode.Obj.y + sensorNode.Obj.h, (float)(sensorNode.Obj.transparency / 100.0), sensorNode.Obj.z_order, intptr);
                // The block is freed once AddSensorObj has returned.
                Marshal.FreeHGlobal(intptr);

                //调整本框和父框的位置和大小
                int gw = sensorNode.Obj.w;
                int gh = sensorNode.Obj.h;
                // The size LedScreen works out for the sensor replaces the model's width and
                // height.
                Alrerel.DynamicallyPre.LedScreen.GetAdjustSize(ScreenNode.DisplayKey, sensorNode.Obj.unique_identifier, ref gw, ref gh);
                sensorNode.Obj.w = gw;
                sensorNode.Obj.h = gh;

                // Selecting the new node shows it to the user, and programSaved is set false so
                // the change counts as unsaved.
                LeftView.treePanelView.programTreeView.SelectedNode = childNode;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the handler returns normally.
                logger.ErrorFormat("OnAddTemperaturePanelClick >> errorMeg>{0:s}", ex.Message);
            }
        }//温度面板
    }
}
