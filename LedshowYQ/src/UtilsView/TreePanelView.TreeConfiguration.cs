/*
 * Builds and reloads the program tree for this control from the screen model in GobalData, and
 * writes that model back to the group file. The constructor localizes the control twice and wires
 * the tree's drag events. StartUp stores the group file path and calls Config, which rebuilds the
 * tree level by level: groups, then screens, then a bulletin, then programs, and finally each
 * program's areas. The static Print* helpers each handle one area type. They give the area a new
 * identifier when it has none or when copyFile is set, repoint borders that referred to the old
 * identifier, and pass a type-specific image index to Print. GobalData.ScreenNodes,
 * GobalData.MainForm and SaveGroupPath are shared across these methods, so StartUp has to run
 * before OnSave.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using UIA.Utils;
using log4net;
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.PopView;
using XPTable.Models;
using System.Globalization;
using Alrerel.Utils.Helper;
using LedshowYQ.Utils;
using Alrerel.DBUtils;

namespace LedshowYQ.UtilsView
{
    /// <summary>
    /// 树形界面视图
    /// </summary>
    public partial class TreePanelView : UserControl
    {
        /// <summary>
        /// Base value for the message number below.
        /// </summary>
        public const int USER = 0x400;

        /// <summary>
        /// 0x400 plus 130 gives 1154 (0x482). As a public const its value is compiled into any
        /// caller that uses it, so changing it means rebuilding those callers.
        /// </summary>
        public const int WM_IMGAGEUPDATE = USER + 130;

        /// <summary>
        /// StartUp sets this before Config runs, and Config reads the screen file from it. OnSave
        /// writes to it, so StartUp must have run for a save to go back to the loaded file.
        /// </summary>
        public string SaveGroupPath
        {
            get;
            set;
        }

        /// <summary>
        /// Backing field for SelectNode. Config sets it to null at the start of every rebuild, and
        /// OnAddPanel appends to its Children, so it must be set again after a rebuild before
        /// OnAddPanel is called.
        /// </summary>
        private AbstractTreeNode selectedTreeItem;

        /// <summary>
        /// 最后选定的屏幕Node
        /// </summary>
        public AbstractTreeNode SelectNode
        {
            get { return selectedTreeItem; }
            set { selectedTreeItem = value; }
        }

        private ScreenNode selectedSN;

        /// <summary>
        /// 发送时，正在发的屏幕对象
        /// </summary>
        public ScreenNode OldSelectedScreenNode
        {
            get;
            private set;
        }

        /// <summary>
        /// 当前右侧窗口视图
        /// </summary>
        public UserControl SelectedPropView
        {
            get;
            set;
        }

        /// <summary>
        /// 删除视频时视图
        /// </summary>
        public VideoView1 OldSelectedVideoPropView
        {
            get;
            private set;
        }

        /// <summary>
        /// 记录Before视图
        /// </summary>
        public UserControl OldSelectedUserControl
        {
            get;
            private set;
        }

        /// <summary>
        /// 配置树 复制节点
        /// </summary>
        public ProgramInfoNode OldSelectedProgramNode
        {
            get;
            private set;
        }

        /// <summary>
        /// 边框样式
        /// </summary>
        internal IList<string> BroderStrs
        {
            get;
            private set;
        }

        private Dictionary<string, LoadPrintArea> PrintRunners;

        private Dictionary<string, LoadArea> runners;

        /// <summary>
        /// The tree that Config fills. The constructor points both ImageList and StateImageList at
        /// areaImageList, so image indexes such as 0, 1 and 5 and state indexes 3 and 4 all refer
        /// to the same list.
        /// </summary>
        internal TreeView programTreeView;

        internal ImageList areaImageList;
        
        /// <summary>
        /// The one store passed to both Revert/Localize pairs in the constructor.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        private System.ComponentModel.IContainer components = null;

        public TreePanelView()
        {
            InitializeComponent();

            // 设备en_US
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // Localization runs in two passes, first under "en" and then under the current
            // language. Each pass calls Revert with the same store before Localize is called
            // again.
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            // CurrentLanguage is stored with an underscore and rewritten to the hyphen form
            // CultureInfo takes, so "zh_CN" becomes "zh-CN". The UI culture stays set on the
            // calling thread after the constructor returns.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
            Localizer.Revert(this, store);
            Localizer.Localize(this, GobalData.allcatalog, store);

            #region Init GUI
            programTreeView.Dock = DockStyle.Fill;
            // CheckBoxes stays off. Checked state is shown instead through StateImageIndex 3 or 4,
            // which Config sets, and TreeNode.Checked is kept in step with it.
            programTreeView.CheckBoxes = false;
            programTreeView.HideSelection = false;
            programTreeView.ImageList = this.areaImageList;
            programTreeView.StateImageList = this.areaImageList;

            // Begin->TreeView到Listview的拖放支持
            this.SuspendLayout();
            // AllowDrop must be true for the tree to raise DragEnter, DragOver and DragDrop.
            // ItemDrag fires when a drag starts from a node.
            this.programTreeView.AllowDrop = true;
            this.programTreeView.HideSelection = false;
            this.programTreeView.ItemDrag += new ItemDragEventHandler(this.OnTreeViewItemDrag);
            this.programTreeView.DragEnter += new DragEventHandler(this.OnTreeViewDragEnter);
            this.programTreeView.DragOver += new DragEventHandler(this.OnTreeViewDragOver);
            this.programTreeView.DragDrop += new DragEventHandler(this.OnTreeViewDragDrop);
            // End->TreeView到Listview的拖放支持
            this.ResumeLayout(false);
            #endregion
            // The border style names are built once here and exposed read-only inside the assembly
            // through BroderStrs.
            this.BroderStrs = InitBorderStyle();
        }
        #region 配置界面
        /// <summary> 
        /// 读取分组文件，加载Grid视图
        /// </summary>
        public void StartUp(string groupPath, bool isReplayLoad, bool isCheckNetworkMode, bool isCheckFileExist, out string errorMeg, string treesKey = "")
        {
            try
            {
                // The path is stored before Config runs because Config reads the screen file from
                // SaveGroupPath.
                SaveGroupPath = groupPath;
                // Config takes the three flags in a different order than StartUp does, and they
                // are passed by position. A new flag has to be placed to match Config's signature.
                Config(isCheckFileExist, isCheckNetworkMode, isReplayLoad, out errorMeg, treesKey);
            }
            catch (Exception ex)
            {
                // Config clears errorMeg and catches its own exceptions. This handler sets the
                // message only for exceptions raised outside Config's own catch.
                errorMeg = ex.Message;
                logger.ErrorFormat("StartUp >> ERROR>{0:s}", ex.Message);
            }
        }

        public void OnAddPanel(AbstractTreeNode item)
        {
            // Appends to the children of the node last stored in SelectNode. That node must be
            // set, because Config leaves it null after a rebuild.
            this.selectedTreeItem.Children.Add(item);
        }

        public void OnRemovePanel(AbstractTreeNode item)
        {

        }

        /// <summary>
        /// 保存分组文件
        /// </summary>        
        public void OnSave(bool rotation = false)
        {
            // Passes the whole GobalData.ScreenNodes list to the file at SaveGroupPath, along with
            // every model change Config made: new identifiers, is_checked values rewritten to 1
            // and inserted default programs. The rotation flag is passed through unchanged.
            GobalData.NodeHelpers.WriteToFile(this.SaveGroupPath, GobalData.ScreenNodes, GobalData.ProjectPath, true, rotation);
        }

        /// <summary>
        /// 配置树形界面
        /// </summary>
        private void Config(bool isCheckFileExist, bool isCheckNetworkMode, bool isReplayLoad, out string errorMeg, string treesKey = "")
        {
            // errorMeg is set here and never changed later in Config, so its failures reach
            // callers only through the log.
            errorMeg = "";
            try
            {
                // Every call rebuilds the tree from scratch. spn holds the screen node to select
                // once the tree is built.
                this.selectedTreeItem = null;
                TreeNode spn = null;
                this.programTreeView.Nodes.Clear();

                //读取屏幕文件信息
                int spncount = 0;
                // The file is re-read only when isReplayLoad is set or the cached list is null or
                // empty. Otherwise the in-memory model is shown again, edits included. For
                // example, StartUp with isReplayLoad false and a loaded project redraws without
                // touching the disk.
                if (isReplayLoad || GobalData.ScreenNodes == null || GobalData.ScreenNodes.Count <= 0)
                    GobalData.ScreenNodes = GobalData.NodeHelpers.ReadScreenProgramFromFile(SaveGroupPath, GobalData.ProjectPath);

                // When the file yields nothing, the tree stays empty and errorMeg stays empty, and
                // only an info line is logged.
                if (GobalData.ScreenNodes == null || GobalData.ScreenNodes.Count <= 0)
                {
                    logger.InfoFormat("Config >> ReadScreenProgramFromFile>{0:s}", "error");
                    return;
                }

                // Only the first root of ScreenNodes is walked; its children are the groups, each
                // cast to GroupNode, so any other child type there throws and Config logs and
                // stops.
                if (GobalData.ScreenNodes[0].Children.Count <= 1)
                {
                    // With no groups at all a screen is created through OnCreateScreen and the
                    // method returns without building the tree; the screen type it returns is not
                    // used here.
                    if (GobalData.ScreenNodes[0].Children.Count == 0)
                    {
                        ScreenType tempST = GobalData.xmlHelper.OnCreateScreen(null, 0, 0, 9304, "", this.programTreeView, true, 1, "", 0);
                        return;
                    }
                    // 只有一个分组且没有屏数据 直接退出
                    if (GobalData.ScreenNodes[0].Children[0].Children.Count <= 0)
                        return;
                }
                
                // Each group becomes a top-level tree node; group nodes are added to the tree only
                // after all their screens are processed, or immediately when the group has no
                // children.
                for (int sg = 0; sg < GobalData.ScreenNodes[0].Children.Count(); sg++)
                {
                    GroupNode gp = (GroupNode)GobalData.ScreenNodes[0].Children[sg];
                    // Group nodes use image 0. Tag links each tree node to its model node, and the
                    // same is done below for screens, bulletins and programs.
                    TreeNode spnTN = new TreeNode(gp.Name);
                    // Groups, screens and programs missing an identifier get a new GUID here, so
                    // the later expand-by-key match and selected-screen match have a value to
                    // compare.
                    if (string.IsNullOrEmpty(gp.Obj.unique_identifier))
                        gp.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    spnTN.ImageIndex = 0;
                    spnTN.SelectedImageIndex = 0;
                    spnTN.Tag = gp;
                    // is_checked is read as a tri-state: 0 unchecked (state image 3), 1 checked
                    // (state image 4), and any other value is rewritten to 1 on the model and
                    // shown checked.
                    if (gp.Obj.is_checked == 0)
                    {

                        spnTN.StateImageIndex = 3;
                        spnTN.Checked = false;
                    }
                    else if (gp.Obj.is_checked == 1)
                    {
                        spnTN.StateImageIndex = 4;
                        spnTN.Checked = true;
                    }
                    else
                    {
                        gp.Obj.is_checked = 1;
                        spnTN.StateImageIndex = 4;
                        spnTN.Checked = true;
                    }
                    // Groups go into the tree in loop order, so an empty group added here keeps
                    // its position among the other groups.
                    if (gp.Children.Count <= 0)
                    {
                        this.programTreeView.Nodes.Add(spnTN);
                        continue;
                    }
                    //加载屏幕
                    foreach (object sn in gp.Children)
                    {
                        // Only ScreenNode children of a group become screen nodes; anything else
                        // is passed over.
                        if (!(sn is ScreenNode))
                        {
                            continue;
                        }
                        ScreenNode screenNode = (ScreenNode)sn;
                        if (string.IsNullOrEmpty(screenNode.Obj.unique_identifier))
                            screenNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                        // When file checks are on, a screen whose scan_path exists neither under
                        // ProjectPath nor under ProjectPath plus projectPath is skipped:
                        // remaining screens and groups are still added.
                        if (isCheckFileExist)
                        {
                            if (!File.Exists(GobalData.ProjectPath + screenNode.Obj.scan_path))
                            {
                                if (!File.Exists(GobalData.ProjectPath + GobalData.projectPath + screenNode.Obj.scan_path))
                                {
                                    continue;
                                }
                            }
                        }
                        TreeNode tn = new TreeNode(screenNode.Name);

                        // Image choice for screens: cross_flag 1 wins (39), else binding_status
                        // 1000 (36), else 1; the offline variants below are each one higher (40,
                        // 37, 2).
                        tn.ImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                        tn.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                        tn.Tag = screenNode;

                        //增加TIP
                        tn.ToolTipText = screenNode.Obj.seq_id + ";" + screenNode.Obj.ip;
                        // treesKey is a ';' separated list of unique identifiers; an empty string
                        // yields one empty entry, which matches nothing since every screen has an
                        // identifier by now.
                        string[] spnKeys = treesKey.Split(';');
                        foreach (string spnKey in spnKeys)
                        {
                            // Equals here is an ordinal, case-sensitive comparison, so a key that
                            // differs from the identifier only in case does not expand the screen.
                            if (spnKey.Equals(screenNode.Obj.unique_identifier))
                            {
                                // ExpandAll on a node not yet in a tree marks it expanded; it
                                // takes effect once the node is added.
                                tn.ExpandAll();
                            }
                        }
                        //SDK 加载屏幕
                        if (isCheckNetworkMode)
                        {
                            // Only network_mode 1 screens query the socket table by upper-cased
                            // seq_id; a zero handle means no live connection and switches to the
                            // offline image set.
                            if (screenNode.Obj.network_mode == 1)
                            {
                                YBSocketInfo info = new YBSocketInfo();
                                bool exist = false;
                                int findSockInfoIndex = -1;
                                info = GobalData.Commsock.GetSockInfoByPID(screenNode.Obj.seq_id.ToUpper(), ref findSockInfoIndex, ref exist);
                                if (info.dwhand == 0)
                                {
                                    tn.ImageIndex = screenNode.Obj.cross_flag == 1 ? 40 : screenNode.Obj.binding_status == 1000 ? 37 : 2;
                                    tn.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 40 : screenNode.Obj.binding_status == 1000 ? 37 : 2;
                                }
                                else
                                {
                                    tn.ImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                                    tn.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                                }
                            }
                            else
                            {
                                // A screen whose network_mode is not 1 keeps the online image set
                                // even when network checks are on.
                                tn.ImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                                tn.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 39 : screenNode.Obj.binding_status == 1000 ? 36 : 1;
                            }
                        }
                        // The same tri-state rule as for groups applies: any value other than 0 or
                        // 1 is written back to the screen model as 1.
                        if (screenNode.Obj.is_checked == 0)
                        {

                            tn.StateImageIndex = 3;
                            tn.Checked = false;
                        }
                        else if (screenNode.Obj.is_checked == 1)
                        {
                            tn.StateImageIndex = 4;
                            tn.Checked = true;
                        }
                        else
                        {
                            screenNode.Obj.is_checked = 1;
                            tn.StateImageIndex = 4;
                            tn.Checked = true;
                        }
                        // A duplicate screen is skipped before it is counted, selected or given
                        // children, so spncount counts only screens actually shown.
                        bool check = false;
                        // The duplicate check looks only at screens already added to this group.
                        // The same seq_id and ip in two different groups are both shown.
                        foreach (TreeNode temptn in spnTN.Nodes)
                        {
                            if (temptn.ToolTipText.Equals(tn.ToolTipText))
                            {
                                check = true;
                                break;
                            }
                        }
                        if (check)
                            continue;
                        spnTN.Nodes.Add(tn);

                        #region 分区

                        // 加载选中的屏幕
                        if (GobalData.MainForm != null && GobalData.MainForm.ScreenNode != null &&
                            screenNode.Obj.unique_identifier == GobalData.MainForm.ScreenNode.Obj.unique_identifier)
                        {
                            // If more than one shown screen matches the main form's screen, the
                            // last one reached is selected.
                            spn = tn;
                        }

                        // spncount above 1 turns on the main form's group-send status label at the
                        // end.
                        spncount++;

                        TreeNode dl;
                        //加载字幕标签
                        if (screenNode.Bulletins != null && screenNode.Bulletins.Items.Count > 0)
                        {
                            BulletinType bulletinType = screenNode.Bulletins.Items[0];
                            dl = new TreeNode(bulletinType.name);
                            dl.ImageIndex = 41;
                            dl.SelectedImageIndex = 41;
                            dl.Tag = bulletinType;
                            // The tri-state rule again; a bulletin whose value is neither 0 nor 1
                            // is rewritten to 1.
                            if (bulletinType.is_checked == 0)
                            {

                                dl.StateImageIndex = 3;
                                dl.Checked = false;
                            }
                            else if (bulletinType.is_checked == 1)
                            {
                                dl.StateImageIndex = 4;
                                dl.Checked = true;
                            }
                            else
                            {
                                bulletinType.is_checked = 1;
                                dl.StateImageIndex = 4;
                                dl.Checked = true;
                            }
                            tn.Nodes.Add(dl);
                        }

                        ScreenProgramType pspn;
                        // A screen with no programs gets one default program: created, added to
                        // the screen's XML items, then inserted into the node tree, so the model
                        // and tree stay in step. The saved file only changes when OnSave runs.
                        if (screenNode.Children == null || screenNode.Children.Count <= 0)
                        {
                            pspn = GobalData.xmlHelper.OnCreateProgram(screenNode.Obj, 0);
                            screenNode.Obj.Items.Add(pspn);
                            // screenNode is passed by ref. If the call replaces it, the rest of
                            // this iteration works on the returned node.
                            ProgramInfoNode infoNode = GobalData.xmlHelper.OnInsertProgram(ref screenNode, pspn);
                            dl = new TreeNode(pspn.name);
                            dl.ImageIndex = 5;
                            dl.SelectedImageIndex = 5;
                            dl.Tag = infoNode;
                            // The default program's is_checked follows the same tri-state rule and
                            // is rewritten to 1 if needed.
                            if (infoNode.Obj.is_checked == 0)
                            {

                                dl.StateImageIndex = 3;
                                dl.Checked = false;
                            }
                            else if (infoNode.Obj.is_checked == 1)
                            {
                                dl.StateImageIndex = 4;
                                dl.Checked = true;
                            }
                            else
                            {
                                infoNode.Obj.is_checked = 1;
                                dl.StateImageIndex = 4;
                                dl.Checked = true;
                            }
                            tn.Nodes.Add(dl);
                            // The default-program branch skips the area loading below, since the
                            // new program has no areas yet.
                            continue;
                        }

                        // 加载分区
                        foreach (object node in screenNode.Children)
                        {
                            // Only ProgramInfoNode children of a screen become program nodes, and
                            // only these have their areas loaded.
                            if (!(node is ProgramInfoNode))
                            {
                                continue;
                            }
                            ProgramInfoNode pin = (ProgramInfoNode)node;

                            // A program that has no identifier gets a new GUID before its node is
                            // built.
                            if (string.IsNullOrEmpty(pin.Obj.unique_identifier))
                                pin.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                            dl = new TreeNode(pin.Name);
                            // Shared programs use image 24, others 5.
                            if (pin.Obj.program_share)
                            {
                                dl.ImageIndex = 24;
                                dl.SelectedImageIndex = 24;
                            }
                            else
                            {
                                dl.ImageIndex = 5;
                                dl.SelectedImageIndex = 5;
                            }
                            // Unlike other nodes, a program whose is_checked is neither 0 nor 1 is
                            // left as is, and the tree node keeps the default state image and
                            // Checked false.
                            if (pin.Obj.is_checked == 0)
                            {

                                dl.StateImageIndex = 3;
                                dl.Checked = false;
                            }
                            else if (pin.Obj.is_checked == 1)
                            {
                                dl.StateImageIndex = 4;
                                dl.Checked = true;
                            }

                            dl.Tag = pin;
                            // The program node goes under its screen first, and dl is then passed
                            // as the parent for area loading.
                            tn.Nodes.Add(dl);

                            //绘制图片
                            GobalData.MainForm.OnRefreshAreaOrderByTreeNode(pin);

                            //触发需要动态绘图 过滤分区类型
                            OnLoadProgramTreeNode(dl, pin, isCheckFileExist, false);
                        }
                    }
                    #endregion

                    this.programTreeView.Nodes.Add(spnTN);
                }
                //加载完毕

                if (spn != null)
                    this.programTreeView.SelectedNode = spn;
                else
                    foreach (TreeNode temp in programTreeView.Nodes)
                    {
                        // Fallback selection: the first group that has child nodes gets its first
                        // screen selected. With an empty G1 and a G2 holding S1 and S2, S1 is
                        // chosen. Setting SelectedNode raises the TreeView's selection events.
                        if (temp.Nodes.Count > 0)
                        {
                            programTreeView.SelectedNode = temp.Nodes[0];
                            break;
                        }
                    }
                // The video view in use is recorded here, or cleared when the right-hand view is
                // something else.
                this.OldSelectedVideoPropView = this.SelectedPropView is VideoView1 ? ((VideoView1)this.SelectedPropView) : null;
                // spncount runs across all groups, so one screen in each of two groups also counts
                // as more than one.
                if (spncount > 1)
                {
                    GobalData.MainForm.groupSendStatusLabel.Visible = true;
                }
                else
                {
                    GobalData.MainForm.groupSendStatusLabel.Visible = false;
                }

                // If nothing was selected, for example when every group is empty, this throws and
                // only the log records it.
                this.programTreeView.SelectedNode.ExpandAll();
            }
            catch (Exception ex)
            {
                // Any exception ends the rebuild with the tree only partly built, and only the
                // message is logged.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }
        }

        // 配置图片属性
        private static void PrintPic(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // The cast below throws for any node that is not a PictureNode, and the catch logs it,
            // so such a node is neither re-identified nor passed to Print.
            try
            {
                LedshowYQ.Model.PictureNode picNode = (LedshowYQ.Model.PictureNode)node;
                // With copyFile set, the area gets a new identifier even if it already had one.
                // Any border in the same program whose association_panel held the old identifier,
                // say "A", is repointed to the new GUID, so the border stays attached to the area.
                if (string.IsNullOrEmpty(picNode.Obj.unique_identifier) || copyFile)
                {
                    string old_uuid = picNode.Obj.unique_identifier;
                    picNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Borders are looked up in the program's XML Items, not in its child nodes.
                    foreach (object obj in pin.Obj.Items)
                    {
                        if ((obj is BroderType))
                        {
                            BroderType broder = (BroderType)obj;
                            // old_uuid may be empty here but is never null at this call when the
                            // model holds "", since Equals is called on it; a null identifier
                            // would throw and be logged.
                            if (old_uuid.Equals(broder.association_panel))
                            {
                                broder.association_panel = picNode.Obj.unique_identifier;
                            }
                        }
                    }
                }
                if (isCheckFileExist)
                {
                    // Menu-type picture areas keep all their units; other types drop units whose
                    // file cannot be found after path correction.
                    if (picNode.Obj.window_type != YBPanelTypeN.Window_Type_Menu)
                    {
                        List<PictureUnitType> puts = new List<PictureUnitType>();
                        foreach (PictureUnitType putObj in picNode.Obj.Items)
                        {
                            PictureUnitType put = putObj;
                            // The path returned by UtiltsHelper.OnCheckFileExist is what gets
                            // tested. The unit's file_path is kept unchanged when the unit
                            // survives.
                            string path = UtiltsHelper.OnCheckFileExist(put.file_path);
                            if (File.Exists(path))
                            {
                                puts.Add(put);
                            }
                        }
                        // Items is cleared and refilled rather than edited while it is enumerated,
                        // which would throw.
                        picNode.Obj.Items.Clear();

                        for (int j = 0; j < puts.Count; j++)
                        {
                            picNode.Obj.Items.Add(puts[j]);
                        }
                    }
                }

                // Only plain picture, 3D picture and menu windows reach Print, with indexes 6, 7
                // and 18. Any other window type is re-identified and filtered but not passed to
                // Print.
                if (picNode.Obj.window_type == YBPanelTypeN.Window_Type_Picture)
                {
                    Print(picNode, spnTN, 6);
                }
                else if (picNode.Obj.window_type == YBPanelTypeN.Window_Type_3DPicture)
                {
                    Print(picNode, spnTN, 7);
                }
                else if (picNode.Obj.window_type == YBPanelTypeN.Window_Type_Menu)
                {
                    Print(picNode, spnTN, 18);
                }
                // Files are copied after the image is drawn, so Print uses the old paths and the
                // units then point at the copied files.
                if (copyFile)
                {
                    // foreach is fine here because only each unit's file_path is changed, not the
                    // list itself.
                    foreach (PictureUnitType pictureUnitType in picNode.Obj.Items)
                    {
                        PictureUnitType put = pictureUnitType;
                        // The path that OnCopyFile returns replaces the unit's file_path.
                        string path = GobalData.MainForm.OnCopyFile(put.file_path);
                        put.file_path = path;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintPic >> ERROR>{0:s}", ex.Message);
            }
        }

        // 配置weather属性
        private static void PrintWeather(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Same renewal and border repointing as for pictures. A cast failure is caught and
            // logged.
            try
            {
                LedshowYQ.Model.WeatherNode weatherNode = (LedshowYQ.Model.WeatherNode)node;
                if (string.IsNullOrEmpty(weatherNode.Obj.unique_identifier) || copyFile)
                {
                    string oldUuid = weatherNode.Obj.unique_identifier;
                    weatherNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                    foreach (object obj in pin.Obj.Items)
                    {
                        if ((obj is BroderType))
                        {
                            BroderType broder = (BroderType)obj;
                            if (oldUuid.Equals(broder.association_panel))
                            {
                                broder.association_panel = weatherNode.Obj.unique_identifier;
                            }
                        }
                    }
                }

                // Every weather area is passed to Print with index 18, whatever its window type.
                Print(weatherNode, spnTN, 18);
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("PrintWeather >> ERROR>{0:s}", ex.Message);
            }
        }

        //配置video属性
        private static void PrintVideo(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // This method has no try/catch, so a wrong node type or a null identifier throws back
            // to the caller.
            LedshowYQ.Model.VideoNode videoNode = (LedshowYQ.Model.VideoNode)node;
            //修正本地视频连贯屏
            if (videoNode.Obj.clone_mode != CloneConnectType.Clone_Mode_False)
            {
                if (string.IsNullOrEmpty(videoNode.Obj.unique_identifier) || copyFile)
                {
                    string old_uuid = videoNode.Obj.unique_identifier;
                    videoNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();

                    // Clone parts store "parentId+ownGuid"; every part whose prefix is the old
                    // parent identifier is moved to the new one with a fresh suffix. For example
                    // "A+x" becomes "B+y" when A is replaced by B.
                    foreach (AbstractTreeNode obj in pin.Children)
                    {
                        if (obj is VideoNode)
                        {
                            VideoNode vn = (VideoNode)obj;
                            // Only parts, those with Clone_Mode_False, are re-parented. The cloned
                            // video itself, and any other clone, is skipped.
                            if (vn.Obj.clone_mode == CloneConnectType.Clone_Mode_False)
                            {
                                // An identifier without '+' splits into itself, so a plain part
                                // moves only if its whole identifier equals old_uuid.
                                string[] otemp = vn.Obj.unique_identifier.Split('+');
                                if (otemp[0].Equals(old_uuid))
                                {
                                    vn.Obj.unique_identifier = videoNode.Obj.unique_identifier + '+' +
                                                               GlobalHelper.OnCreateGuid();
                                }
                            }
                        }
                    }

                    // Border links are repointed after the parts, using the video's new
                    // identifier.
                    foreach (object obj in pin.Obj.Items)
                    {
                        if ((obj is BroderType))
                        {
                            BroderType broder = (BroderType)obj;
                            if (old_uuid.Equals(broder.association_panel))
                            {
                                broder.association_panel = videoNode.Obj.unique_identifier;
                            }
                        }
                    }
                }
            }
            // video_type 1 draws with image 26, 2 with 25, anything else with 8.
            if (videoNode.Obj.video_type == 1)
            {
                Print(videoNode, spnTN, 26);
            }
            else if (videoNode.Obj.video_type == 2)
            {
                Print(videoNode, spnTN, 25);
            }
            else
            {
                Print(videoNode, spnTN, 8);
            }
        }

        // 配置time属性
        private static void PrintTime(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // No try/catch here either; a node that is not a TimeNode throws to the caller.
            LedshowYQ.Model.TimeNode timeNode = (LedshowYQ.Model.TimeNode)node;
            // Same identifier renewal and border repointing as the other area types.
            if (string.IsNullOrEmpty(timeNode.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = timeNode.Obj.unique_identifier;
                timeNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = timeNode.Obj.unique_identifier;
                        }
                    }
                }
            }
            // Time areas of other window types are re-identified but not drawn.
            if (timeNode.Obj.window_type == YBPanelTypeN.Window_Type_Time)
            {
                Print(timeNode, spnTN, 9);
            }
            else if (timeNode.Obj.window_type == YBPanelTypeN.Window_Type_DateOnly)
            {
                Print(timeNode, spnTN, 11);
            }
        }

        // 配置clock属性

        private static void PrintClock(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // A node that is not a ClockNode throws to the caller, since nothing here catches.
            LedshowYQ.Model.ClockNode clockNode = (LedshowYQ.Model.ClockNode)node;
            // The identifier is renewed before the background is filled in, so a copied clock gets
            // both a new identifier and, if it had none, the default background.
            if (string.IsNullOrEmpty(clockNode.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = clockNode.Obj.unique_identifier;
                clockNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = clockNode.Obj.unique_identifier;
                        }
                    }
                }
            }
            // A preset clock style with no background gets the bundled image named by its style
            // number, e.g. style 3 gives image\clock\3.png under the app folder; an existing
            // bg_pic is kept.
            if (clockNode.Obj.clock_style > 0 && string.IsNullOrEmpty(clockNode.Obj.bg_pic))
            {
                string bgName = Convert.ToString(clockNode.Obj.clock_style) + ".png";
                string baseDir = AppDomain.CurrentDomain.BaseDirectory + @"image\clock\";
                bgName = baseDir + bgName;
                clockNode.Obj.bg_pic = bgName;
            }

            // Every clock area is passed to Print with index 10 after its background is settled.
            Print(clockNode, spnTN, 10);
        }

        // 配置countdown属性
        private static void PrintCountDown(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Countdown areas follow the shared pattern with no type-specific filtering. A wrong
            // node type throws to the caller.
            LedshowYQ.Model.CountDownNode countDownNode = (LedshowYQ.Model.CountDownNode)node;
            if (string.IsNullOrEmpty(countDownNode.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = countDownNode.Obj.unique_identifier;
                countDownNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = countDownNode.Obj.unique_identifier;
                        }
                    }
                }
            }

            // Every countdown area is passed to Print with index 12.
            Print(countDownNode, spnTN, 12);
        }

        // 配置sensor属性
        private static void PrintSensor(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // No try/catch; a node that is not a SensorNode throws to the caller.
            LedshowYQ.Model.SensorNode snNode = (LedshowYQ.Model.SensorNode)node;
            // Unknown sensor types fall back to image 20.
            int findex = 20;
            // Renewal happens before the sensor type is read, so every sensor is re-identified
            // when needed, whatever its type.
            if (string.IsNullOrEmpty(snNode.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = snNode.Obj.unique_identifier;
                snNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = snNode.Obj.unique_identifier;
                        }
                    }
                }
            }
            // physicalType is compared against each SensorTypeValue in turn. For example, the
            // humidity type gives 14, PM10 gives 31 and CH4 gives 48.
            if (snNode.Obj.physicalType == (int)SensorTypeValue.温度传感器)
            {
                findex = 13;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.湿度传感器)
            {
                findex = 14;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.风力传感器)
            {
                findex = 15;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.噪声传感器)
            {
                findex = 16;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.PM2_5传感器)
            {
                findex = 17;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.PM10传感器)
            {
                findex = 31;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.CO2传感器)
            {
                findex = 32;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.CO传感器)
            {
                findex = 33;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.HCHO传感器)
            {
                findex = 29;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.TVOC传感器)
            {
                findex = 30;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.H2S传感器)
            {
                findex = 35;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.O3传感器)
            {
                findex = 42;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.O2气体传感器)
            {
                findex = 43;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.气压传感器)
            {
                findex = 46;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.海拔传感器)
            {
                findex = 47;
            }
            else if (snNode.Obj.physicalType == (int)SensorTypeValue.CH4传感器)
            {
                findex = 48;
            }
            else
            {
                findex = 20;
            }
            Print(snNode, spnTN, findex);
        }

        // 配置数据库属性
        private static void PrintDB(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Database areas follow the shared pattern: renew the identifier when it is missing or
            // copyFile is set, and repoint matching borders.
            LedshowYQ.Model.DatabaseNode db = (LedshowYQ.Model.DatabaseNode)node;
            if (string.IsNullOrEmpty(db.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = db.Obj.unique_identifier;
                db.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = db.Obj.unique_identifier;
                        }
                    }
                }
            }

            // Every database area is passed to Print with index 23.
            Print(db, spnTN, 23);
        }

        // 配置animation属性
        private static void PrintAnimation(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Animation areas follow the same pattern; a wrong node type throws to the caller.
            LedshowYQ.Model.AnimationNode an = (LedshowYQ.Model.AnimationNode)node;
            if (string.IsNullOrEmpty(an.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = an.Obj.unique_identifier;
                an.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = an.Obj.unique_identifier;
                        }
                    }
                }
            }

            // Every animation area is passed to Print with index 28.
            Print(an, spnTN, 28);
        }


        // 配置color text属性
        private static void PrintColorText(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist,
            TreeNode spnTN, bool copyFile)
        {
            // Colour text areas renew their identifier and border links like the others, then copy
            // files only when copyFile is set.
            ColorTextNode texNode = (ColorTextNode)node;
            if (string.IsNullOrEmpty(texNode.Obj.unique_identifier) || copyFile)
            {
                string old_uuid = texNode.Obj.unique_identifier;
                texNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                foreach (object obj in pin.Obj.Items)
                {
                    if ((obj is BroderType))
                    {
                        BroderType broder = (BroderType)obj;
                        if (old_uuid.Equals(broder.association_panel))
                        {
                            broder.association_panel = texNode.Obj.unique_identifier;
                        }
                    }
                }
            }
            // Only colourful picture units carry a file to copy; other items are left as they are.
            if (copyFile)
            {
                // An indexed loop over Items. Only the file field of each matching unit is
                // replaced, so the list itself is never modified.
                for (int k1 = 0; k1 < texNode.Obj.Items.Count; k1++)
                {
                    if (texNode.Obj.Items[k1] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType put =
                            (PictureColorfulUnitType)texNode.Obj.Items[k1];
                        // The copied file's path, as returned by OnCopyFile, replaces the unit's
                        // file.
                        string path = GobalData.MainForm.OnCopyFile(put.file);
                        put.file = path;
                    }
                }
            }

            // Print is called after copying, so it sees the copied paths. This is the reverse of
            // the picture areas' order.
            Print(texNode, spnTN, 27);
        }

        //3d 动态
        private static void PrintDynamic(AbstractTreeNode node, ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN,
            bool copyFile)
        {
            // The cast throws to the caller for any node that is not a DynamicNode.
            LedshowYQ.Model.DynamicNode dnode = (LedshowYQ.Model.DynamicNode)node;
            // Dynamic areas get a new identifier without repointing borders, so a border linked to
            // the old identifier keeps it.
            if (string.IsNullOrEmpty(dnode.Obj.unique_identifier) || copyFile)
            {
                dnode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
            }

            // Every dynamic area is passed to Print with index 34.
            Print(dnode, spnTN, 34);
        }
        #endregion
    }
}
