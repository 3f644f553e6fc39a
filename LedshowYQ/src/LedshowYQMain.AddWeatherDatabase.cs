/*
 * Adds a new weather, database, colourful-text, particle-background or dynamic panel to the
 * program chosen in the program tree. Each handler works out three things from the selected node
 * at tree level 2 or 3: the program tree node, its ScreenNode model and its ProgramInfoNode model.
 * It then asks OnCheckAddPanel whether a panel may be added, takes a z-order and a numbered name
 * from OnGetTreeNodeName, and gets a starting rectangle from OnGetPanelInitXYWH. The filled model
 * node is linked into ProgramInfoNode's Children and Obj.Items and shown as a new TreeNode with a
 * type-specific icon. It is also registered with LedScreen under ScreenNode.DisplayKey, the new
 * tree node is selected and programSaved is set false. The weather handler first opens
 * AddWeatherOptionForm to choose between two model types, and every handler logs exceptions
 * instead of rethrowing them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using GNU.Gettext;
using log4net;
using GNU.Gettext.WinForms;
using System.Resources;
using System.Runtime.Remoting;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ;
using LedshowYQ.Language;
using Alrerel.Utils.Helper;
using UIA.Utils;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using LedshowCommand;
using Ledshow.Controller;


namespace LedshowYQ
{
	public partial class LedshowYQMain : Form, IMessageFilter
	{

        #region 添加节目

        /**
		 * 调用窗口添加天气控件
		*/
        public void OnAddWeatherClick(object sender, EventArgs e)
        {
            // Everything runs inside try, so a failure in the dialog, in a Tag cast or in a
            // LedScreen call is logged by the catch below and never reaches the event loop.
            try
            {
                //添加城市天气
                int nCloseResult = 0;
                // ShowDialog blocks until the options form closes, so m_bModalClose and
                // m_nCloseResult are read only after the user has finished with it.
                AddWeatherOptionForm frmWeatherOption = new AddWeatherOptionForm();
                frmWeatherOption.Icon = this.Icon;
                frmWeatherOption.ShowDialog();
                // A false m_bModalClose means the form closed without a confirmed choice, so no
                // tree node, model or LedScreen object is created.
                if (frmWeatherOption.m_bModalClose == false) return;

                // The result picks the model: 0 builds a PictureNode that keeps its timing in a
                // PictureUnitType item, and 1 builds a WeatherNode that keeps its timing on the
                // node itself. Any other value builds neither.
                nCloseResult = frmWeatherOption.m_nCloseResult;


                TreeNode curNode = LeftView.treePanelView.programTreeView.SelectedNode;

                // Created before the branches so the selection statement after them can refer to
                // it whichever branch fills it.
                TreeNode weatherNode = new TreeNode();

                TreeNode programTreeNode = null;
                LedshowYQ.Model.ScreenNode screentreenode = null;
                LedshowYQ.Model.ProgramInfoNode programInfoNode = null;
                // Level 2 is a program node, so its parent's Tag holds the ScreenNode. Level 3 is
                // a panel inside a program, so the program is its parent and the screen its
                // grandparent. Any other level, or no selection, shows a message and stops before
                // anything changes.
                if (curNode != null)
                {
                    if (curNode.Level == 2)
                    {
                        programTreeNode = curNode;
                        // A direct cast, so a Tag of another type throws InvalidCastException,
                        // which the catch below logs.
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Tag;
                    }
                    else if (curNode.Level == 3)
                    {
                        programTreeNode = curNode.Parent;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Parent.Tag;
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

                // A false result stops the add before a name is reserved or a model is built; the
                // handler passes the screen's device_type with false here.
                if (!OnCheckAddPanel(programInfoNode, screentreenode.Obj.device_type, false))
                {
                    return;
                }

			    int count;
                // n becomes the new panel's z_order and count the suffix of its name. For example,
                // count 2 gives the localized "Weather" text followed by "-2".
                int n = OnGetTreeNodeName(programTreeNode, 3, "Weather", out count);
                string name = GobalData.allcatalog.GetString("Weather") + "-" + count;

                int panelX = GobalData.pictureDefaultValueSettings.x;
                int panelY = GobalData.pictureDefaultValueSettings.y;
                // Weather panels start at 339 by 133 instead of the default picture size.
                // OnGetPanelInitXYWH may then change all four values through ref.
                int panelW = 339;
                int panelH = 133;

                OnGetPanelInitXYWH(programTreeNode, ref panelX, ref panelY, ref panelW, ref panelH);


                if (nCloseResult == 0)
                {
                    // PictureNode branch: the panel data sits on node.Obj and the display timing
                    // goes into one PictureUnitType item added below.
                    LedshowYQ.Model.PictureNode node = new LedshowYQ.Model.PictureNode();

                    // Default location fields. area_id and the other values travel with node.Obj
                    // into OnCreateWeaterStruct further down.
                    node.Obj.area = "北京";
                    node.Obj.area_id = "WX4FBXXFKE4F";
                    // A true default setting maps to 0 and false to 1; the database and particle
                    // handlers use the same mapping.
                    node.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 0 : 1;
                    node.Obj.city = "北京";
                    node.Obj.city_alias = "";
                    node.Obj.city_enable = 1;
                    node.Obj.comfort_index_enable = 0;
                    node.Obj.county = "北京";
                    node.Obj.data_source = "中国";
                    node.Obj.display_mode = "1";
                	node.Obj.display_style = "1";
                    node.Obj.dressing_index_enable = 0;
                    // Only SimplifiedChinese selects Microsoft YaHei; every other language,
                    // TraditionalChinese included, gets Arial.
                    node.Obj.font = GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese ? "Microsoft YaHei" : "Arial";
                	node.Obj.font_bold = 0;
                	node.Obj.font_color = GlobalHelper.OnConvertColorToString(Color.White, "#FF00FF00");
                    node.Obj.font_italic = 0;
                    node.Obj.font_size = 12;
                    node.Obj.font_underline = 0;
                    node.Obj.name = name;
                    // This identifier is the key passed to LedScreen.AddWeatherObj and stored in
                    // the Broder's association_panel.
                    node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    node.Obj.window_type = 5;
                    node.Obj.x = panelX;
                	node.Obj.y = panelY;
                    node.Obj.w = panelW;
                    node.Obj.h = panelH;
                    node.Obj.icon_w = 24;
                    node.Obj.icon_h = 24;
                    node.Obj.icon_enable = 1;
                    node.Obj.temperature_enable = 1;
                    node.Obj.weather_enable = 1;
                    node.Obj.weather_quality_enable = 1;
                    node.Obj.wind_direction_enable = 0;
                    node.Obj.comfort_index_enable = 0;
                	node.Obj.morning_exercise_index_enable = 0;
                    // z_order comes from OnGetTreeNodeName, so the panel is stacked according to
                    // the count of panels in this program.
                    node.Obj.z_order = n;
                    node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                    node.Obj.temperature_unit = 0;

                    // The single picture unit carries effect, speed, stay time and file
                    // information for this panel type.
                    Alrerel.Xml.PictureUnitType pictureUnit = new Alrerel.Xml.PictureUnitType();
                    pictureUnit.display_effects = 0;
                    // The second protocol stores 16 directly. Other screens store 1 and get 15
                    // added in the AddWeatherObj call, so both send 16 while the saved value
                    // differs.
                    if(ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    	pictureUnit.display_speed = 16;
                    else
                    	pictureUnit.display_speed = 1;
                    pictureUnit.file = "";
                    pictureUnit.order = 0;
                    pictureUnit.pixel_speed = 1;
                    pictureUnit.stay_time = 1;
                    pictureUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // The file path is the resource folder plus this unit's own identifier and
                    // ".bmp", giving each unit a distinct file name, while file itself stays
                    // empty.
                    pictureUnit.file_path = GobalData.projectResourcePicPath + pictureUnit.unique_identifier + ".bmp";
                    node.Obj.Items.Add(pictureUnit);

                    // Links the model back to the program model it is about to join.
                    node.Parent = programInfoNode;

                    // Each weather panel gets a companion BroderType. Its association_panel holds
                    // the panel's identifier, and the panel's broder_key holds the Broder's
                    // identifier, so each side can find the other.
                    Alrerel.Xml.BroderType broderNodeType = new Alrerel.Xml.BroderType();
                    broderNodeType.association_panel = node.Obj.unique_identifier;
                    broderNodeType.name = "Broder";
                    broderNodeType.unique_identifier = GlobalHelper.OnCreateGuid();
                    broderNodeType.transparency = 100;
                    LedshowYQ.Model.BroderNode broderNode = new LedshowYQ.Model.BroderNode(broderNodeType);

                    node.Obj.broder_key = broderNodeType.unique_identifier;

                    // The panel is appended and the Broder inserted at index 0 in both Children
                    // and Obj.Items by the same steps, which keeps the two lists in the same
                    // order. In an empty program the result is Broder first, panel second.
                    ProgramInfoNode.Children.Add(node);
                    ProgramInfoNode.Obj.Items.Add(node.Obj);
                    ProgramInfoNode.Children.Insert(0, broderNode);
                    ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                    weatherNode.Text = node.Obj.name;
                    // Image index 18 marks weather nodes in both branches, whichever model type
                    // backs them.
                    weatherNode.ImageIndex = 18;
                    weatherNode.SelectedImageIndex = 18;
                    weatherNode.Tag = node;
                    programTreeNode.Nodes.Add(weatherNode);

                    // Set before the LedScreen call below, so the project counts as changed even
                    // if that call throws.
                    programSaved = false;

                    bool chineseCity = false;
                    // chineseCity is false only when the UI language is Simplified or Traditional
                    // Chinese and data_source is "China" or "中国". With the defaults set above, a
                    // Chinese UI yields false and any other language yields true.
                    if ((GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.TraditionalChinese)
                        && (node.Obj.data_source.Equals("China") || node.Obj.data_source.Equals("中国")))
                    {
                        chineseCity = false;	//标识为中国城市			
                    }
                    else
                    {
                        //城市为Other国外城市
                        chineseCity = true;
                    }

                    // OnCreateWeaterStruct turns the model and the flag into the WeathterAreaData
                    // struct that LedScreen receives by pointer.
                    Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData temperatureArea = LedshowYQ.Utils.UtiltsHelper.OnCreateWeaterStruct(node.Obj, chineseCity, true);

                    // The unmanaged block is sized exactly to the struct. StructureToPtr copies
                    // the struct into it with fDeleteOld false, because a freshly allocated block
                    // holds nothing to release.
                    IntPtr mempicTemperature = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData)));
                    Marshal.StructureToPtr(temperatureArea, mempicTemperature, false);
                    // The rectangle goes as left, top, right, bottom, so a 339 by 133 panel at
                    // (10, 20) gives right 349 and bottom 153. Transparency is scaled to 0..1, so
                    // 80 becomes 0.8f.
                    if (!(screentreenode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second))
                        LedScreen.AddWeatherObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                node.Obj.unique_identifier, node.Obj.x, node.Obj.y,
                                                node.Obj.x + node.Obj.w, node.Obj.y + node.Obj.h,
                                                (float)(node.Obj.transparency / 100.0), node.Obj.z_order, mempicTemperature,
                                                pictureUnit.display_effects, 15 + pictureUnit.display_speed, pictureUnit.stay_time);
                    else
                        LedScreen.AddWeatherObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                node.Obj.unique_identifier, node.Obj.x, node.Obj.y,
                                                node.Obj.x + node.Obj.w, node.Obj.y + node.Obj.h,
                                                (float)(node.Obj.transparency / 100.0), node.Obj.z_order, mempicTemperature,
                                                pictureUnit.display_effects, pictureUnit.display_speed, pictureUnit.stay_time);
                    // The block is freed as soon as AddWeatherObj returns, so the pointer is valid
                    // only for that call.
                    Marshal.FreeHGlobal(mempicTemperature);
                }
                else if (nCloseResult == 1)
                {

                    // WeatherNode branch: same defaults as the PictureNode branch, but
                    // display_effects, display_speed and stay_time are set on node.Obj and there
                    // is no picture unit.
                    LedshowYQ.Model.WeatherNode node = new LedshowYQ.Model.WeatherNode();

                    node.Obj.area = "北京";
                    node.Obj.area_id = "WX4FBXXFKE4F";
                    node.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 0 : 1;
                    node.Obj.city = "北京";
                    node.Obj.city_alias = "";
                    node.Obj.city_enable = 1;
                    node.Obj.comfort_index_enable = 0;
                    node.Obj.county = "北京";
                    node.Obj.data_source = "中国";
                    node.Obj.display_mode = "1";
                	node.Obj.display_style = "1";
                    node.Obj.dressing_index_enable = 0;
                    node.Obj.font = GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese ? "Microsoft YaHei" : "Arial";
                	node.Obj.font_bold = 0;
                    node.Obj.font_color = GlobalHelper.OnConvertColorToString(Color.White, "#FF00FF00");
                    node.Obj.font_italic = 0;
                    node.Obj.font_size = 12;
                    node.Obj.font_underline = 0;
                    node.Obj.name = name;
                    node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    node.Obj.window_type = 5;
                    node.Obj.x = panelX;
                    node.Obj.y = panelY;
                    node.Obj.w = panelW;
                    node.Obj.h = panelH;
                    node.Obj.icon_w = 24;
                    node.Obj.icon_h = 24;
                    node.Obj.icon_enable = 1;
                    node.Obj.temperature_enable = 1;
                    node.Obj.weather_enable = 1;
                    node.Obj.weather_quality_enable = 1;
                    node.Obj.wind_direction_enable = 0;
                    node.Obj.comfort_index_enable = 0;
                	node.Obj.morning_exercise_index_enable = 0;
                    node.Obj.z_order = n;
                    node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                    node.Obj.temperature_unit = 0;
                    node.Obj.display_effects = 0;
                    // Same speed rule as the other branch: 16 is stored for the second protocol,
                    // otherwise 1 is stored and sent as 15 + 1 = 16.
                    if(ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    	node.Obj.display_speed = 16;
                    else
                    	node.Obj.display_speed = 1;
                    node.Obj.stay_time = 1;

                    // Links the model back to the program model before it is added to the
                    // program's lists.
                    node.Parent = programInfoNode;


                    // Same companion Broder as in the PictureNode branch, cross-linked through
                    // association_panel and broder_key.
                    Alrerel.Xml.BroderType broderNodeType = new Alrerel.Xml.BroderType();
                    broderNodeType.association_panel = node.Obj.unique_identifier;
                    broderNodeType.name = "Broder";
                    broderNodeType.unique_identifier = GlobalHelper.OnCreateGuid();
                    broderNodeType.transparency = 100;
                    LedshowYQ.Model.BroderNode broderNode = new LedshowYQ.Model.BroderNode(broderNodeType);

                    node.Obj.broder_key = broderNodeType.unique_identifier;

                    // Identical ordering to the other branch: panel appended, Broder placed first
                    // in both lists.
                    ProgramInfoNode.Children.Add(node);
                    ProgramInfoNode.Obj.Items.Add(node.Obj);
                    ProgramInfoNode.Children.Insert(0, broderNode);
                    ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                    weatherNode.Text = node.Obj.name;
                    weatherNode.ImageIndex = 18;
                    weatherNode.SelectedImageIndex = 18;
                    weatherNode.Tag = node;
                    programTreeNode.Nodes.Add(weatherNode);

                    programSaved = false;

                    bool chineseCity = false;
                    // With data_source fixed to "中国" above, this flag depends only on whether the
                    // UI language is one of the two Chinese variants.
                    if ((GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.SimplifiedChinese || GobalData.languageTypeEnum == LedshowYQ.Language.LanguageTypeEnum.TraditionalChinese)
                        && (node.Obj.data_source.Equals("China") || node.Obj.data_source.Equals("中国")))
                    {
                        chineseCity = false;	//标识为中国城市			
                    }
                    else
                    {
                        //城市为Other国外城市
                        chineseCity = true;
                    }

                    Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData temperatureArea = LedshowYQ.Utils.UtiltsHelper.OnCreateWeaterStruct(node.Obj, chineseCity, true);

                    // Same allocate, copy, call and free sequence as the PictureNode branch, with
                    // timing read from node.Obj.
                    IntPtr mempicTemperature = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData)));
                    Marshal.StructureToPtr(temperatureArea, mempicTemperature, false);

                    // Non-second protocols add 15 to the stored speed of 1, as in the other
                    // branch.
                    if(!(screentreenode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second))
                        LedScreen.AddWeatherObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                node.Obj.unique_identifier, node.Obj.x, node.Obj.y,
                                                node.Obj.x + node.Obj.w, node.Obj.y + node.Obj.h,
                                                (float)(node.Obj.transparency / 100.0), node.Obj.z_order, mempicTemperature,
                                                node.Obj.display_effects, 15 + node.Obj.display_speed, node.Obj.stay_time);
                    else
                        LedScreen.AddWeatherObj(GobalData.MainForm.ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                node.Obj.unique_identifier, node.Obj.x, node.Obj.y,
                                                node.Obj.x + node.Obj.w, node.Obj.y + node.Obj.h,
                                                (float)(node.Obj.transparency / 100.0), node.Obj.z_order, mempicTemperature,
                                                node.Obj.display_effects, node.Obj.display_speed, node.Obj.stay_time);
                    // Releases the struct copy once LedScreen has taken it.
                    Marshal.FreeHGlobal(mempicTemperature);

                }
                // Moving the selection to the new node means a further add resolves at level 3 to
                // this same program.
                LeftView.treePanelView.programTreeView.SelectedNode = weatherNode;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and nothing is rethrown, so steps finished
                // before the failure stay in place.
                logger.ErrorFormat("OnAddWeatherClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /*
         * 添加数据库控件
         * */
        private void OnAddDB(object sender, EventArgs e)
        {
            // Same try-and-log pattern as the weather handler.
            try
            {
                TreeNode curNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode DBNode = new TreeNode();

                TreeNode programTreeNode = null;
                LedshowYQ.Model.ScreenNode screentreenode = null;
                LedshowYQ.Model.ProgramInfoNode programInfoNode = null;

                // Same level 2 and level 3 resolution as the weather handler; other levels, or no
                // selection, show a message and stop.
                if (curNode != null)
                {
                    if (curNode.Level == 2)
                    {
                        programTreeNode = curNode;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Tag;
                    }
                    else if (curNode.Level == 3)
                    {
                        programTreeNode = curNode.Parent;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Parent.Tag;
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

                // A false result stops the add before a name, z-order or model is produced.
                if (!OnCheckAddPanel(programInfoNode, screentreenode.Obj.device_type, false))
                {
                    return;
                }


			    int count;
                // Counted under "Database", so database panels get their own numbering, such as
                // the localized name followed by "-1".
                int n = OnGetTreeNodeName(programTreeNode, 3, "Database", out count);
                string name = GobalData.allcatalog.GetString("Database") + "-" + count;

                int panelX = GobalData.pictureDefaultValueSettings.x;
                int panelY = GobalData.pictureDefaultValueSettings.y;
                // Unlike weather, the starting size comes from the default picture settings before
                // OnGetPanelInitXYWH adjusts it.
                int panelW = GobalData.pictureDefaultValueSettings.w;
                int panelH = GobalData.pictureDefaultValueSettings.h;

                OnGetPanelInitXYWH(programTreeNode, ref panelX, ref panelY, ref panelW, ref panelH);

                // A database panel gets only position, size, z-order, transparency, name and
                // identifier; unlike weather and colourful text, it gets no Broder.
                LedshowYQ.Model.DatabaseNode node = new LedshowYQ.Model.DatabaseNode();
                node.Obj.x = panelX;
                node.Obj.y = panelY;
                node.Obj.w = panelW;
                node.Obj.h = panelH;
                node.Obj.z_order = n;
                node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                // Same mapping as elsewhere: a true default setting gives 0 and false gives 1.
                node.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 0 : 1;
                node.Obj.name = name;
                node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                node.Parent = programInfoNode;
                // Appended to both Children and Obj.Items with no Broder, so it lands after any
                // existing items.
                ProgramInfoNode.Children.Add(node);
                ProgramInfoNode.Obj.Items.Add(node.Obj);

                DBNode.Text = node.Obj.name;
                // Image index 23 marks database nodes in the tree.
                DBNode.ImageIndex = 23;
                DBNode.SelectedImageIndex = 23;
                DBNode.Tag = node;
                programTreeNode.Nodes.Add(DBNode);
                // Set before AddDBObj, which registers the panel under ScreenNode.DisplayKey with
                // its name and rectangle as x, y, x+w, y+h.
                programSaved = false;


                //添加到当前播放节目中
                LedScreen.AddDBObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                node.Obj.unique_identifier, node.Obj.name, node.Obj.x, node.Obj.y,
                                                node.Obj.x + node.Obj.w, node.Obj.y + node.Obj.h,
                                                (float)(node.Obj.transparency / 100.0), node.Obj.z_order);

                // Selecting the new node keeps the next add in this same program, since a level 3
                // selection resolves to its parent.
                LeftView.treePanelView.programTreeView.SelectedNode = DBNode;
            }
            catch (Exception ex)
            {
                // Logged with the handler name so failures can be told apart from the other add
                // handlers.
                logger.ErrorFormat("OnAddDB >> ERROR>{0:s}", ex.Message);
            }
        }

        /*
         * 添加多字段控件
         * */
        private void OnAddColorful(object sender, EventArgs e)
        {
            // Same try-and-log pattern as the other handlers.
            try
            {
                //添加多彩字
                TreeNode curNode = LeftView.treePanelView.programTreeView.SelectedNode;
                // This tree node is named as soon as the name is known, before its model exists.
                TreeNode multipleArea = new TreeNode();

                TreeNode programTreeNode = null;
                LedshowYQ.Model.ScreenNode screentreenode = null;
                LedshowYQ.Model.ProgramInfoNode programInfoNode = null;

                if (curNode != null)
                {
                    if (curNode.Level == 2)
                    {
                        programTreeNode = curNode;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Tag;
                    }
                    else if (curNode.Level == 3)
                    {
                        programTreeNode = curNode.Parent;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Parent.Tag;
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
                // A false result from OnCheckAddPanel stops the add before any name or model is
                // made.
                if (!OnCheckAddPanel(programInfoNode, screentreenode.Obj.device_type, false))
                {
                    return;
                }


			    int count;
                // Counted under "Colorful words", so these panels are numbered separately from the
                // other panel types.
                int n = OnGetTreeNodeName(programTreeNode, 3, "Colorful words", out count);
                string name = GobalData.allcatalog.GetString("Colorful words") + "-" + count;
                multipleArea.Text = name;

                int panelX = GobalData.pictureDefaultValueSettings.x;
                int panelY = GobalData.pictureDefaultValueSettings.y;
                int panelW = GobalData.pictureDefaultValueSettings.w;
                int panelH = GobalData.pictureDefaultValueSettings.h;

                OnGetPanelInitXYWH(programTreeNode, ref panelX, ref panelY, ref panelW, ref panelH);

                // bg_transparency is fixed at 1 here rather than taken from the default setting,
                // and colorful_enable is switched on.
                LedshowYQ.Model.ColorTextNode multipleTextNode = new LedshowYQ.Model.ColorTextNode();
                multipleTextNode.Obj.bg_transparency = 1;
                multipleTextNode.Obj.x = panelX;
                multipleTextNode.Obj.y = panelY;
                multipleTextNode.Obj.w = panelW;
                multipleTextNode.Obj.h = panelH;
                multipleTextNode.Obj.name = name;
                multipleTextNode.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                multipleTextNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                multipleTextNode.Obj.z_order = n;
                multipleTextNode.Obj.colorful_enable = 1;

                multipleTextNode.Parent = programInfoNode;

                // The colourful-text panel gets the same cross-linked Broder as the weather
                // panels.
                Alrerel.Xml.BroderType broderNodeType = new Alrerel.Xml.BroderType();
                broderNodeType.association_panel = multipleTextNode.Obj.unique_identifier;
                broderNodeType.name = "Broder";
                broderNodeType.unique_identifier = GlobalHelper.OnCreateGuid();
                broderNodeType.transparency = 100;
                LedshowYQ.Model.BroderNode broderNode = new LedshowYQ.Model.BroderNode(broderNodeType);

                multipleTextNode.Obj.broder_key = broderNodeType.unique_identifier;

                // Panel appended and Broder put first, mirrored in Children and Obj.Items so both
                // lists keep the same order.
                ProgramInfoNode.Children.Add(multipleTextNode);
                ProgramInfoNode.Obj.Items.Add(multipleTextNode.Obj);
                ProgramInfoNode.Children.Insert(0, broderNode);
                ProgramInfoNode.Obj.Items.Insert(0, broderNode.Obj);

                // Image index 27 marks colourful-text nodes.
                multipleArea.ImageIndex = 27;
                multipleArea.SelectedImageIndex = 27;
                multipleArea.Tag = multipleTextNode;
                programTreeNode.Nodes.Add(multipleArea);

                // Registered through AddPicObj with its name, using the same right and bottom
                // arithmetic as the other handlers.
                LedScreen.AddPicObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                                multipleTextNode.Obj.unique_identifier, multipleTextNode.Obj.x, multipleTextNode.Obj.y,
                                                multipleTextNode.Obj.x + multipleTextNode.Obj.w, multipleTextNode.Obj.y + multipleTextNode.Obj.h,
                                                (float)(multipleTextNode.Obj.transparency / 100.0), multipleTextNode.Obj.z_order,
                                                multipleTextNode.Obj.name);

                // Here programSaved is cleared after the LedScreen call, so a throw from AddPicObj
                // leaves it unchanged.
                LeftView.treePanelView.programTreeView.SelectedNode = multipleArea;

                programSaved = false;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the handler returns normally to the UI.
                logger.ErrorFormat("OnAddColorful >> ERROR>{0:s}", ex.Message);
            }
        }


        /*
         * 添加粒子图形控件
         * */
        private void OnAddAnimationBG(object sender, EventArgs e)
        {
            // Same try-and-log pattern as the other handlers.
            try
            {
                //添加粒子图形
                TreeNode curNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode pictureArea = new TreeNode();

                TreeNode programTreeNode = null;
                LedshowYQ.Model.ScreenNode screentreenode = null;
                LedshowYQ.Model.ProgramInfoNode programInfoNode = null;

                // Same level 2 and level 3 resolution; other levels, or no selection, show a
                // message and stop.
                if (curNode != null)
                {
                    if (curNode.Level == 2)
                    {
                        programTreeNode = curNode;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Tag;
                    }
                    else if (curNode.Level == 3)
                    {
                        programTreeNode = curNode.Parent;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Parent.Tag;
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

                // The add is refused before any model is built if OnCheckAddPanel returns false.
                if (!OnCheckAddPanel(programInfoNode, screentreenode.Obj.device_type, false))
                {
                    return;
                }
			    
			    int count;
                // Counted under "Background", which gives particle panels their own numbering.
                int n = OnGetTreeNodeName(programTreeNode, 3, "Background", out count);
                string name = GobalData.allcatalog.GetString("Background") + "-" + count;
                pictureArea.Text = name;

                int panelX = GobalData.pictureDefaultValueSettings.x;
                int panelY = GobalData.pictureDefaultValueSettings.y;
                int panelW = GobalData.pictureDefaultValueSettings.w;
                int panelH = GobalData.pictureDefaultValueSettings.h;

                OnGetPanelInitXYWH(programTreeNode, ref panelX, ref panelY, ref panelW, ref panelH);

                // The particle panel starts with effect 3, size 10, speed 6, density 2, picture 3
                // moving "top"; no Broder is created for it.
                LedshowYQ.Model.AnimationNode pictureControlNode = new LedshowYQ.Model.AnimationNode();
                pictureControlNode.Obj.bg_transparency = GobalData.pictureDefaultValueSettings.bg_transparency == true ? 0 : 1;
                pictureControlNode.Obj.x = panelX;
                pictureControlNode.Obj.y = panelY;
                pictureControlNode.Obj.w = panelW;
                pictureControlNode.Obj.h = panelH;
                pictureControlNode.Obj.name = name;
                pictureControlNode.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                pictureControlNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                pictureControlNode.Obj.display_effects = 3;		//动画类型
                pictureControlNode.Obj.display_size = 10;		//动画粒子大小
                pictureControlNode.Obj.display_speed = 6;		//动画粒子速度
                pictureControlNode.Obj.display_density = 2;		//动画粒子浓度
                pictureControlNode.Obj.direction = "top";		//动画方向
                pictureControlNode.Obj.display_pic = 3;			//动画物体图片
                pictureControlNode.Obj.color = "0";				//动画颜色
                pictureControlNode.Obj.z_order = n;
                // taper is stored in the model but not passed to AddParticleObj below.
                pictureControlNode.Obj.taper = 10;

                pictureControlNode.Parent = programInfoNode;

                // Appended to both lists without a Broder, so it follows any existing items.
                ProgramInfoNode.Children.Add(pictureControlNode);
                ProgramInfoNode.Obj.Items.Add(pictureControlNode.Obj);

                // Image index 28 marks particle-background nodes.
                pictureArea.ImageIndex = 28;
                pictureArea.SelectedImageIndex = 28;
                pictureArea.Tag = pictureControlNode;
                programTreeNode.Nodes.Add(pictureArea);

                // Converts the stored direction text into the integer that AddParticleObj takes.
                int direction = GobalData.OnGetAnimationDirection(pictureControlNode.Obj.direction);
                // The picture number is padded to two digits and picks the file type: 3 gives
                // "03.png" and 46 or above gives ".gif", as in "46.gif". Values of three digits
                // are not shortened.
                string pngPath = AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\" + pictureControlNode.Obj.display_pic.ToString().PadLeft(2, '0') + (pictureControlNode.Obj.display_pic >= 46 ? ".gif" : ".png");
                // Besides the rectangle and scaled transparency, the image path, effect, speed,
                // density, size and direction are passed straight from the model.
                LedScreen.AddParticleObj(ScreenNode.DisplayKey, programInfoNode.Obj.unique_identifier, pictureControlNode.Obj.unique_identifier, "",
                                                pictureControlNode.Obj.x, pictureControlNode.Obj.y, pictureControlNode.Obj.x + pictureControlNode.Obj.w, pictureControlNode.Obj.y + pictureControlNode.Obj.h,
                                                (float)(pictureControlNode.Obj.transparency / 100.0), pictureControlNode.Obj.z_order, pngPath,
                                                pictureControlNode.Obj.display_effects, pictureControlNode.Obj.display_speed,
                                                pictureControlNode.Obj.display_density, pictureControlNode.Obj.display_size, direction);
                // Selection moves to the new node, so a repeated add targets the same program.
                LeftView.treePanelView.programTreeView.SelectedNode = pictureArea;

                // Cleared after the LedScreen call, so an exception from AddParticleObj leaves the
                // saved flag unchanged.
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Logged with the handler name; nothing is rethrown.
                logger.ErrorFormat("OnAddAnimationBG >> ERROR>{0:s}", ex.Message);
            }
        }

        /*
         * 添加动态
         * 由主界面调用
         * */
        private void OnAddDynamic(object sender, EventArgs e)
        {
            // Same try-and-log pattern as the other handlers.
            try
            {
                TreeNode curNode = LeftView.treePanelView.programTreeView.SelectedNode;
                TreeNode pictureArea = new TreeNode();

                TreeNode programTreeNode = null;
                LedshowYQ.Model.ScreenNode screentreenode = null;
                LedshowYQ.Model.ProgramInfoNode programInfoNode = null;

                // Same level 2 and level 3 resolution; other levels, or no selection, show a
                // message and stop.
                if (curNode != null)
                {
                    if (curNode.Level == 2)
                    {
                        programTreeNode = curNode;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Tag;
                    }
                    else if (curNode.Level == 3)
                    {
                        programTreeNode = curNode.Parent;
                        screentreenode = (LedshowYQ.Model.ScreenNode)(curNode.Parent.Parent).Tag;
                        programInfoNode = (LedshowYQ.Model.ProgramInfoNode)curNode.Parent.Tag;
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

                // The only handler here that passes true as the third argument to OnCheckAddPanel.
                if (!OnCheckAddPanel(programInfoNode, screentreenode.Obj.device_type, true))
                {
                    return;
                }

				int count;
                // Counted under "Dynamic", so dynamic panels are numbered separately.
                int n = OnGetTreeNodeName(programTreeNode, 3, "Dynamic", out count);
                string name = GobalData.allcatalog.GetString("Dynamic") + "-" + count;
                pictureArea.Text = name;

                int panelX = GobalData.pictureDefaultValueSettings.x;
                int panelY = GobalData.pictureDefaultValueSettings.y;
                int panelW = GobalData.pictureDefaultValueSettings.w;
                int panelH = GobalData.pictureDefaultValueSettings.h;

                OnGetPanelInitXYWH(programTreeNode, ref panelX, ref panelY, ref panelW, ref panelH);

                // The dynamic panel starts with an empty path and empty update_frequency,
                // window_type 1 and run_mode "3".
                LedshowYQ.Model.DynamicNode node = new LedshowYQ.Model.DynamicNode();
                node.Obj.x = panelX;
                node.Obj.y = panelY;
                node.Obj.w = panelW;
                node.Obj.h = panelH;
                node.Obj.name = name;
                node.Obj.path = "";
                node.Obj.transparency = GobalData.pictureDefaultValueSettings.transparency;
                node.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                node.Obj.window_type = 1;
                node.Obj.z_order = n;
                // relative_program stores the program's order as text, so order 2 gives "2". It is
                // read from ProgramInfoNode, not the local programInfoNode.
                node.Obj.relative_program = ProgramInfoNode.Obj.order.ToString();
                node.Obj.run_mode = "3";
                node.Obj.update_frequency = "";

                // Links the model back to the program model before it joins that program's lists.
                node.Parent = programInfoNode;

                // Appended to both lists without a Broder.
                ProgramInfoNode.Children.Add(node);
                ProgramInfoNode.Obj.Items.Add(node.Obj);

                // Image index 34 marks dynamic nodes.
                pictureArea.ImageIndex = 34;
                pictureArea.SelectedImageIndex = 34;
                pictureArea.Tag = node;
                programTreeNode.Nodes.Add(pictureArea);

                // Registered as a picture object with its name, with the rectangle given as x, y,
                // x+w, y+h and transparency scaled to 0..1.
                LedScreen.AddPicObj(ScreenNode.DisplayKey,
                    programInfoNode.Obj.unique_identifier,
                    node.Obj.unique_identifier,
                    node.Obj.x,
                    node.Obj.y,
                    node.Obj.x + node.Obj.w,
                    node.Obj.y + node.Obj.h,
                    (float)(node.Obj.transparency / 100.0),
                    node.Obj.z_order,
                    node.Obj.name);
                // Selecting the new node keeps further adds within this program.
                LeftView.treePanelView.programTreeView.SelectedNode = pictureArea;
                programSaved = false;
            }
            catch (Exception ex)
            {
                // Logged with the handler name; the handler returns normally after a failure.
                logger.ErrorFormat("OnAddDynamic >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
	}
}
