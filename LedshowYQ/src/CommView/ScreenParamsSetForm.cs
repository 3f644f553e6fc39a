/*
 * Edits the project's groups and screens in a dialog. A tree of groups and screens sits on the
 * left, and tabs on the right show the selected screen's name, series, model, IP, size, rotation
 * and cross mode, plus native scan, connection and cross panels hosted in panels of this form. The
 * constructor fills the series and model lists, Config rebuilds the tree from the shared node
 * collection and selects a screen, and OnTreeChangeSelect loads that screen into every control.
 * Edits are written straight into the selected ScreenType, while setting parameters or reading
 * them back runs as a BackgroundWorker job through GroupSetupUtils, whose notices feed the status
 * bar. The isConfig flag is the shared guard that keeps handlers from reacting to the form's own
 * control writes, and closing saves every node and closes the native forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.ObjectModel;
using log4net;
using GNU.Gettext.WinForms;
using Alrerel.Xml;
using Alrerel.Utils.Helper;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using LedshowYQ.GlobalView;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;

namespace LedshowYQ.CommView
{
    /// <summary>
    /// Settings dialog for screen groups and their controllers. The tree on the left holds groups
    /// at level 0 and screens at level 1, and node Tag values are GroupNode or ScreenNode objects.
    /// Most handlers cast the Tag by level, so a node at any other depth would break those casts.
    /// </summary>
    public class ScreenParamsSetForm : Form
    {
        /// <summary>
        /// 宽度间隔
        /// </summary>
        private const int WIDTH_INTERVAL = 16;
        /// <summary>
        /// 高度间隔
        /// </summary>
        private const int HEIGHT_INTERVAL = 16;
        /// <summary>
        /// 连接卡宽
        /// </summary>
        private const int CONNECTION_GRID_WIDTH = 60;
        /// <summary>
        /// 连接卡高
        /// </summary>
        private const int CONNECTION_GRID_HEIHGT = 40;

        /// <summary>
        /// 设置最大宽
        /// </summary>
        private const ushort Max_HA = 1024 * 2;  //每个端口的最大宽
        /// <summary>
        /// 设置最大高
        /// </summary>
        private const ushort Max_VA = 1024 * 1; //每个端口的最大高
        /// <summary>
        /// 设置最大高
        /// </summary>
        private const ushort Max_VA_Resolution = 1080 * 1; //每个端口的最大高
        /// <summary>
        /// 下一步的增量
        /// </summary>
        private const ushort Txc_Default_Height_Increment = 32;
        /// <summary>
        /// 设置出厂默认高度
        /// </summary>
        private const ushort Txc_Default_Height = 1024;
        /// <summary>
        /// 设置出厂默认高度
        /// </summary>
        private const ushort Txc_Port_Default_Height = 512;
        /// <summary>
        /// 单个接收卡的情况下最大可设置的高度
        /// </summary>
        private const ushort Txc_Port_SingleRxc_MaxHeight = 384;
        /// <summary>
        /// 单端口默认面积
        /// </summary>
        private const uint Def_Txc_SINGLE_PORT_AREA = 640 * 1024;
        /// <summary>
        /// 单端口最大面积
        /// </summary>
        private const uint Max_Txc_SINGLE_PORT_AREA = 1024 * 2048;

        /// <summary>
        /// 第一个版本的发送卡CLK
        /// </summary>
        private const ushort Txc_FirstVersion_Clk = 108;//54*2
        /// <summary>
        /// 第一个版本的发送卡高度
        /// </summary>
        private const ushort Txc_FirstVersion_Max_VA = 1024;

        /// <summary>
        /// Shared log4net logger. Most handlers catch their own exceptions and write only the
        /// message text here, then carry on, so a failing step usually shows up only in the log.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(ScreenParamsSetForm));

        /// <summary>
        /// Guard flag. While it is true, selection, size, rotation, model and cross handlers ignore
        /// events, because the code itself is filling controls. Every path that sets it must clear
        /// it, or the form stops reacting to the user.
        /// </summary>
        private bool isConfig;
        /// <summary>
        /// Set to true at the end of construction and to false after an automatic screen search in
        /// OnAutoAddScreenClick.
        /// </summary>
        private bool isReloadForm;
        /// <summary>
        /// Cleared and refilled each time the tree is rebuilt. It therefore holds the sizes as they
        /// were at the last Config or reload, not when the dialog first opened.
        /// </summary>
        private IList<ScreenType> oldScreenTypes;
        /// <summary>
        /// Passed to OnScreenDeleteProgramNode by OnRefreshXSerDll. That method returns at once on
        /// null, which is the value OnTreeChangeSelect gives this field when nothing is selected.
        /// </summary>
        private XmlElement m_selScreen;
        /// <summary>
        /// Device-list XML entry for the selected screen's model, found by device type, or by type
        /// 11352 when the barcode marks V2.1. Size limits, fold support, port count and the native
        /// panel parameters are all read from it, so it must be looked up again before any of those
        /// reads after the selection or model changes.
        /// </summary>
        private XmlElement m_curDevice_element;
        /// <summary>
        /// Working fold layout for long screens: total width and height, fold count, and the width
        /// and height of each fold. Selection seeds it from the stored screen,
        /// Set_Default_LongDisplayFold adjusts it, and the LongDisplay dialog may replace it.
        /// OnSetupParametersClick checks it and writes it back, and the worker receives it when
        /// fold_type is 1.
        /// </summary>
        private GobalData.srt_LongDisplayFold m_srtLongDisplayFold;
        /// <summary>
        /// Public result flag read by the caller after the dialog closes. It becomes true when a
        /// parameter set reports success, or when the selected screen's width or height differs
        /// from its clone taken at the last tree load.
        /// </summary>
        public bool isChangeScreenSize;
        /// <summary>
        /// Screen the dialog was opened for, and afterwards the last screen loaded by
        /// OnTreeChangeSelect. OnLoadGroupTreeView selects the tree node whose unique_identifier
        /// matches it, and OnFormClosing compares its size.
        /// </summary>
        public ScreenNode m_curSel_ybcreen;
        /// <summary>
        /// When false, OnFormClosing cancels the close and the Close button returns without doing
        /// anything. The constructor sets it to true.
        /// </summary>
        private bool canClose;
        /// <summary>
        /// Communication helper that performs the set and readback jobs. Its notice event is wired
        /// to OnCommShowNoticeMessage, so progress text and the success result come back to this
        /// form.
        /// </summary>
        private GroupSetupUtils setupUtils;
        /// <summary>
        /// Shared project collection. Element 0 is the root whose Children are GroupNode objects,
        /// each holding ScreenNode children. Group deletion removes from screenNodes[0].Children,
        /// and OnSaveGroupNodeInfo saves this whole collection.
        /// </summary>
        private ObservableCollection<AbstractTreeNode> screenNodes;
        /// <summary>
        /// Model node behind the selected tree node, kept in step by OnTreeChangeSelect. Most
        /// handlers cast it to ScreenNode, so with a group selected those casts throw and are only
        /// logged.
        /// </summary>
        private AbstractTreeNode selectedTreeItem;
        /// <summary>
        /// One worker for both set and readback jobs. IsBusy checks before RunWorkerAsync keep a
        /// second job from starting while one is still running.
        /// </summary>
        private BackgroundWorker bgWorker;

        /// <summary>
        /// Holds the original control texts for Localizer, so Revert can restore them before
        /// Localize applies another language.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// Mode value from the caller. Config shows the barcode dialog when it is 2, and the set,
        /// readback and data-group paths keep the current communication password only when it is 3.
        /// </summary>
        private int m_nAdvance = 0;
        /// <summary>
        /// Handle of the native cross-screen panel hosted in pnl_CrossScreen. It is zero until
        /// first created and is then reused for every screen. Any non-zero panel handle makes
        /// OnTreeChangeSelect push the selected screen's device data to the native side.
        /// </summary>
        private IntPtr m_RxcCrossScreen = IntPtr.Zero;
        /// <summary>
        /// Handle of the native connection panel in pnl_Connection. It is created only once the
        /// connection tab is the selected tab and the model reports send ports, or by
        /// OnRefreshXSerDll.
        /// </summary>
        private IntPtr m_Rxcs_Connection = IntPtr.Zero;
        /// <summary>
        /// Handle of the native scan panel in pnl_Scan. It is created when the scan tab is
        /// selected, or unconditionally by OnRefreshXSerDll, and kept afterwards.
        /// </summary>
        private IntPtr m_Rxcs_Scan = IntPtr.Zero;
        /// <summary>
        /// Job description shared with the worker. ThreadType chooses set or readback, ScreenInfo
        /// is the screen node, and Hwnd is this form's window. Readback fills it by ref on the
        /// worker thread, and the completion handler then reads the results from it.
        /// </summary>
        private BrireLix.ScreenSendInfo m_screensendinfo = new BrireLix.ScreenSendInfo();
        /// <summary>
        /// Localized title captured after localization. Every title update appends a "(group /
        /// screen)" suffix to this text.
        /// </summary>
        private string baseFormText = "";
        /// <summary>
        /// Read by OnTreeChangeSelect to put the success text into setIPNoticLabel.
        /// OnResetButtonEnable clears that label on every call.
        /// </summary>
        private bool isSetIP = false;
        /// <summary>
        /// Starts true. When false, the next CheckedChanged of crossCheckBox came from code putting
        /// back the box after the user cancelled, and that event is swallowed.
        /// </summary>
        private bool isCheckChange = true;

        /// <summary>
        /// Localisation is applied first in "en" and then in the current language, so that the
        /// stored texts start from the English base. The language code replaces '_' with '-', for
        /// example zh_CN becomes zh-CN.
        /// </summary>
        public ScreenParamsSetForm(ObservableCollection<AbstractTreeNode> screenNodes, int nAdvance, ScreenNode ybscreen)
        {
            // Errors anywhere in setup are logged and swallowed, so construction itself never
            // throws to the caller.
            try
            {
                // isConfig stays true while the designer controls are created and the combos are
                // filled, so size, rotation, model and cross handlers fired by those writes return
                // early. It is cleared near the end of the constructor.
                isConfig = true;
                canClose = true;
                InitializeComponent();
                // CurrentUICulture is changed for the whole UI thread. After the second pass it
                // stays at the current language for the rest of the session.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                baseFormText = this.Text;
                // The base title is kept so that later updates can append "(group / screen)"
                // without stacking suffixes.
                this.Text = baseFormText + "   (" + ybscreen.Parent.Name + " / " + ybscreen.Obj.name + ")";

                // Layout is suspended while drag-and-drop and owner drawing are wired. AllowDrop
                // must be true, or the DragEnter, DragOver and DragDrop handlers never fire.
                this.SuspendLayout();
                treeview_ScreenList.AllowDrop = true;
                treeview_ScreenList.HideSelection = false;
                treeview_ScreenList.Dock = DockStyle.Fill;
                treeview_ScreenList.ItemDrag += OnTreeViewItemDrag;
                treeview_ScreenList.DragEnter += OnTreeViewDragEnter;
                treeview_ScreenList.DragOver += OnTreeViewDragOver;
                treeview_ScreenList.DragDrop += OnTreeViewDragDrop;
                // OwnerDrawText is paired with OnTreeViewDrawNode, which sets DrawDefault for
                // every node, so the system still draws the text.
                treeview_ScreenList.DrawMode = TreeViewDrawMode.OwnerDrawText;
                treeview_ScreenList.DrawNode += new DrawTreeNodeEventHandler(OnTreeViewDrawNode);
                this.ResumeLayout(false);


                // Starts false for each dialog, so the caller sees true only when something in
                // this session changed the size or completed a set.
                isChangeScreenSize = false;
                statusTotalProgress.Visible = false;
                oldScreenTypes = new List<ScreenType>();
                // One helper per form. OnSetupParametersClick creates another only if this
                // reference has become null.
                setupUtils = new GroupSetupUtils();
                setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);

                this.screenNodes = screenNodes;
                this.m_nAdvance = nAdvance;
                m_curSel_ybcreen = ybscreen;
                // The series handler is detached while the series list is filled and index 0
                // selected. That selection therefore does not run
                // OnControllerSeriesSelectedIndexChanged before any screen is loaded, and the
                // handler is reattached right after.
                controllerSeriesCmb.SelectedIndexChanged -= new EventHandler(OnControllerSeriesSelectedIndexChanged);
                controllerSeriesCmb.Items.Clear();
                // One entry per protocol-version node, shown as its translated protocol name.
                // Throughout the form the combo index is read as the series: 0, 1 or 2.
                foreach (XmlNode xmlNode in GobalData.ProtocolVersionListNode)
                {
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    if (xmlElement != null)
                    {
                        // A protocol node without the name attribute throws here, and the catch
                        // then skips the rest of construction.
                        string seriesName = xmlElement.Attributes[ProgramInfoXmlString.YB_Soft_device_list_protocol_name].Value;
                        controllerSeriesCmb.Items.Add(GobalData.allcatalog.GetString(seriesName));
                    }
                }
                // Series index 0 is always selected at startup. The model list below is filled for
                // that series, and OnTreeChangeSelect later chooses the real series.
                controllerSeriesCmb.SelectedIndex = 0;
                controllerSeriesCmb.SelectedIndexChanged += new EventHandler(OnControllerSeriesSelectedIndexChanged);

                // The model list is filled with the same three branches as
                // OnControllerSeriesSelectedIndexChanged. Because index 0 was just selected, only
                // the DeviceLists branch can run at this point.
                deviceTypeCmd.SelectedIndexChanged -= new EventHandler(OnDeviceTypeSelectedIndexChanged);
                deviceTypeCmd.Items.Clear();
                if (controllerSeriesCmb.SelectedIndex == 1)
                {
                    foreach (XmlNode xmlNode in GobalData.DeviceListsSecond)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            string deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName);
                        }
                    }

                    // With the BX prefix, compared after ToUpper here, the three extra model names
                    // are appended after the XML models. OnTreeChangeSelect relies on their being
                    // the last three items when it picks a model by counting back from the end.
                    if (GobalData.LoadPCPrefix.ToUpper().Equals("BX"))
                    {
                        deviceTypeCmd.Items.Add("OVP-Y5E");
                        deviceTypeCmd.Items.Add("BX-Y1SW");
                        deviceTypeCmd.Items.Add("BX-Y1M");
                    }
                }
                else if (controllerSeriesCmb.SelectedIndex == 2)
                {
                    // Series 2 lists the same models as series 1, each with "-YY" appended to its
                    // name.
                    foreach (XmlNode xmlNode in GobalData.DeviceListsSecond)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            string deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName + "-YY");
                        }
                    }
                }
                else if (controllerSeriesCmb.SelectedIndex == 0)
                {
                    // Series 0 lists models from DeviceLists. Series 1 and 2 use
                    // DeviceListsSecond.
                    foreach (XmlNode xmlNode in GobalData.DeviceLists)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            string deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName);
                        }
                    }
                }
                deviceTypeCmd.SelectedIndexChanged += new EventHandler(OnDeviceTypeSelectedIndexChanged);

                // Each -= before += keeps a handler from being attached twice. On this new worker
                // the removals find nothing.
                bgWorker = new BackgroundWorker();
                bgWorker.WorkerReportsProgress = true;
                // With cancellation unsupported, CancelAsync cannot be used, so a started job
                // always runs to its end.
                bgWorker.WorkerSupportsCancellation = false;
                bgWorker.DoWork -= new DoWorkEventHandler(OnDoWorkAnimate);
                bgWorker.DoWork += new DoWorkEventHandler(OnDoWorkAnimate);
                bgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnUpdatePropress);
                bgWorker.ProgressChanged += new ProgressChangedEventHandler(OnUpdatePropress);
                bgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
                bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunwWorkerCompleted);
                // From here on, handlers react to control changes again.
                isConfig = false;
                // The series combo is editable only for the "BX" prefix, compared here
                // case-sensitively.
                if (GobalData.LoadPCPrefix.Equals("BX"))
                {
                    seriesLabel.Enabled = true;
                    controllerSeriesCmb.Enabled = true;
                }
                else
                {
                    seriesLabel.Enabled = false;
                    controllerSeriesCmb.Enabled = false;
                }

                // Set once construction has got this far. OnAutoAddScreenClick clears it.
                isReloadForm = true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("ScreenParamsSetForm >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// Loads the tree from this.screenNodes, the collection given to the constructor, and takes
        /// only nAdvance from its arguments. It then applies the barcode dialog and the fixed-size
        /// combo for whatever screen the load selected.
        /// </summary>
        public void Config(ObservableCollection<AbstractTreeNode> screenNodes, int nAdvance, ScreenNode ybscreen)
        {
            try
            {
                // The flag does not stay raised for the whole method. OnLoadGroupTreeView lowers
                // it before its final selection, so that selection loads the page normally and the
                // rest of Config runs with isConfig false.
                isConfig = true;
                logger.Info("config begin");
                OnLoadGroupTreeView(this.screenNodes);
                logger.Info("config OnLoadGroupTreeView end");
                treeview_ScreenList.ExpandAll();
                logger.Info("config treeview_ScreenList.ExpandAll end");
                this.m_nAdvance = nAdvance;
                // A null selection means the load returned early or failed. Config then leaves the
                // size controls as they were.
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                if (cur_node == null)
                {
                    return;
                }

                // The cast relies on OnLoadGroupTreeView having selected a screen node, either the
                // remembered screen or the first screen of the first group.
                ScreenNode curScreen = (ScreenNode)cur_node.Tag;
                string timerStatus = "";
                // An auto_timing of 4444 means the state is unknown. 0 means closed, and any other
                // value means open.
                if (curScreen.Obj.auto_timing == 4444)
                {
                    timerStatus = GobalData.allcatalog.GetString("Unknown");
                }
                else
                {
                    timerStatus = curScreen.Obj.auto_timing == 0 ?
                        GobalData.allcatalog.GetString("Close") : GobalData.allcatalog.GetString("Open");
                }

                // Mode 2 opens the barcode dialog modally. It receives the screen by ref and the
                // tree, before the size controls are adjusted below.
                if (m_nAdvance == 2)
                {
                    BarcodeSetForm barcodeSetForm = new BarcodeSetForm();
                    barcodeSetForm.Text = GobalData.allcatalog.GetString("Set Barcode");
                    barcodeSetForm.Config(ref curScreen, treeview_ScreenList, false);
                    barcodeSetForm.TopMost = true;
                    barcodeSetForm.ShowDialog();
                }
                // Device 10840 picks its size from a fixed resolution list, tried as "w x h" and
                // then as "h x w". Other devices use free width and height boxes.
                if (curScreen.Obj.device_type == 10840)
                {
                    ylScreenSizeLabel.Visible = true;
                    ylScreenSizeComboBox.Visible = true;
                    lbl_Screen_W.Visible = false;
                    lbl_Screen_H.Visible = false;
                    // Treating index 0 as "no match" sends a first-entry match into the
                    // swapped-order retry as well.
                    ylScreenSizeComboBox.SelectedItem = curScreen.Obj.w + " x " + curScreen.Obj.h;
                    if (!(ylScreenSizeComboBox.SelectedIndex > 0))
                    {
                        ylScreenSizeComboBox.SelectedItem = curScreen.Obj.h + " x " + curScreen.Obj.w;
                    }
                }
                else
                {
                    lbl_Screen_W.Visible = true;
                    lbl_Screen_H.Visible = true;
                    ylScreenSizeLabel.Visible = false;
                    ylScreenSizeComboBox.Visible = false;
                }
                // Cleared here and in the catch, so an exception does not leave the form ignoring
                // its controls.
                isConfig = false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", e.Message);
                isConfig = false;
            }
        }

        #region TreeViewList
        /// <summary>
        /// 添加组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddGroupBtnClick(object sender, EventArgs e)
        {
            // cur_node is used without a null check. With nothing selected, reading Level throws
            // and the exception is only logged.
            try
            {
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                // A group can be added from a group or from a screen. For a screen, the parent is
                // selected first, so the new group is placed at group level.
                if (cur_node.Level == 0)
                {
                    // OnAddGroupNode receives the tree and the model collection by ref, so it can
                    // add to both.
                    GobalData.xmlHelper.OnAddGroupNode(ref treeview_ScreenList, ref screenNodes, "", false);
                }
                else if (cur_node.Level == 1)
                {
                    treeview_ScreenList.SelectedNode = cur_node.Parent;
                    GobalData.xmlHelper.OnAddGroupNode(ref treeview_ScreenList, ref screenNodes, "", false);
                }

                // The counts are taken after OnAddGroupNode has run, so iGroupTotalCount already
                // includes any group it added. GetNodeCount(true) counts all descendants of a
                // group, which in this two-level tree means its screens.
                int iScreenCount = 0;
                int iGroupTotalCount = treeview_ScreenList.Nodes.Count;
                // cur_node still refers to the node selected before the add, so this branch
                // follows the original selection even though SelectedNode may have moved.
                if (cur_node.Level == 0)
                {
                    for (int i = 0; i < iGroupTotalCount; i++)
                    {
                        if (treeview_ScreenList.Nodes[i] != cur_node)
                        {
                            iScreenCount = iScreenCount + treeview_ScreenList.Nodes[i].GetNodeCount(true);
                        }
                    }
                }
                else if (cur_node.Level == 1)
                {
                    for (int i = 0; i < iGroupTotalCount; i++)
                    {
                        iScreenCount = iScreenCount + treeview_ScreenList.Nodes[i].GetNodeCount(true);
                    }
                }
                //至少两个屏幕的情况下，才取消自动创建屏幕
                if (iGroupTotalCount <= 1 && iScreenCount <= 0)
                {
                    //surface device create default screen
                    ScreenType ybscreen_sender = GobalData.xmlHelper.OnCreateScreen(null, 0, 0, 344, "", treeview_ScreenList, true, 1, "", 0);
                    // The default screen is created with no group, 0 and 0 in the IP-mode and
                    // network-mode positions and 344 in the device-type position, the order used
                    // by the OnCreateScreen call in OnDeviceTypeSelectedIndexChanged. is_binding
                    // is set to 3 before the screen is added.
                    ybscreen_sender.is_binding = 3;

                    GobalData.xmlHelper.OnAddScreenNode(ref treeview_ScreenList, ref selectedTreeItem, ref m_curSel_ybcreen, ybscreen_sender, false, false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddGroupBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Adds a screen through the same flow as OnAddScreenClick, but with the last
        /// OnAddScreenNode argument set to true.
        /// </summary>
        private void OnAddCrossScreenClick(object sender, EventArgs e)
        {
            try
            {
                // A group selection disables these controls through SetScreenEnabled, so they are
                // switched back on before the new screen is added.
                paraReadbackBtn.Visible = true;
                setupParametersBtn.Visible = true;
                controllerSeriesCmb.Enabled = true;
                deviceTypeCmd.Enabled = true;
                numUpDown_Screen_W.Enabled = true;
                numUpDown_Screen_H.Enabled = true;
                manualStaticIPAddressTextBox.Enabled = true;

                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                // From a group the screen is added directly. From a screen, the parent group is
                // selected first, so the new screen is added at group level.
                if (cur_node.Level == 0)
                {
                    //根节点
                    GobalData.xmlHelper.OnAddScreenNode(ref treeview_ScreenList, ref selectedTreeItem,
                        ref m_curSel_ybcreen, null, false, true);
                }
                else if (cur_node.Level == 1)
                {
                    //获取组节点
                    treeview_ScreenList.SelectedNode = cur_node.Parent;
                    GobalData.xmlHelper.OnAddScreenNode(ref treeview_ScreenList, ref selectedTreeItem,
                        ref m_curSel_ybcreen, null, false, true);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddCrossScreenClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 添加屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddScreenClick(object sender, EventArgs e)
        {
            try
            {
                // Same re-enabling as in the cross variant, because a previous group selection may
                // have disabled these controls.
                paraReadbackBtn.Visible = true;
                setupParametersBtn.Visible = true;
                controllerSeriesCmb.Enabled = true;
                deviceTypeCmd.Enabled = true;
                numUpDown_Screen_W.Enabled = true;
                numUpDown_Screen_H.Enabled = true;
                manualStaticIPAddressTextBox.Enabled = true;

                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                // The final false argument is the only difference from OnAddCrossScreenClick.
                if (cur_node.Level == 0)
                {
                    //根节点
                    GobalData.xmlHelper.OnAddScreenNode(ref treeview_ScreenList, ref selectedTreeItem,
                        ref m_curSel_ybcreen, null, false, false);
                }
                else if (cur_node.Level == 1)
                {
                    //获取组节点
                    treeview_ScreenList.SelectedNode = cur_node.Parent;
                    GobalData.xmlHelper.OnAddScreenNode(ref treeview_ScreenList, ref selectedTreeItem,
                        ref m_curSel_ybcreen, null, false, false);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddScreenClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 自动添加屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAutoAddScreenClick(object sender, EventArgs e)
        {
            try
            {
                // The target group is the selected group itself, or the parent of the selected
                // screen. The empty level-0 branch keeps the selection as it is.
                TreeNode curTreeNode = treeview_ScreenList.SelectedNode;
                if (treeview_ScreenList.SelectedNode.Level == 0)
                {
                }
                else if (treeview_ScreenList.SelectedNode.Level == 1)
                {
                    curTreeNode = treeview_ScreenList.SelectedNode.Parent;
                }

                // MainForm.OnAddScreen gets the target group and this form's window handle. Config
                // then rebuilds the whole tree from screenNodes so that any screens found appear
                // and one is selected.
                GobalData.MainForm.OnAddScreen(selectedTreeItem, treeview_ScreenList, (GroupNode)curTreeNode.Tag, this.Handle, false, true);
                Config(GobalData.ScreenNodes, this.m_nAdvance, this.m_curSel_ybcreen);
                isReloadForm = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAutoAddScreenClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 统计屏幕的个数
        /// </summary>
        /// <param name="treeview"></param>
        /// <returns></returns>
        private int GetScreenCount(TreeView treeview)
        {
            // Sums the descendants of every top-level node, meaning the screens of all groups. For
            // example, groups holding 2, 0 and 1 screens give 3.
            int iChildCount = 0;
            int iTotalCount = treeview.Nodes.Count;
            TreeNode[] nodes = new TreeNode[iTotalCount];
            for (int i = 0; i < iTotalCount; i++)
            {
                nodes[i] = treeview.Nodes[i];
                iChildCount += nodes[i].GetNodeCount(true);
            }
            return iChildCount;
        }


        /// <summary>
        /// Removes a screen's scan file through the native library and deletes its receive-card
        /// file from disk. Both paths are stored relative to ProjectPath and are skipped when empty
        /// or when the file does not exist.
        /// </summary>
        private bool DeleteScreenProgramInfo(ScreenType ybscreen, bool bDeleteScanFile, bool bDeleteReceiveCardFile)
        {
            bool bRet = true;
            if (bDeleteScanFile)
            {
                if (!string.IsNullOrEmpty(ybscreen.scan_path))
                {
                    //DLL中进行删除
                    FileInfo file = new FileInfo(GobalData.ProjectPath + ybscreen.scan_path);
                    if (file.Exists)
                    {
                        string scanPath = GobalData.ProjectPath + ybscreen.scan_path;
                        // The full path goes to the native call as an unmanaged UTF-16 copy made
                        // by Marshal.StringToHGlobalUni, with its length in characters.
                        XSer.XSer_YQ.RemoveScanFile(Marshal.StringToHGlobalUni(scanPath), (GobalData.ProjectPath + ybscreen.scan_path).Length);
                    }
                }
            }
            if (bDeleteReceiveCardFile)
            {
                if (!string.IsNullOrEmpty(ybscreen.receivecard_path))
                {
                    FileInfo file = new FileInfo(GobalData.ProjectPath + ybscreen.receivecard_path);
                    if (file.Exists)
                    {
                        file.Delete();
                    }
                }
            }
            return bRet;
        }
        /// <summary>
        /// Runs the file cleanup for each screen under one group node, passing true for both the
        /// scan and the receive-card files.
        /// </summary>
        private bool DeletecurGroupScreens(TreeNode group_node)
        {
            bool bRet = true;
            ScreenNode ybscreen = null;
            int iScreenTotalCount = group_node.GetNodeCount(true);
            if (iScreenTotalCount == 0)
                return true;
            // Stops at the first screen whose files fail to delete and reports false.
            for (int iScreenIndex = 1; iScreenIndex <= iScreenTotalCount; iScreenIndex++)
            {
                // The 1-based counter minus one indexes Nodes from 0 to n−1. Each Tag must be a
                // ScreenNode.
                ybscreen = (ScreenNode)group_node.Nodes[iScreenIndex - 1].Tag;
                bRet = DeleteScreenProgramInfo(ybscreen.Obj, true, true);
                if (bRet == false)
                {
                    break;
                }
            }
            return bRet;
        }
        /// <summary>
        /// 删除屏幕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteScreenClick(object sender, EventArgs e)
        {
            // Deletes either a whole group or a single screen after the user confirms. It stops
            // playback, removes playlists and files from disk, updates the model and tree, and
            // then chooses a new selection.
            try
            {
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                if (cur_node != null)
                {
                    // The array only holds the group nodes while they are counted.
                    int iScreenTotalCount = 0;
                    int iGroupTotalCount = treeview_ScreenList.Nodes.Count;
                    TreeNode[] nodes = new TreeNode[iGroupTotalCount];
                    if (cur_node.Level == 0)
                    {
                        for (int i = 0; i < iGroupTotalCount; i++)
                        {
                            nodes[i] = treeview_ScreenList.Nodes[i];
                            if (nodes[i] != cur_node)
                            {
                                // Only screens in groups other than the one being deleted are
                                // counted. For example, with groups holding 0, 2 and 1 screens,
                                // deleting the first gives 3.
                                iScreenTotalCount += nodes[i].GetNodeCount(true);
                            }
                        }
                        // A group can be deleted only if another group still holds a screen, so
                        // the last screen is never removed.
                        if (iGroupTotalCount > 1 && iScreenTotalCount > 0)
                        {
                            string strTitle = GobalData.allcatalog.GetString("Prompt");
                            string strMsg = GobalData.allcatalog.GetString("Continue to delete the group and all the screens in this group?");
                            if (MessageBox.Show(strMsg,
                                strTitle,
                                MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                // File cleanup runs first for the group's tree nodes. The loop
                                // below then walks the model children of selectedTreeItem, which
                                // OnTreeChangeSelect set to this group.
                                DeletecurGroupScreens(cur_node);

                                // Every model child of the group is cast to ScreenNode, so a group
                                // must hold only screens.
                                foreach (AbstractTreeNode child in selectedTreeItem.Children)
                                {
                                    ScreenNode ybscreens = (ScreenNode)child;
                                    //删除在线播放列表
                                    if (ybscreens.DisplayKey != 0)
                                    {
                                        // Playback is stopped with an empty object before the
                                        // playlist stored under DisplayKey is deleted. Screens
                                        // with DisplayKey 0 skip both calls.
                                        LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                                        LedScreen.DeletePlaylist(ybscreens.DisplayKey);
                                    }
                                    //删除诊断界面文件
                                    if (File.Exists(GobalData.ProjectPath + ybscreens.Obj.receivecard_path))
                                    {
                                        File.Delete(GobalData.ProjectPath + ybscreens.Obj.receivecard_path);
                                    }
                                    //删除扫描界面文件
                                    if (File.Exists(GobalData.ProjectPath + ybscreens.Obj.scan_path))
                                    {
                                        File.Delete(GobalData.ProjectPath + ybscreens.Obj.scan_path);
                                    }
                                    // When a path field is empty, ProjectPath alone is tested.
                                    // File.Exists is false for a directory, so nothing is deleted
                                    // for that field.
                                    if (File.Exists(GobalData.ProjectPath + ybscreens.Obj.bulletin_path))
                                    {
                                        File.Delete(GobalData.ProjectPath + ybscreens.Obj.bulletin_path);
                                    }
                                    // Only ProgramInfoNode children carry a program file path.
                                    // Other child types are passed over.
                                    if (ybscreens.Children.Count > 0)
                                    {
                                        foreach (AbstractTreeNode abstractTreeNode in ybscreens.Children)
                                        {
                                            if (abstractTreeNode is ProgramInfoNode)
                                            {
                                                ProgramInfoNode pnode = (ProgramInfoNode)abstractTreeNode;
                                                //删除节目文件
                                                if (File.Exists(GobalData.ProjectPath + pnode.Obj.path))
                                                {
                                                    File.Delete(GobalData.ProjectPath + pnode.Obj.path);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The index is recorded before removal, because removing the node
                                // makes cur_node.Index invalid.
                                int iCurGroupIndex = cur_node.Index;//删除前记录一下
                                // The group is removed from the model root, screenNodes[0], and
                                // from the tree. selectedTreeItem must still be the group's model
                                // node at this point.
                                screenNodes[0].Children.Remove(selectedTreeItem);
                                treeview_ScreenList.Nodes.Remove(cur_node);

                                // The new selection is chosen among the remaining groups. Loops
                                // without break keep the last match: an ascending loop ends on the
                                // highest-index group that has screens, and the descending loop on
                                // the lowest. The later if/else then prefers the group just before
                                // the removed index when that index is 2 or more, and otherwise
                                // the one just after it. Example: with groups 0 to 3, removing 2
                                // leaves three; the descending loop picks the lowest group with
                                // screens, and group 1's first screen then replaces it if group 1
                                // has any.
                                int iTreeCount = treeview_ScreenList.Nodes.Count;
                                if (iCurGroupIndex == 0)
                                {
                                    for (int i = 0; i < iTreeCount; i++)
                                    {
                                        if (treeview_ScreenList.Nodes[i].Nodes.Count > 0)
                                        {
                                            treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[i].Nodes[0];
                                        }
                                    }
                                }
                                else if ((iCurGroupIndex - 1) == 0)
                                {
                                    for (int i = 0; i < iTreeCount; i++)
                                    {
                                        if (treeview_ScreenList.Nodes[i].Nodes.Count > 0)
                                        {
                                            treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[i].Nodes[0];
                                        }
                                    }
                                }
                                else if ((iCurGroupIndex + 1) == iTreeCount)
                                {
                                    for (int i = iTreeCount - 1; i >= 0; i--)
                                    {
                                        if (treeview_ScreenList.Nodes[i].Nodes.Count > 0)
                                        {
                                            treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[i].Nodes[0];
                                        }
                                    }
                                }

                                if ((iCurGroupIndex - 1) > 0 && (iCurGroupIndex - 1) < iTreeCount)
                                {
                                    if (treeview_ScreenList.Nodes[iCurGroupIndex - 1].Nodes.Count > 0)
                                    {
                                        treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex - 1].Nodes[0];
                                    }
                                }
                                else if ((iCurGroupIndex + 1) < iTreeCount)
                                {
                                    if (treeview_ScreenList.Nodes[iCurGroupIndex + 1].Nodes.Count > 0)
                                    {
                                        treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex + 1].Nodes[0];
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("This group contains the last display screen, you can not delete the group!"));
                        }
                    }
                    else if (cur_node.Level == 1)
                    {
                        // For a single screen, all screens in the tree are counted, including the
                        // one being deleted.
                        for (int i = 0; i < iGroupTotalCount; i++)
                        {
                            nodes[i] = treeview_ScreenList.Nodes[i];
                            iScreenTotalCount += nodes[i].GetNodeCount(true);
                        }
                        // The last remaining screen in the whole tree cannot be deleted.
                        if (iScreenTotalCount <= 1)
                        {
                            MessageBox.Show(GobalData.allcatalog.GetString("Don’t delete the default reserved screen!"));
                            return;
                        }

                        // The node's Tag supplies the screen whose playlist and files are removed
                        // below.
                        ScreenNode screenNode = (ScreenNode)cur_node.Tag;
                        string unique_identifier = screenNode.Obj.unique_identifier;
                        string strTitle = GobalData.allcatalog.GetString("Prompt");
                        string strMsg = GobalData.allcatalog.GetString("Continue to delete the screen?");
                        if (MessageBox.Show(strMsg,
                            strTitle,
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            //删除在线播放列表
                            if (screenNode.DisplayKey != 0)
                            {
                                LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                                LedScreen.DeletePlaylist(screenNode.DisplayKey);
                            }
                            //删除扫描、诊断界面文件
                            ScreenType ybscreen = screenNode.Obj;
                            // Removes the scan file through the native library and the
                            // receive-card file. The checks below then delete anything still
                            // present, plus the bulletin and program files.
                            DeleteScreenProgramInfo(ybscreen, true, true);
                            // selectedTreeItem is the model node of this same selected screen, so
                            // these paths are the ones already addressed through screenNode.
                            if (selectedTreeItem is ScreenNode)
                            {
                                ScreenNode itemy = (ScreenNode)selectedTreeItem;
                                //删除诊断界面文件
                                if (File.Exists(GobalData.ProjectPath + itemy.Obj.receivecard_path))
                                {
                                    File.Delete(GobalData.ProjectPath + itemy.Obj.receivecard_path);
                                }
                                //删除扫描界面文件
                                if (File.Exists(GobalData.ProjectPath + itemy.Obj.scan_path))
                                {
                                    File.Delete(GobalData.ProjectPath + itemy.Obj.scan_path);
                                }
                                if (File.Exists(GobalData.ProjectPath + itemy.Obj.bulletin_path))
                                {
                                    File.Delete(GobalData.ProjectPath + itemy.Obj.bulletin_path);
                                }
                                if (itemy.Children.Count > 0)
                                {
                                    foreach (AbstractTreeNode abstractTreeNode in itemy.Children)
                                    {
                                        if (abstractTreeNode is ProgramInfoNode)
                                        {
                                            ProgramInfoNode pnode = (ProgramInfoNode)abstractTreeNode;
                                            //删除节目文件
                                            if (File.Exists(GobalData.ProjectPath + pnode.Obj.path))
                                            {
                                                File.Delete(GobalData.ProjectPath + pnode.Obj.path);
                                            }
                                        }
                                    }
                                }
                            }

                            // The model node is detached from its group before the tree node is
                            // removed, so the two structures stay in step.
                            if (selectedTreeItem.Parent != null)
                            {
                                selectedTreeItem.Parent.RemoveChildNode(selectedTreeItem);
                            }

                            // Both indexes are read before Remove, because after Remove the node's
                            // Parent is null.
                            int iCurGroupIndex = cur_node.Parent.Index;
                            int iScreenIndex = cur_node.Index;
                            cur_node.Remove();

                            // iTreeCount is the number of screens left in the whole tree, not in
                            // this group. Removing index 0 selects the screen that moved into its
                            // place, and removing index 1 selects index 0. Otherwise the screen
                            // now at the same index is chosen while index+1 is below that total.
                            // Example: removing index 2 from one group of 5 screens gives a total
                            // of 4, and 3 < 4 selects the screen that followed.
                            int iTreeCount = iScreenTotalCount - 1;
                            if (iScreenIndex == 0)
                            {
                                if (treeview_ScreenList.Nodes[iCurGroupIndex].Nodes.Count > 0)
                                {
                                    treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex].Nodes[iScreenIndex];
                                }
                            }
                            else if ((iScreenIndex - 1) == 0)
                            {
                                if (treeview_ScreenList.Nodes[iCurGroupIndex].Nodes.Count > 0)
                                {
                                    treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex].Nodes[iScreenIndex - 1];
                                }
                            }
                            else if ((iScreenIndex + 1) < iTreeCount)
                            {
                                if (treeview_ScreenList.Nodes[iCurGroupIndex].Nodes.Count > 0)
                                {
                                    treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex].Nodes[iScreenIndex];
                                }
                            }
                            else if ((iScreenIndex + 1) == iTreeCount)
                            {
                                for (int i = iTreeCount; i > 0; i--)
                                {
                                    if (treeview_ScreenList.Nodes[iCurGroupIndex].Nodes.Count > 0)
                                    {
                                        treeview_ScreenList.SelectedNode = treeview_ScreenList.Nodes[iCurGroupIndex].Nodes[i];
                                        break;
                                    }
                                }
                            }
                            if (iScreenTotalCount <= 1)
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Don’t delete the default reserved screen!"));
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // With no node selected, nothing is deleted and the user is told to pick one.
                    MessageBox.Show(GobalData.allcatalog.GetString("Please select the node to be deleted!"));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteScreenClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 加载tree数据
        /// </summary>
        /// <param name="screenNodes"></param>
        private void OnLoadGroupTreeView(ObservableCollection<AbstractTreeNode> screenNodes)
        {
            // Rebuilds the tree view from screenNodes[0].Children: one top-level node per
            // GroupNode and one child per ScreenNode, with each model object stored in its node's
            // Tag.
            try
            {
                // A null or empty collection leaves the current tree as it is.
                if (screenNodes == null || screenNodes.Count <= 0)
                {
                    return;
                }
                // The old clones are dropped together with the old nodes, so oldScreenTypes always
                // matches the tree just built.
                treeview_ScreenList.Nodes.Clear();

                oldScreenTypes.Clear();
                TreeNode curSelect = null;
                int iScreenTotalCount = 0;

                // Selection events are suppressed while nodes are rebuilt. Only the final
                // SelectedNode assignment, after the flag is cleared, fires OnTreeChangeSelect.
                this.isConfig = true;

                for (int iIndex = 0; iIndex < screenNodes[0].Children.Count; ++iIndex)
                {
                    // Every child of the root is cast to GroupNode. A child of any other type
                    // throws, and the rest of the load is logged and skipped.
                    GroupNode groupNode = (GroupNode)screenNodes[0].Children[iIndex];
                    TreeNode treeNode = new TreeNode(groupNode.Name);
                    treeNode.Tag = groupNode;
                    treeNode.ImageIndex = 0;
                    treeNode.SelectedImageIndex = 0;
                    // Children of a group that are not ScreenNode are not shown in the tree.
                    foreach (object obj in groupNode.Children)
                    {
                        if (obj is ScreenNode)
                        {
                            ScreenNode screenNode = (ScreenNode)obj;

                            // Screens without an identifier get a new GUID here. Selection
                            // matching and IP conflict checks compare unique_identifier, so it
                            // must not be empty.
                            if (string.IsNullOrEmpty(screenNode.Obj.unique_identifier))
                            {
                                screenNode.Obj.unique_identifier = GlobalHelper.OnCreateGuid();
                            }
                            TreeNode treeNodeScreen = new TreeNode(screenNode.Name);
                            treeNodeScreen.Tag = obj;
                            // Icon 1 marks a screen without seq_id, 19 one with a seq_id, and 20
                            // any cross screen. Groups use icon 0, and SetScreenEnabled and
                            // OnTreeChangeSelect test SelectedImageIndex 0 to recognize a group.
                            if (string.IsNullOrEmpty(screenNode.Obj.seq_id))
                            {
                                treeNodeScreen.ImageIndex = screenNode.Obj.cross_flag == 1 ? 20 : 1;
                                treeNodeScreen.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 20 : 1;
                            }
                            else
                            {
                                treeNodeScreen.ImageIndex = screenNode.Obj.cross_flag == 1 ? 20 : 19;
                                treeNodeScreen.SelectedImageIndex = screenNode.Obj.cross_flag == 1 ? 20 : 19;
                            }
                            // m_curSel_ybcreen must not be null here. The constructor sets it from
                            // its ybscreen argument, and OnTreeChangeSelect later replaces it.
                            if (screenNode.Obj.unique_identifier == m_curSel_ybcreen.Obj.unique_identifier)
                            {
                                curSelect = treeNodeScreen;
                            }
                            // A validation clone of each screen is kept, so that OnFormClosing can
                            // compare the original width and height and set isChangeScreenSize.
                            ScreenNode newScreen = (ScreenNode)screenNode.CloneForValidation();
                            oldScreenTypes.Add(newScreen.Obj);
                            treeNode.Nodes.Add(treeNodeScreen);
                            ++iScreenTotalCount;
                        }
                    }
                    treeview_ScreenList.Nodes.Add(treeNode);
                }
                this.isConfig = false;
                // Falls back to the first screen of the first group when the remembered screen is
                // not found. If that group has no screens, this throws and is logged.
                treeview_ScreenList.SelectedNode = (curSelect != null ? curSelect : treeview_ScreenList.Nodes[0].Nodes[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLoadGroupTreeView >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 保存树节点
        /// </summary>
        private void OnSaveGroupNodeInfo()
        {
            //保存数据
            if (string.IsNullOrEmpty(GobalData.StartUpXmlPath))
            {
                // With no startup path yet, it defaults to screen.xml under ProjectPath followed
                // by projectPath, joined without any separator added.
                GobalData.StartUpXmlPath = GobalData.ProjectPath + GobalData.projectPath + "screen.xml";
            }
            // Writes the whole screenNodes collection, not only the selected screen.
            GobalData.xmlHelper.OnSave(screenNodes, true);
        }
        /// <summary>
        /// 设置屏幕是否可用
        /// </summary>
        /// <param name="select_node"></param>
        private void SetScreenEnabled(TreeNode select_node)
        {
            try
            {
                // A group node (icon 0) or no node disables the send and readback buttons and
                // every control on the parameters, scan and connection tabs. Any other icon
                // enables them.
                bool bScreenEnabled = false;
                if (select_node != null)
                {
                    if (select_node.SelectedImageIndex == 0)
                    {
                        bScreenEnabled = false;
                    }
                    else
                    {
                        bScreenEnabled = true;
                    }
                }
                else
                {
                    bScreenEnabled = false;
                }
                setupParametersBtn.Enabled = bScreenEnabled;
                paraReadbackBtn.Enabled = bScreenEnabled;
                // Only the direct children of each tab are switched. Nested controls appear
                // disabled along with their container.
                int i = 0;
                for (; i < screenParametersTab.Controls.Count; i++)
                {
                    screenParametersTab.Controls[i].Enabled = bScreenEnabled;
                }
                for (i = 0; i < tabpg_Scan.Controls.Count; i++)
                {
                    tabpg_Scan.Controls[i].Enabled = bScreenEnabled;
                }
                for (i = 0; i < tabpg_Connection.Controls.Count; i++)
                {
                    tabpg_Connection.Controls[i].Enabled = bScreenEnabled;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SetScreenEnabled >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 树控件改变后更新临时屏幕数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeChangeSelect(object sender, EventArgs e)
        {
            // Loads the selected tree node into every control. isConfig stays raised until the
            // end, so the writes below do not run the size, rotation, model or cross handlers.
            try
            {
                this.isConfig = true;
                // Delete is enabled for a group here. For a screen the rule below may disable it.
                deleteGroupScreenBtn.Enabled = true;
                TreeNode select_node = treeview_ScreenList.SelectedNode;
                if (select_node != null)
                {
                    // selectedTreeItem is updated first, because the name and model handlers read
                    // it.
                    selectedTreeItem = (AbstractTreeNode)treeview_ScreenList.SelectedNode.Tag;

                    SetScreenEnabled(select_node);

                    // A group is recognized by icon 0 rather than by Level. For a group only the
                    // title changes, and the screen controls keep their last values.
                    if (select_node.SelectedImageIndex == 0)
                    {
                        GroupNode curtreeNode = (GroupNode)select_node.Tag;
                        this.Text = baseFormText + "   (" + curtreeNode.Name + " / " + ")";
                    }
                    else if (select_node.Level == 1)
                    {
                        // For a screen, Delete stays enabled only while more than one screen
                        // exists anywhere in the tree, the same rule OnDeleteScreenClick enforces.
                        if (GetScreenCount(treeview_ScreenList) > 1)
                        {
                            deleteGroupScreenBtn.Enabled = true;
                        }
                        else
                        {
                            deleteGroupScreenBtn.Enabled = false;
                        }
                        ScreenNode curScreen = (ScreenNode)select_node.Tag;
                        // A screen with no Obj is read through a blank ScreenType for the fields
                        // taken from ybscreen.
                        ScreenType ybscreen = (null == curScreen.Obj ? new ScreenType() : curScreen.Obj);
                        int ybscreen_device_type = ybscreen.device_type;
                        int iOtherDeviceType = -1;
                        int iOtherDeviceListIndex = -1;
                        typeLevelLabel.Text = "";
                        // The lookup also returns the model's position in the device list through
                        // iOtherDeviceListIndex, which later selects the model combo entry. It is
                        // repeated further down after the barcode check.
                        m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                            GobalData.DeviceListXml, ybscreen_device_type, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                        m_curSel_ybcreen = curScreen;

                        this.Text = baseFormText + "   (" + curScreen.Parent.Name + " / " + curScreen.Obj.name + ")";
                        if (string.IsNullOrEmpty(ybscreen.seq_id))
                        {
                            select_node.ImageIndex = ybscreen.cross_flag == 1 ? 20 : 1;
                            select_node.SelectedImageIndex = ybscreen.cross_flag == 1 ? 20 : 1;
                        }
                        else
                        {
                            select_node.ImageIndex = ybscreen.cross_flag == 1 ? 20 : 19;
                            select_node.SelectedImageIndex = ybscreen.cross_flag == 1 ? 20 : 19;
                        }
                        if (isSetIP)
                        {
                            // Shows the success text only during the reload inside
                            // OnIPConfigClick.
                            setIPNoticLabel.Text = ipConfigBtn.Text + GobalData.allcatalog.GetString(" successed!");
                        }

                        if (curScreen.Obj.device_type == 10840)
                        {
                            ylScreenSizeLabel.Visible = true;
                            ylScreenSizeComboBox.Visible = true;
                            lbl_Screen_W.Visible = false;
                            lbl_Screen_H.Visible = false;
                            ylScreenSizeComboBox.SelectedItem = curScreen.Obj.w + " x " + curScreen.Obj.h;
                            if (!(ylScreenSizeComboBox.SelectedIndex > 0))
                            {
                                ylScreenSizeComboBox.SelectedItem = ybscreen.h + " x " + ybscreen.w;
                            }
                        }
                        else
                        {
                            lbl_Screen_W.Visible = true;
                            lbl_Screen_H.Visible = true;
                            ylScreenSizeLabel.Visible = false;
                            ylScreenSizeComboBox.Visible = false;
                        }

                        // The name and model handlers are detached while the selected screen is
                        // loaded, so filling the controls does not write back into the screen or
                        // rebuild it. They are reattached further down.
                        txtbox_Name.TextChanged -= new EventHandler(OnScreenNameChanged);
                        deviceTypeCmd.SelectedIndexChanged -= new EventHandler(OnDeviceTypeSelectedIndexChanged);

                        string tempIPofScreenList = "";
                        // An IP known to the main form for this seq_id takes precedence over the
                        // stored ip.
                        var getIP = GobalData.MainForm.MainIPList.TryGetValue(ybscreen.seq_id, out tempIPofScreenList);
                        manualStaticIPAddressTextBox.Text = getIP ? tempIPofScreenList : ybscreen.ip;
                        select_node.Text = ybscreen.name;
                        // The name box is filled while OnScreenNameChanged is detached, so this
                        // write does not copy the name into place.
                        txtbox_Name.Text = ybscreen.name;
                        barcodeTextBox.Text = curScreen.Obj.barcode;
                        // The copy button is enabled only when there is a barcode to copy.
                        copyBtn.Enabled = !string.IsNullOrEmpty(curScreen.Obj.barcode);

                        // Decides from the barcode whether this is the "-YY" series. A barcode
                        // longer than 12 characters with 'Y' in characters 4 to 8 gets "-YY"
                        // appended to device_name.
                        bool bIsYY = false;
                        if (!string.IsNullOrEmpty(curScreen.Obj.barcode))
                        {
                            // device_name starts as the model entry's name. Each of the three
                            // barcode patterns overrides it and also writes ybscreen.device_name
                            // at once.
                            string device_name = m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            // Substring(1,5) requires a barcode of at least 6 characters. A
                            // shorter barcode throws, and the rest of the selection update is
                            // skipped through the outer catch.
                            if (ybscreen_device_type == 10584 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 5).Equals("PY5E0"))
                            {
                                device_name = "OVP-Y5E";
                                ybscreen.device_name = "OVP-Y5E";
                            }
                            else if (ybscreen_device_type == 11608 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 5).Equals("0Y1SW"))
                            {
                                device_name = "BX-Y1SW";
                                ybscreen.device_name = "BX-Y1SW";
                            }
                            else if (ybscreen_device_type == 11608 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 4).Equals("0Y1M"))
                            {
                                device_name = "BX-Y1M";
                                ybscreen.device_name = "BX-Y1M";
                            }

                            // Example: a 13-character barcode whose characters at positions 4 to 8
                            // read "AYBCD" gets the "-YY" suffix. The same five characters are
                            // tested for 'B' further down, so one barcode can both get the suffix
                            // and be treated as V2.1.
                            if (curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("Y"))
                            {
                                bIsYY = true;
                            }

                            // device_name on the stored object is rewritten on every selection, so
                            // the suffix follows the barcode and not what was saved.
                            curScreen.Obj.device_name = (bIsYY ? device_name + "-YY" : device_name);

                            // This second round runs after the suffix is applied, so these three
                            // names replace any "-YY" result. Unlike the first round, it does not
                            // test the device type.
                            if (curScreen.Obj.barcode.Substring(1, 5).Equals("PY5E0"))
                            {
                                curScreen.Obj.device_name = "OVP-Y5E";
                            }
                            else if (ybscreen.barcode.Substring(1, 5).Equals("0Y1SW"))
                            {
                                ybscreen.device_name = "BX-Y1SW";
                            }
                            else if (ybscreen.barcode.Substring(1, 4).Equals("0Y1M"))
                            {
                                ybscreen.device_name = "BX-Y1M";
                            }
                        }
                        // The translation key is the whole concatenated English text, so the
                        // catalog needs the joined string as one entry.
                        if (curScreen.Obj.device_type == 10328 || curScreen.Obj.device_type == 11096 || curScreen.Obj.device_type == 10584)
                        {
                            noProgramBlackCheckBox.Text = GobalData.allcatalog.GetString("In asynchronous mode, there is no program black screen, and in sync mode, no signal black screen"
                                + "(A power-off restart of the controller is required for it to take effect)");
                        }
                        else
                        {
                            noProgramBlackCheckBox.Text = GobalData.allcatalog.GetString("No program black screen" + "(A power-off restart of the controller is required for it to take effect)");
                        }
                        // Only device types 8280 and 8536 offer the cross option. For those types,
                        // rotation is hidden while cross is on.
                        crossCheckBox.Checked = curScreen.Obj.cross_flag == 1;
                        // crossCheckBox.Checked is set while isConfig is true, so
                        // OnCrossCheckChange returns without prompting.
                        if (curScreen.Obj.device_type == 8280 || curScreen.Obj.device_type == 8536)
                        {
                            rotationAngleCmb.Visible = !crossCheckBox.Checked;
                            rotationLabel.Visible = !crossCheckBox.Checked;
                            crossCheckBox.Enabled = true;
                        }
                        else
                        {
                            rotationAngleCmb.Visible = false;
                            rotationLabel.Visible = false;
                            crossCheckBox.Enabled = false;
                        }
                        // These three types show rotation even if the block above hid it.
                        // crossCheckBox.Enabled keeps the value set above.
                        if (curScreen.Obj.device_type == 10840 || curScreen.Obj.device_type == 11352 || curScreen.Obj.device_type == 11864)
                        {
                            rotationAngleCmb.Visible = true;
                            rotationLabel.Visible = true;
                        }
                        // The items are the strings "0", "90", "180" and "270". A stored rotation
                        // that matches none of them leaves the previous item selected.
                        rotationAngleCmb.SelectedItem = ybscreen.screen_rotation.ToString();
                        // Types from 8280 to 42768 select series 1, or series 2 when the name has
                        // "-YY", and all others select series 0. A changed index runs
                        // OnControllerSeriesSelectedIndexChanged, which refills the model list and
                        // rewrites van_pwd. Because isConfig is true, it leaves the model handler
                        // detached and does not reload.
                        if (curScreen.Obj.device_type >= 8280 && curScreen.Obj.device_type <= 42768)
                        {
                            if (curScreen.Obj.device_name.Contains("-YY"))
                            {
                                controllerSeriesCmb.SelectedIndex = 2;
                            }
                            else
                            {
                                controllerSeriesCmb.SelectedIndex = 1;
                            }
                            crossCheckBox.Visible = true;
                        }
                        else
                        {
                            controllerSeriesCmb.SelectedIndex = 0;
                            crossCheckBox.Visible = false;
                        }
                        // The three extra models are picked by position: OVP-Y5E is Count-3,
                        // BX-Y1SW is Count-2 and BX-Y1M is Count-1. This only holds while they are
                        // the last three items, which is true only in series 1 with the BX prefix.
                        // In any other list these indexes point at unrelated models.
                        deviceTypeCmd.SelectedIndex = (ybscreen.device_type == 10584 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 5).Equals("PY5E0")) || ybscreen.device_name.Equals("OVP-Y5E") ? deviceTypeCmd.Items.Count - 3 :
                            ((ybscreen.device_type == 11608 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 5).Equals("0Y1SW")) || ybscreen.device_name.Equals("BX-Y1SW") ? deviceTypeCmd.Items.Count - 2 :
                            ((ybscreen.device_type == 11608 && !string.IsNullOrEmpty(ybscreen.barcode) && ybscreen.barcode.Substring(1, 4).Equals("0Y1M")) || ybscreen.device_name.Equals("BX-Y1M") ? deviceTypeCmd.Items.Count - 1 : iOtherDeviceListIndex));

                        //v2.1的
                        if (!string.IsNullOrEmpty(curScreen.Obj.barcode) && curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            // For a V2.1 barcode the 11352 entry replaces the device element. Size
                            // limits and panel data below come from that entry, while the model
                            // combo still shows the stored type.
                            typeLevelLabel.Text = "V2.1";
                            m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                        GobalData.DeviceListXml, 11352, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                        }
                        else
                        {
                            typeLevelLabel.Text = "";
                            m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                        GobalData.DeviceListXml, ybscreen_device_type, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                        }

                        // Only a value of 1 shows the split-output button and its hint label.
                        int so_Support_Separate = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_Support_Separate);
                        if (so_Support_Separate == 1)
                        {
                            dataGroupExBtn.Visible = true;
                        }
                        else
                        {
                            dataGroupExBtn.Visible = false;
                        }
                        lbl_DataGroupEx.Visible = dataGroupExBtn.Visible;

                        // Limits are applied before Value is set, because NumericUpDown throws
                        // when Value is outside Minimum to Maximum. Such a throw would skip the
                        // rest of the load through the catch.
                        SetDeviceMaxSize(m_curDevice_element, ybscreen, true);
                        numUpDown_Screen_W.Value = ybscreen.w;
                        numUpDown_Screen_H.Value = ybscreen.h;
                        // The fold buffer is seeded from the stored screen. fold_width and
                        // fold_height are comma-separated lists with empty entries dropped, for
                        // example "1024,1024," becomes [1024,1024].
                        m_srtLongDisplayFold.nWidth = ybscreen.w;
                        m_srtLongDisplayFold.nHeight = ybscreen.h;
                        m_srtLongDisplayFold.nFoldCount = ybscreen.fold_count;
                        // When a fold string is empty, the array from the previously loaded screen
                        // stays in the buffer.
                        if (!string.IsNullOrEmpty(ybscreen.fold_width))
                        {
                            string[] width = ybscreen.fold_width.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            m_srtLongDisplayFold.arywidth = new int[width.Length];
                            for (int i = 0; i < width.Length; i++)
                            {
                                // A non-numeric entry makes Convert.ToInt32 throw, and the rest of
                                // the selection update is skipped.
                                m_srtLongDisplayFold.arywidth[i] = Convert.ToInt32(width[i]);
                            }
                        }
                        if (!string.IsNullOrEmpty(ybscreen.fold_height))
                        {
                            string[] ary_Height = ybscreen.fold_height.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            m_srtLongDisplayFold.aryHeight = new int[ary_Height.Length];
                            for (int i = 0; i < ary_Height.Length; i++)
                            {
                                m_srtLongDisplayFold.aryHeight[i] = Convert.ToInt32(ary_Height[i]);
                            }
                        }

                        if (GobalData.g_bVANSvrStatus)
                        {
                            int Index = -1;
                            int iTotalLen = GobalData.devVANInfos.Length;
                            for (int i = 0; i < iTotalLen; i++)
                            {
                                if (GobalData.devVANInfos[i].BarCode == ybscreen.barcode)
                                {
                                    Index = i;
                                    break;
                                }
                            }
                        }

                        // A send port count of zero hides the connection tab, so the connection
                        // panel is only created for models that have ports.
                        int iPortCount = System.Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_send_port_count).InnerText);
                        //添加-交叉配置界面
                        if (curScreen.Obj.cross_flag == 0)
                        {
                            // The cross tab only exists while cross_flag is 1. It is reinserted at
                            // index 1 so that it sits right after the parameters tab.
                            tabControl.TabPages.Remove(tabpg_CrossScreen);
                        }
                        else if (tabControl.TabPages.IndexOf(tabpg_CrossScreen) < 0)
                        {
                            tabControl.TabPages.Insert(1, tabpg_CrossScreen);
                        }
                        //交叉设置
                        if (curScreen.Obj.cross_flag == 1 && m_RxcCrossScreen == IntPtr.Zero && tabControl.SelectedTab == tabpg_CrossScreen)
                        {
                            // The native cross panel is created only while the cross tab is the
                            // selected tab. It receives the panel's handle and this form's handle.
                            m_RxcCrossScreen = XSer.XSer_YQ.ShowRxc_CrossScreen(pnl_CrossScreen.Handle, this.Handle);
                        }
                        //扫描配置
                        if (m_Rxcs_Scan == IntPtr.Zero && tabControl.SelectedTab == tabpg_Scan)
                        {
                            // The third argument passes 1 or 0 from IsShowXserButton.
                            m_Rxcs_Scan = XSer.XSer_YQ.ShowRxcs_Scan(pnl_Scan.Handle, this.Handle, GobalData.IsShowXserButton ? 1 : 0);
                        }
                        //插接配置
                        if (iPortCount > 0)
                        {
                            if (tabControl.TabPages.IndexOf(tabpg_Connection) < 0)
                            {
                                tabControl.TabPages.Add(tabpg_Connection);
                            }
                            if (m_Rxcs_Connection == IntPtr.Zero && tabControl.SelectedTab == tabpg_Connection)
                            {
                                // The connection panel is likewise created only while its tab is
                                // selected.
                                m_Rxcs_Connection = XSer.XSer_YQ.ShowRxcs_Connection(pnl_Connection.Handle, this.Handle);
                            }
                        }
                        else
                        {
                            tabControl.TabPages.Remove(tabpg_Connection);
                        }
                        // Once any native panel exists, it is given the current screen's device
                        // data so the panels match the selected screen.
                        if (m_RxcCrossScreen != IntPtr.Zero || m_Rxcs_Scan != IntPtr.Zero || m_Rxcs_Connection != IntPtr.Zero)
                        {
                            // This block of device parameters is also built in OnRefreshXSerDll,
                            // OnTabControlSelectedIndexChanged and btn_DataGroupEx_Click, so
                            // changes to it must be made in all four places.
                            int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                            int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                            int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                            int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                            int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                            int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);

                            XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                            // Refresh_Srt_Object fills objs from the screen node by ref before it
                            // is sent.
                            GobalData.Refresh_Srt_Object(curScreen, ref objs);
                            XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, ybscreen.w, ybscreen.h, iUsb,
                                ybscreen.fold_type, iScanMode, iScan, iConItem, 1);
                        }
                        //v2.1情况特殊
                        if (!string.IsNullOrEmpty(curScreen.Obj.barcode) && curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            // For a V2.1 barcode the native side is refreshed even when no panel
                            // exists yet. With a panel present, this is a second refresh after the
                            // one above.
                            int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                            int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                            int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                            int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                            int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                            int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);

                            XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                            GobalData.Refresh_Srt_Object(curScreen, ref objs);
                            XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, ybscreen.w, ybscreen.h, iUsb,
                                ybscreen.fold_type, iScanMode, iScan, iConItem, 1);
                        }

                        // Both handlers come back only if the method gets this far. A throw above
                        // leaves them detached until a later selection completes.
                        txtbox_Name.TextChanged += new EventHandler(OnScreenNameChanged);
                        deviceTypeCmd.SelectedIndexChanged += new EventHandler(OnDeviceTypeSelectedIndexChanged);

                        // The native cross status follows the selected screen every time one is
                        // loaded.
                        XSer.XSer_YQ.SetRxcCrossScreenStatus(curScreen.Obj.cross_flag);

                        // The old picture is cleared first, so a failed image load leaves the box
                        // empty rather than showing the previous model.
                        if (controllerPictureBox.BackgroundImage != null)
                        {
                            controllerPictureBox.BackgroundImage = null;
                        }
                        try
                        {
                            // The last argument picks a picture variant: 1, 2 and 3 for the three
                            // extra model names and 0 otherwise. The argument before it is whether
                            // the name contains "-YY".
                            controllerPictureBox.BackgroundImage = UtiltsHelper.OnGetProjectPic(ybscreen_device_type, (int)(GobalData.languageTypeEnum), false, ybscreen.device_name.Contains("-YY"), ybscreen.device_name.Equals("OVP-Y5E") ? 1 :
                                (ybscreen.device_name.Equals("BX-Y1SW") ? 2 : (ybscreen.device_name.Equals("BX-Y1M") ? 3 : 0)));
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("OnTreeChangeSelect >> ERROR>{0:s} >> Project pic error!", ex.Message);
                        }

                        // A controller_type of "-1", or device type 10840, hides the cross,
                        // connection and scan tabs. Otherwise the scan tab is added back if it is
                        // missing.
                        string strSupportFold = m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_controller_type).InnerText;
                        if (curScreen.Obj.device_type == 10840 || strSupportFold.Equals("-1"))
                        {
                            tabControl.TabPages.Remove(tabpg_CrossScreen);
                            tabControl.TabPages.Remove(tabpg_Connection);
                            tabControl.TabPages.Remove(tabpg_Scan);
                        }
                        else
                        {
                            // isScan stays true only when no tab page carries the scan tab's Name.
                            // The scan tab is then appended at the end.
                            bool isScan = true;
                            foreach (TabPage scan in tabControl.TabPages)
                            {
                                if (scan.Name.Equals(tabpg_Scan.Name))
                                {
                                    isScan = false;
                                }
                            }
                            if (isScan)
                            {
                                tabControl.TabPages.Add(tabpg_Scan);
                            }
                        }
                    }
                }
                else
                {
                    // With nothing selected, only this field is cleared and the controls keep
                    // their previous content.
                    this.m_selScreen = null;
                }

                this.isConfig = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeChangeSelect >> ERROR>{0:s}", ex.Message);
                this.isConfig = false;
            }
        }
        /// <summary>
        /// Tree selection events are ignored while the form fills itself, because
        /// OnTreeChangeSelect would otherwise run against half-built state.
        /// </summary>
        private void OnTreeviewScreenListAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (isConfig)
            {
                return;
            }
            OnTreeChangeSelect(sender, e);
        }

        /// <summary>
        /// 屏幕名字修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScreenNameChanged(object sender, EventArgs e)
        {
            try
            {
                // The trimmed text becomes both place and name, and the tree label follows as the
                // user types.
                string strScreenName = txtbox_Name.Text.Trim();
                if (selectedTreeItem != null)
                {
                    // With a group selected this cast throws, and the keystroke is only logged.
                    ScreenNode curScreen = (ScreenNode)selectedTreeItem;
                    ScreenType ybscreen = (null == curScreen.Obj ? new ScreenType() : curScreen.Obj);
                    ybscreen.place = strScreenName;
                    curScreen.Obj.name = strScreenName;
                    treeview_ScreenList.SelectedNode.Text = strScreenName;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenNameChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 输入完屏幕宽度--检查合法性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputWidthLeave(object sender, EventArgs e)
        {
            try
            {
                // NumericUpDown.Text can be empty after the user clears the box. On leaving, the
                // empty box gets a warning and the focus back.
                string strWidth = numUpDown_Screen_W.Text.Trim();
                string strHeight = numUpDown_Screen_H.Text.Trim();

                string strMsg;
                string strTitle;
                if (string.IsNullOrEmpty(strWidth))
                {
                    strMsg = GobalData.allcatalog.GetString("Screen width is not allowed to empty!");
                    strTitle = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_W.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(strHeight))
                {
                    strMsg = GobalData.allcatalog.GetString("Screen height is not allowed to empty!");
                    strTitle = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_H.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInputWidthLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 输入完屏幕高度--检查合法性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputHeightLeave(object sender, EventArgs e)
        {
            try
            {
                // Same checks as OnInputWidthLeave. Each Leave validates both boxes, so leaving
                // the height box can also report an empty width.
                string strWidth = numUpDown_Screen_W.Text.Trim();
                string strHeight = numUpDown_Screen_H.Text.Trim();

                string strMsg;
                string strTitle;
                if (string.IsNullOrEmpty(strWidth))
                {
                    strMsg = GobalData.allcatalog.GetString("Screen width is not allowed to empty!");
                    strTitle = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_W.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(strHeight))
                {
                    strMsg = GobalData.allcatalog.GetString("Screen height is not allowed to empty!");
                    strTitle = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_H.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInputHeightLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 屏幕宽度修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWidthValueChange(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                // An empty text stops the update before any limit or area rule is applied.
                string strWidth = numUpDown_Screen_W.Text.Trim();
                if (string.IsNullOrEmpty(strWidth))
                {
                    string msg = GobalData.allcatalog.GetString("Screen width is not allowed to empty!");
                    string title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_H.Focus();
                    return;
                }

                if (selectedTreeItem != null)
                {
                    // isConfig is raised before Value is written so that the other dimension's
                    // ValueChanged handler returns early instead of re-entering. It has to be
                    // lowered again on every exit path, including the catch.
                    this.isConfig = true;
                    ScreenNode curScreen = (ScreenNode)selectedTreeItem;
                    if (curScreen.Obj == null)
                    {
                        this.isConfig = false;
                        return;
                    }

                    ScreenType ybscreen = curScreen.Obj;
                    // Rotation is copied from the combo first, because the limits below depend on
                    // it. A null SelectedItem throws, and the catch lowers isConfig.
                    ybscreen.screen_rotation = Convert.ToInt32(rotationAngleCmb.SelectedItem.ToString());
                    // Every limit comes from m_curDevice_element, so it must already belong to the
                    // selected screen's model.
                    int maxWidth = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                    int maxHeight = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_height).InnerText);
                    int maxArea = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_area).InnerText);
                    int supportFold = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText);
                    int foldCount = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_FoldCount).InnerText);
                    // Fold-capable models keep the height in the fold buffer and allow a width up
                    // to maxWidth times foldCount. Other models swap the width and height limits
                    // at 90 or 270 degrees.
                    if (supportFold == 1)
                    {
                        m_srtLongDisplayFold.nHeight = (int)numUpDown_Screen_H.Value;
                        numUpDown_Screen_W.Maximum = maxWidth * foldCount;
                    }
                    else
                    {
                        numUpDown_Screen_W.Maximum = (curScreen.Obj.screen_rotation == 90 || curScreen.Obj.screen_rotation == 270 ? maxHeight : maxWidth);
                    }
                    // Clamps height so that width times height stays within the model's max area.
                    // For example, maxArea 1310720 with width 2048 gives height 640. The result is
                    // then capped to the height control's Maximum.
                    int h = (numUpDown_Screen_W.Value * numUpDown_Screen_H.Value > maxArea ? (maxArea / (int)numUpDown_Screen_W.Value) : (int)numUpDown_Screen_H.Value);
                    numUpDown_Screen_H.Value = (h > numUpDown_Screen_H.Maximum ? numUpDown_Screen_H.Maximum : h);
                    // The stored size is taken from the controls after clamping, so it never
                    // exceeds the limits just set.
                    ybscreen.w = (int)numUpDown_Screen_W.Value;
                    ybscreen.h = (int)numUpDown_Screen_H.Value;
                    this.isConfig = false;
                    // At 90 or 270 degrees the native side gets the size swapped. For example, a
                    // 256 by 128 screen is sent as 128 by 256.
                    if (curScreen.Obj.screen_rotation == 90 || curScreen.Obj.screen_rotation == 270)
                    {
                        XSer.XSer_YQ.RefreshScreenSize(ybscreen.h, ybscreen.w, 0, curScreen.Obj.fold_type);
                    }
                    else
                    {
                        XSer.XSer_YQ.RefreshScreenSize(ybscreen.w, ybscreen.h, 0, curScreen.Obj.fold_type);
                    }
                }
            }
            catch (Exception ex)
            {
                this.isConfig = false;
                logger.ErrorFormat("OnWidthValueChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 屏幕高度修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeightValueChange(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                string strHeight = numUpDown_Screen_H.Text.Trim();
                if (string.IsNullOrEmpty(strHeight))
                {
                    string msg = GobalData.allcatalog.GetString("Screen height is not allowed to empty!");
                    string title = GobalData.allcatalog.GetString("Prompt");
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    numUpDown_Screen_H.Focus();
                    return;
                }

                if (selectedTreeItem != null)
                {
                    // Same guard as the width handler: raised before the width Value is written
                    // and lowered on every exit.
                    this.isConfig = true;
                    ScreenNode curScreen = (ScreenNode)selectedTreeItem;
                    if (curScreen.Obj == null)
                    {
                        this.isConfig = false;
                        return;
                    }
                    ScreenType ybscreen = curScreen.Obj;
                    ybscreen.screen_rotation = Convert.ToInt32(rotationAngleCmb.SelectedItem.ToString());
                    int maxWidth = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                    int maxHeight = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_height).InnerText);
                    int maxArea = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_area).InnerText);
                    int supportFold = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText);
                    int foldCount = Convert.ToInt32(m_curDevice_element.SelectSingleNode(ProgramInfoXmlString.SO_FoldCount).InnerText);
                    // For fold-capable models the height Maximum is left as SetDeviceMaxSize set
                    // it. Only the fold buffer height is updated.
                    if (supportFold == 1)
                    {
                        m_srtLongDisplayFold.nHeight = (int)numUpDown_Screen_H.Value;
                    }
                    else
                    {
                        // At 90 or 270 degrees the height is bounded by the model's max width.
                        numUpDown_Screen_H.Maximum = (curScreen.Obj.screen_rotation == 90 || curScreen.Obj.screen_rotation == 270 ? maxWidth : maxHeight);
                    }
                    // Mirrors the width handler: if width times height exceeds maxArea, width
                    // becomes maxArea / height. For example, 1310720 / 512 gives 2560, which is
                    // then capped to the width control's Maximum.
                    int w = (numUpDown_Screen_W.Value * numUpDown_Screen_H.Value > maxArea ? maxArea / (int)numUpDown_Screen_H.Value : (int)numUpDown_Screen_W.Value);
                    numUpDown_Screen_W.Value = (w > numUpDown_Screen_W.Maximum ? numUpDown_Screen_W.Maximum : w);
                    ybscreen.w = (int)numUpDown_Screen_W.Value;
                    ybscreen.h = (int)numUpDown_Screen_H.Value;
                    this.isConfig = false;
                    // Same rotated push as in the width handler.
                    if (curScreen.Obj.screen_rotation == 90 || curScreen.Obj.screen_rotation == 270)
                    {
                        XSer.XSer_YQ.RefreshScreenSize(ybscreen.h, ybscreen.w, 0, curScreen.Obj.fold_type);
                    }
                    else
                    {
                        XSer.XSer_YQ.RefreshScreenSize(ybscreen.w, ybscreen.h, 0, curScreen.Obj.fold_type);
                    }
                }
            }
            catch (Exception ex)
            {
                this.isConfig = false;
                logger.ErrorFormat("OnHeightValueChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 修改旋转角度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRotationAngleChange(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                if (selectedTreeItem != null)
                {
                    // The new rotation is stored, then both size handlers run. Each reapplies the
                    // rotated limits and clamps the other dimension against the max area.
                    ScreenNode ybscreen = (ScreenNode)selectedTreeItem;
                    if (ybscreen.Obj == null)
                    {
                        return;
                    }
                    ybscreen.Obj.screen_rotation = (Convert.ToInt32(rotationAngleCmb.SelectedItem.ToString()));
                    // A rotation change re-applies both size limits, because rotation by 90 or 270
                    // swaps the width and height limits.
                    OnWidthValueChange(sender, e);
                    OnHeightValueChange(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRotationAngleChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 删除屏幕的节目信息
        /// </summary>
        /// <param name="screenElement"></param>
        private void OnScreenDeleteProgramNode(XmlElement screenElement)
        {
            try
            {
                // A null element means there is nothing to remove.
                if (screenElement == null)
                {
                    return;
                }
                if (screenElement.HasChildNodes)
                {
                    string filePath = "";
                    //为因为删除了节点 所以倒叙
                    int nCount = screenElement.ChildNodes.Count;
                    // Walks backwards because children are removed while iterating, which would
                    // shift later indexes.
                    for (int i = nCount - 1; i >= 0; --i)
                    {
                        // Every child is cast to XmlElement and must carry the program path
                        // attribute. That path is used as stored, not joined to ProjectPath.
                        XmlElement program_element = (XmlElement)screenElement.ChildNodes[i];
                        filePath = (program_element.Attributes[ProgramInfoXmlString.YB_Soft_Program_Path].Value);
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        screenElement.RemoveChild(program_element);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnScreenDeleteProgramNode >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 改变型号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeviceTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                int device_type = 0;
                // device_type is resolved from the displayed name, including any "-YY" suffix,
                // through OnGetDeviceTypeByDeviceName.
                string deviceName = deviceTypeCmd.SelectedItem.ToString();
                device_type = DeviceListXmlTools.OnGetDeviceTypeByDeviceName(deviceName);

                if (selectedTreeItem != null)
                {
                    // With a group selected this cast throws and the model change is only logged.
                    ScreenNode curScreen = (ScreenNode)selectedTreeItem;
                    ScreenType ybscreen = (null == curScreen.Obj ? new ScreenType() : curScreen.Obj);
                    bool isModelChanged = false;
                    // A change counts when either the device type or the display name differs.
                    // "-YY" variants share a device_type but differ by name, and they also trigger
                    // a rebuild.
                    if (ybscreen.device_type != device_type || ybscreen.device_name != deviceName)
                    {
                        isModelChanged = true;
                    }

                    // Type 10840 switches to the fixed resolution list, and every other type uses
                    // the width and height boxes, as in Config.
                    if (device_type == 10840)
                    {
                        ylScreenSizeLabel.Visible = true;
                        ylScreenSizeComboBox.Visible = true;
                        lbl_Screen_W.Visible = false;
                        lbl_Screen_H.Visible = false;
                        ylScreenSizeComboBox.SelectedItem = ybscreen.w + " x " + ybscreen.h;
                        if (!(ylScreenSizeComboBox.SelectedIndex > 0))
                        {
                            ylScreenSizeComboBox.SelectedItem = ybscreen.h + " x " + ybscreen.w;
                        }
                    }
                    else
                    {
                        lbl_Screen_W.Visible = true;
                        lbl_Screen_H.Visible = true;
                        ylScreenSizeLabel.Visible = false;
                        ylScreenSizeComboBox.Visible = false;
                    }

                    // The chosen type and name are written to the current object before the
                    // rebuild, so OnCreateScreen below reads the new type.
                    ybscreen.device_type = device_type;
                    ybscreen.device_name = deviceName;
                    // A model change discards the playlist and the scan, diagnosis, bulletin and
                    // program files, then replaces the screen object. The identifier, scan path
                    // and name are kept so that the tree node and its references stay valid.
                    if (isModelChanged)
                    {
                        // Failures during cleanup are logged, and the rebuild continues.
                        try
                        {
                            //删除在线播放列表
                            if (curScreen.DisplayKey != 0)
                            {
                                LedScreen.PlayObj(GobalData.ScreenHandle, 0, "", "");
                                LedScreen.DeletePlaylist(curScreen.DisplayKey);
                                curScreen.DisplayKey = 0;
                            }
                            //删除扫描、诊断界面文件
                            DeleteScreenProgramInfo(curScreen.Obj, true, true);
                            //删除诊断界面文件
                            if (File.Exists(GobalData.ProjectPath + curScreen.Obj.receivecard_path))
                            {
                                File.Delete(GobalData.ProjectPath + curScreen.Obj.receivecard_path);
                            }
                            //删除扫描界面文件
                            if (File.Exists(GobalData.ProjectPath + curScreen.Obj.scan_path))
                            {
                                File.Delete(GobalData.ProjectPath + curScreen.Obj.scan_path);
                            }
                            if (File.Exists(GobalData.ProjectPath + curScreen.Obj.bulletin_path))
                            {
                                File.Delete(GobalData.ProjectPath + curScreen.Obj.bulletin_path);
                            }

                            if (curScreen.Children.Count > 0)
                            {
                                foreach (AbstractTreeNode abstractTreeNode in curScreen.Children)
                                {
                                    if (abstractTreeNode is ProgramInfoNode)
                                    {
                                        ProgramInfoNode pnode = (ProgramInfoNode)abstractTreeNode;
                                        //删除节目文件
                                        if (File.Exists(GobalData.ProjectPath + pnode.Obj.path))
                                        {
                                            File.Delete(GobalData.ProjectPath + pnode.Obj.path);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("OnDeviceTypeSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
                        }
                        // The parent must be a GroupNode. Its Obj, the old IP and network modes,
                        // the new type and the cross flag seed the replacement screen.
                        GroupNode group_node = (GroupNode)selectedTreeItem.Parent;
                        ScreenType newBoardInfo = GobalData.xmlHelper.OnCreateScreen(group_node.Obj, ybscreen.ip_mode,
                            ybscreen.network_mode, ybscreen.device_type, "", treeview_ScreenList, true, 0, "", ybscreen.cross_flag);
                        // With no screen created, the method returns after the old files have been
                        // deleted, leaving the old object with the new type and name.
                        if (newBoardInfo == null)
                        {
                            return;
                        }
                        // The replacement takes the IP currently typed in the box.
                        newBoardInfo.ip = manualStaticIPAddressTextBox.Text.Trim();
                        // van_pwd holds the "-YY" suffix chosen through the series combo. It is
                        // appended when the new device name does not already carry it.
                        newBoardInfo.device_name = ((!ybscreen.van_pwd.Equals("-YY") || newBoardInfo.device_name.Contains("-YY")) ? ybscreen.device_name :
                            ybscreen.device_name + ybscreen.van_pwd);

                        // These resets go to the old object. The next lines switch ybscreen to
                        // newBoardInfo and store that object in curScreen.Obj.
                        ybscreen.w = newBoardInfo.w;
                        ybscreen.h = newBoardInfo.h;
                        ybscreen.ip = newBoardInfo.ip;
                        ybscreen.ftp_ip = newBoardInfo.ip;
                        ybscreen.seq_id = "";
                        ybscreen.barcode = "";
                        ybscreen.place = "";
                        ybscreen.strip_seq_id = "";
                        ybscreen.ftp_port = 21;
                        ybscreen.zoom_times = 100d;
                        string strUniqueIdentifier = newBoardInfo.unique_identifier;
                        string strScanFile = newBoardInfo.scan_path;
                        ybscreen = newBoardInfo;
                        ybscreen.unique_identifier = strUniqueIdentifier;
                        ybscreen.scan_path = strScanFile;
                        ybscreen.is_binding = 0;
                        // Name and alias come from the model node, so the screen's name survives
                        // the rebuild.
                        ybscreen.name = curScreen.Name;
                        ybscreen.alias = ybscreen.name;
                        curScreen.Obj = ybscreen;

                        // cross_flag is cleared for models that cannot cross, so a cross screen
                        // never survives a switch to an unsupported model.
                        if (ybscreen.device_type != 8280 && ybscreen.device_type != 8536)
                        {
                            ybscreen.cross_flag = 0;
                        }

                        // Program nodes under the screen are kept, but each records the new type
                        // as a string.
                        foreach (object obj in curScreen.Children)
                        {
                            if (obj is ProgramInfoNode)
                            {
                                ProgramInfoNode programInfoNode = (ProgramInfoNode)obj;
                                programInfoNode.Obj.DeviceType = device_type.ToString();
                            }
                        }
                    }

                    // The page is reloaded from the new screen object. This refreshes the size
                    // limits, tabs and native panels.
                    OnTreeChangeSelect(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeviceTypeSelectedIndexChanged >ERROR {0:s}", ex.Message);
            }
        }

        private void OnControllerSeriesSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // selectedTreeItem is cast without a type check, so a group selection throws
                // before the list is touched, and the exception is logged.
                ScreenNode curScreen = null;
                if (selectedTreeItem != null)
                {
                    curScreen = (ScreenNode)selectedTreeItem;
                }
                // The model handler is detached while the list is refilled, because clearing and
                // selecting index 0 would otherwise rebuild the screen as if the user had changed
                // its model.
                deviceTypeCmd.SelectedIndexChanged -= new EventHandler(OnDeviceTypeSelectedIndexChanged);
                deviceTypeCmd.Items.Clear();
                string deviceName = "";
                // Series 0 uses DeviceLists. Series 1 and 2 both use DeviceListsSecond, and series
                // 2 adds the "-YY" suffix. van_pwd records that suffix for
                // OnDeviceTypeSelectedIndexChanged.
                if (controllerSeriesCmb.SelectedIndex == 1)
                {
                    foreach (XmlNode xmlNode in GobalData.DeviceListsSecond)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName);
                        }
                    }
                    if (GobalData.LoadPCPrefix.ToUpper().Equals("BX"))
                    {
                        deviceTypeCmd.Items.Add("OVP-Y5E");
                        deviceTypeCmd.Items.Add("BX-Y1SW");
                        deviceTypeCmd.Items.Add("BX-Y1M");
                    }
                    if (curScreen != null)
                    {
                        curScreen.Obj.van_pwd = "";
                    }
                }
                else if (controllerSeriesCmb.SelectedIndex == 0)
                {
                    foreach (XmlNode xmlNode in GobalData.DeviceLists)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName);
                        }
                    }
                    if (curScreen != null)
                    {
                        curScreen.Obj.van_pwd = "";
                    }
                }
                else if (controllerSeriesCmb.SelectedIndex == 2)
                {
                    if (curScreen != null)
                    {
                        curScreen.Obj.van_pwd = "-YY";
                    }
                    foreach (XmlNode xmlNode in GobalData.DeviceListsSecond)
                    {
                        XmlElement xmlElement = (XmlElement)xmlNode;
                        if (xmlElement != null)
                        {
                            deviceName = xmlElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_device_name).InnerText;
                            deviceTypeCmd.Items.Add(deviceName + "-YY");
                        }
                    }
                }
                // Index 0 is selected while the model handler is detached, so this automatic pick
                // does not rebuild the screen.
                if (deviceTypeCmd.Items.Count > 0)
                {
                    deviceTypeCmd.SelectedIndex = 0;
                }
                // Outside isConfig the handler is reattached and the page reloaded. The reload
                // reselects the series that matches the stored device type and name. When this
                // runs from inside OnTreeChangeSelect, the handler stays detached and that method
                // reattaches it.
                if (!isConfig)
                {
                    deviceTypeCmd.SelectedIndexChanged += new EventHandler(OnDeviceTypeSelectedIndexChanged);
                    OnTreeChangeSelect(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnControllerSeriesSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// IP输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnIPInputLeave(object sender, EventArgs e)
        {
            try
            {
                if (selectedTreeItem != null)
                {
                    ScreenNode curScreenNode = (ScreenNode)selectedTreeItem;
                    ScreenType ybscreen = (null == curScreenNode.Obj ? new ScreenType() : curScreenNode.Obj);
                    // The IP is copied into both ip and ftp_ip on leaving the box. Conflict checks
                    // happen only when a set, readback, IP or data-group action starts.
                    ybscreen.ip = manualStaticIPAddressTextBox.Text.Trim();
                    ybscreen.ftp_ip = ybscreen.ip;
                    // An FTP port of zero or less is reset to 21. binding_status becomes 1 when
                    // the screen has a seq_id and 2 when it does not.
                    if (!(ybscreen.ftp_port > 0))
                    {
                        ybscreen.ftp_port = 21;
                    }
                    if (string.IsNullOrEmpty(ybscreen.seq_id))
                    {
                        ybscreen.binding_status = 2;
                    }
                    else
                    {
                        ybscreen.binding_status = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnIPInputLeave >ERROR {0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 刷新xSerDll
        /// </summary>
        /// <param name="sType"></param>
        /// <param name="temp_device_element"></param>
        /// <param name="bCurrent_Save"></param>
        private void OnRefreshXSerDll(ScreenNode sType, XmlElement temp_device_element, int bCurrent_Save = 1)
        {
            try
            {
                // All native parameters are read from m_curDevice_element. The temp_device_element
                // argument supplies only the send-port count.
                bool bRet = false;
                int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);
                XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                GobalData.Refresh_Srt_Object(sType, ref objs);
                // RefreshScreenInfo is called, then RefreshControllerType, then RefreshScreenInfo
                // again with save flag 1. The screen info is applied before and after the
                // controller type changes. bCurrent_Save 0 is used by readback.
                XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, sType.Obj.w, sType.Obj.h, iUsb,
                    sType.Obj.fold_type, iScanMode, iScan, iConItem, bCurrent_Save);
                XSer.XSer_YQ.RefreshControllerType(device_type, controller_type, sType.Obj.w, sType.Obj.h, iUsb, sType.Obj.fold_type,
                    iScanMode, iScan, iConItem);
                XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, sType.Obj.w, sType.Obj.h, iUsb,
                    sType.Obj.fold_type, iScanMode, iScan, iConItem, 1);


                // Runs with m_selScreen, which returns at once when it is null.
                OnScreenDeleteProgramNode(m_selScreen);
                // Unlike OnTreeChangeSelect, panels are created here whichever tab is selected.
                // Each new panel sets bRet so the data is sent once more.
                if (sType.Obj.cross_flag == 1 && m_RxcCrossScreen == IntPtr.Zero)
                {
                    m_RxcCrossScreen = XSer.XSer_YQ.ShowRxc_CrossScreen(pnl_CrossScreen.Handle, this.Handle);
                    bRet = true;
                }
                if (m_Rxcs_Scan == IntPtr.Zero)
                {
                    m_Rxcs_Scan = XSer.XSer_YQ.ShowRxcs_Scan(pnl_Scan.Handle, this.Handle, GobalData.IsShowXserButton ? 1 : 0);
                    bRet = true;
                }
                // A model with no send ports loses the connection tab, and one with ports gets it
                // back at the end.
                int iport = System.Convert.ToInt32(temp_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_send_port_count).InnerText);
                if (iport > 0)
                {
                    if (tabControl.TabPages.IndexOf(tabpg_Connection) < 0)
                    {
                        tabControl.TabPages.Add(tabpg_Connection);
                    }
                    if (m_Rxcs_Connection == IntPtr.Zero)
                    {
                        m_Rxcs_Connection = XSer.XSer_YQ.ShowRxcs_Connection(pnl_Connection.Handle, this.Handle);
                        bRet = true;
                    }
                }
                else
                {
                    tabControl.TabPages.Remove(tabpg_Connection);
                }
                // Newly created native panels have not yet received the screen info, so they are
                // refreshed once more.
                if (bRet)
                {
                    device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                    controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                    iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                    iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                    iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                    iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);
                    // objs is refilled from the screen node before the repeat refresh, using the
                    // caller's save flag.
                    GobalData.Refresh_Srt_Object(sType, ref objs);
                    XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, sType.Obj.w, sType.Obj.h, iUsb,
                        sType.Obj.fold_type, iScanMode, iScan, iConItem, bCurrent_Save);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshXSerDll >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 设置设备最大尺寸
        /// </summary>
        /// <param name="cur_device_element"></param>
        /// <param name="screentype"></param>
        /// <param name="isConfig"></param>
        private void SetDeviceMaxSize(XmlElement cur_device_element, ScreenType screentype, bool isConfig = false)
        {
            try
            {
                // Every limit is read with Convert.ToInt32 of InnerText, so a missing node throws
                // and all limits keep their old values.
                int minWidth = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_min_width).InnerText);
                int minHeight = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_min_height).InnerText);
                int maxWidth = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                int maxHeight = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_height).InnerText);
                int maxArea = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_area).InnerText);
                int supportFold = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText);
                int foldCount = Convert.ToInt32(cur_device_element.SelectSingleNode(ProgramInfoXmlString.SO_FoldCount).InnerText);
                // Fold-capable models allow width up to maxWidth times foldCount. For example,
                // 2048 × 2 gives 4096. Other models swap the width and height limits at 90 and 270
                // degrees of rotation.
                if (supportFold == 1)
                {
                    numUpDown_Screen_H.Minimum = minHeight;
                    numUpDown_Screen_W.Minimum = minWidth;
                    numUpDown_Screen_W.Maximum = maxWidth * foldCount;
                    numUpDown_Screen_H.Maximum = maxHeight;
                }
                else
                {
                    // At 90 or 270 degrees the height limits take the device's width values, and
                    // the width limits its height values. For example, limits of 1024 wide by 512
                    // high with rotation 90 give a height up to 1024 and a width up to 512.
                    numUpDown_Screen_H.Minimum = (screentype.screen_rotation == 90 || screentype.screen_rotation == 270 ? minWidth : minHeight);
                    numUpDown_Screen_H.Maximum = (screentype.screen_rotation == 90 || screentype.screen_rotation == 270 ? maxWidth : maxHeight);
                    numUpDown_Screen_W.Minimum = (screentype.screen_rotation == 90 || screentype.screen_rotation == 270 ? minHeight : minWidth);
                    numUpDown_Screen_W.Maximum = (screentype.screen_rotation == 90 || screentype.screen_rotation == 270 ? maxHeight : maxWidth);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("SetDeviceMaxSize >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
        #region 动画页面

        private void OnDoWorkAnimate(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The worker thread does not inherit the UI culture, so it is set again for
                // translated progress text.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                // The sender is the form's bgWorker.
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The first report is 5 percent. It reaches the UI thread through
                // OnUpdatePropress.
                string quotesInfo = GobalData.allcatalog.GetString("Connection card") + "...";
                worker.ReportProgress(5, quotesInfo);
                // ThreadType was set by the click handler before RunWorkerAsync. The argument
                // passed to RunWorkerAsync is not read here.
                LedCommThreadType threadType = m_screensendinfo.ThreadType;
                if (threadType == LedCommThreadType.ScreenParameters)
                {
                    string quotesStr = GobalData.allcatalog.GetString("Set the screen parameters");
                    // fold_type 1 sends with the fold buffer, and all other fold types send with
                    // the rotation.
                    if (m_screensendinfo.ScreenInfo.Obj.fold_type == 1)
                    {
                        setupUtils.OnSendFoldScreenParameters(m_screensendinfo, m_srtLongDisplayFold);
                    }
                    else
                    {
                        setupUtils.OnSendScreenParameters(m_screensendinfo, m_screensendinfo.ScreenInfo.Obj.screen_rotation);
                    }
                }
                else if (threadType == LedCommThreadType.ParametersReadback)
                {
                    // Readback fills m_screensendinfo by ref. The completion handler then reads
                    // the result.
                    setupUtils.OnParametersReadback(ref m_screensendinfo, 1);
                }
            }
            catch (Exception ex)
            {
                // Exceptions in the job are logged here, so RunWorkerCompleted sees no Error and
                // goes on as if the job finished.
                logger.ErrorFormat("OnDoWorkAnimate >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnUpdatePropress(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // ProgressChanged can arrive while the dialog is closing. The update is marshalled
                // to the UI thread and is skipped once the dialog result is Cancel.
                MethodInvoker method = delegate
                {
                    if (this.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    statusTotalProgress.Visible = true;
                    statusTotalProgress.Value = e.ProgressPercentage;
                    // The text arriving in UserState has already been translated by
                    // OnCommShowNoticeMessage and passes through GetString a second time. A null
                    // UserState keeps the current text.
                    statusInfoLabel.Text = (e.UserState != null ? GobalData.allcatalog.GetString(e.UserState.ToString()) : statusInfoLabel.Text);
                    // 100 percent marks the end of a job, so the buttons are re-enabled here as
                    // well as in the completion handler.
                    if (e.ProgressPercentage == 100)
                    {
                        OnResetButtonEnable(true);
                        statusTotalProgress.Visible = false;
                    }
                };
                // BeginInvoke queues the update, and this handler returns without waiting for it.
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUpdatePropress >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnRunwWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                MethodInvoker method = delegate
                {
                    if (this.DialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Buttons come back and the progress bar is hidden whichever job ran.
                    OnResetButtonEnable(true);
                    statusTotalProgress.Visible = false;
                    int device_type = -1;
                    int deviceListIndex = -1;
                    XSer.XSer_YQ.Ttag_CrossScreen CrossScreenInfo = new XSer.XSer_YQ.Ttag_CrossScreen();
                    // Readback first picks the device entry for the read screen: the 11352 entry
                    // for a V2.1 barcode, otherwise the entry for its device type.
                    if (m_screensendinfo.ThreadType == LedCommThreadType.ParametersReadback)
                    {
                        device_type = -1;
                        deviceListIndex = -1;
                        if (!string.IsNullOrEmpty(m_screensendinfo.ScreenInfo.Obj.barcode) && m_screensendinfo.ScreenInfo.Obj.barcode.Length > 12 && m_screensendinfo.ScreenInfo.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, 11352, ref device_type, ref deviceListIndex);
                        }
                        else
                        {
                            m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, m_screensendinfo.ScreenInfo.Obj.device_type, ref device_type, ref deviceListIndex);
                        }

                        // Readback gets the cross layout from the native panel. cross_w is the
                        // side margin: (w − M_Width·Width_Top)/2. For example, (256 − 32·4)/2
                        // gives 64.
                        XSer.XSer_YQ.GetRxcCrossScreenInfo(ref CrossScreenInfo);
                        if (m_screensendinfo.ScreenInfo.Obj.device_type == 8280
                            || m_screensendinfo.ScreenInfo.Obj.device_type == 8536)
                        {
                            // Cross data is copied only when the native info reports CrossScreen
                            // 1. A report of 0 leaves cross_flag as it was.
                            if (CrossScreenInfo.CrossScreen == 1)
                            {
                                m_screensendinfo.ScreenInfo.Obj.cross_flag = CrossScreenInfo.CrossScreen;
                                m_screensendinfo.ScreenInfo.Obj.cross_w = (m_screensendinfo.ScreenInfo.Obj.w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top) / 2;
                                // cross_h is M_Height times Height_Top. For example, 16 times 2
                                // gives 32.
                                m_screensendinfo.ScreenInfo.Obj.cross_h = CrossScreenInfo.M_Height * CrossScreenInfo.Height_Top;
                            }
                        }
                        // The name box is set from place. This fires OnScreenNameChanged, which
                        // writes name and the tree label, and the screen node is also named
                        // explicitly below.
                        txtbox_Name.Text = m_screensendinfo.ScreenInfo.Obj.place;
                        TreeNode curTreeView = treeview_ScreenList.SelectedNode;
                        TreeNode strip_node = GobalData.GetScreenNode(curTreeView);
                        if (strip_node != null)
                        {
                            ScreenNode curScreen = (ScreenNode)strip_node.Tag;
                            curScreen.Obj.name = m_screensendinfo.ScreenInfo.Obj.place;
                        }

                        // The page is reloaded from the read data before OnRefreshXSerDll pushes
                        // it to the native panels with save flag 0.
                        OnTreeChangeSelect(sender, e);
                        OnRefreshXSerDll(m_screensendinfo.ScreenInfo, m_curDevice_element, 0);
                    }
                    else if (m_screensendinfo.ThreadType == LedCommThreadType.ScreenParameters)
                    {
                        TreeNode curTreeView = treeview_ScreenList.SelectedNode;
                        TreeNode strip_node = GobalData.GetScreenNode(curTreeView);
                        if (strip_node != null)
                        {
                            ScreenNode curScreen = (ScreenNode)strip_node.Tag;
                            // After a set, OnCheckScreenProgramArea runs for the screen that was
                            // sent, then the page is reloaded.
                            GobalData.xmlHelper.OnCheckScreenProgramArea(curScreen);
                        }
                        OnTreeChangeSelect(sender, e);
                    }
                };
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRunwWorkerCompleted >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnCommShowNoticeMessage(string csguid, string ip, string message, int processVal, object returnInfo)
        {
            try
            {
                // While the worker is running, progress has to go through ReportProgress to reach
                // the UI thread. Otherwise the controls are written directly.
                if (bgWorker.IsBusy)
                {
                    // The message is translated before ReportProgress, and ProgressChanged runs on
                    // the UI thread.
                    bgWorker.ReportProgress(processVal, GobalData.allcatalog.GetString(message));
                }
                else
                {
                    statusTotalProgress.Value = processVal;
                    statusInfoLabel.Text = GobalData.allcatalog.GetString(message);
                }
                if (returnInfo != null)
                {
                    //扫描查找以后把节目置为第一项，参数设置后位唯一一项
                    if (returnInfo is string)
                    {
                        string strRet = (string)returnInfo;
                        // The string "true" reports that the parameters were set. The screen's
                        // programs are then replaced by one new default program, and
                        // isChangeScreenSize tells the caller.
                        if (strRet == "true")//参数设置成功后需要清空节目信息，预设界面
                        {
                            // The tree stays disabled while a job runs, so selectedTreeItem is
                            // still the screen the job was started for. Programs are cleared from
                            // both the model node and Obj.Items, then the program made by
                            // OnCreateProgram is added to both.
                            selectedTreeItem.Children.Clear();
                            ScreenNode curScreen = (ScreenNode)selectedTreeItem;
                            curScreen.Obj.Items.Clear();
                            ScreenProgramType screenProgram = GobalData.xmlHelper.OnCreateProgram(curScreen.Obj, 0);
                            curScreen.Obj.Items.Add(screenProgram);
                            GobalData.xmlHelper.OnInsertProgram(ref curScreen, screenProgram);
                            isChangeScreenSize = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCommShowNoticeMessage >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// This can be called from the worker side, so it re-invokes itself on the UI thread.
        /// </summary>
        private void OnResetButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                // Invoke, unlike BeginInvoke, blocks the caller until the UI thread has applied
                // the change.
                this.Invoke(new Action<bool>(OnResetButtonEnable), new object[] { enable });
            }
            else
            {
                // The IP success notice is cleared on every call.
                setIPNoticLabel.Text = "";
                treeview_ScreenList.Enabled = enable;
                baseInfoGroupBox.Enabled = enable;
                addGroupBtn.Enabled = enable;
                addScreenBtn.Enabled = enable;
                findBtn.Enabled = enable;
                crossBtn.Enabled = enable;
                crossCheckBox.Enabled = enable;
                // Delete follows the same rule as the selection logic: it stays off while only one
                // screen exists.
                if (GetScreenCount(treeview_ScreenList) > 1)
                {
                    deleteGroupScreenBtn.Enabled = enable;
                }
                else
                {
                    deleteGroupScreenBtn.Enabled = false;
                }
                autoAddBtn.Enabled = enable;
                dataGroupExBtn.Enabled = enable;
                setupParametersBtn.Enabled = enable;
                closeBtn.Enabled = enable;
                paraReadbackBtn.Enabled = enable;
                // Reads m_screensendinfo.ScreenInfo, so a job must have been prepared before
                // buttons are re-enabled this way.
                if (enable)
                {
                    // When enable is true, the cross box is re-enabled only for 8280 and 8536,
                    // overriding the blanket enable above.
                    if (m_screensendinfo.ScreenInfo.Obj.device_type == 8280
                        || m_screensendinfo.ScreenInfo.Obj.device_type == 8536)
                    {
                        crossCheckBox.Enabled = enable;
                    }
                    else
                    {
                        crossCheckBox.Enabled = false;
                    }
                }
            }
        }

        private void OnSetupParametersClick(object sender, EventArgs e)
        {
            try
            {
                // The status text is cleared before anything else, so stale text from a previous
                // job disappears even when the method returns early.
                statusInfoLabel.Text = "";
                //无选择节目，不需要响应这个事件
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                // GetScreenNode resolves the screen for the selection. With no screen it returns
                // null and nothing is sent.
                TreeNode strip_node = GobalData.GetScreenNode(cur_node);
                if (strip_node == null)
                {
                    return;
                }
                // The helper is recreated only if it has become null, and it is then wired to the
                // same notice handler.
                if (setupUtils == null)
                {
                    setupUtils = new GroupSetupUtils();
                    setupUtils.CommShowNoticeMessage += new GroupSetupUtils.CommShowNoticeMessageHandler(OnCommShowNoticeMessage);
                }

                statusInfoLabel.Text = "";
                ScreenNode ybscreen = (ScreenNode)strip_node.Tag;
                ScreenNode oldScreenNode = null;
                // The IP must not already belong to another screen in the project, so two screens
                // cannot address the same controller.
                bool isNoconflict = GobalData.OnDetermineIPInfoNoConflict(ybscreen.Obj.seq_id, manualStaticIPAddressTextBox.Text, GobalData.ScreenNodes, null, out oldScreenNode, ybscreen.Obj.unique_identifier);
                if (isNoconflict)
                {
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!"));
                    return;
                }
                // The black-screen choice is stored on the node before sending.
                ybscreen.IsNoProgramBlack = noProgramBlackCheckBox.Checked;
                ybscreen.Obj.ip = manualStaticIPAddressTextBox.Text.Trim();
                // Any stored communication password is cleared unless nAdvance is 3. Device type
                // 9816 then uses a remembered password for its seq_id, or asks for one. Cancelling
                // the prompt aborts the operation.
                GobalData.communicationPwd = (m_nAdvance != 3 ? "" : GobalData.communicationPwd);
                // Password handling matches the readback path: a remembered password for the
                // seq_id is used, or the dialog asks for one.
                if (ybscreen.Obj.device_type == 9816)
                {
                    string tempPassWord = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(ybscreen.Obj.seq_id, out tempPassWord))//直接给密码，后续修改密码需注意
                    {
                        GobalData.communicationPwd = tempPassWord;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordQueryDialog = new PasswordCommunicationForm();
                        passwordQueryDialog.Icon = this.Icon;
                        passwordQueryDialog.Config(ybscreen.Obj.seq_id, true);
                        passwordQueryDialog.ShowDialog();
                        if (!passwordQueryDialog.m_bModalClose)
                        {
                            return;
                        }
                    }
                }


                ScreenType ybscreen_sender = ybscreen.Obj;

                // Device 10840 takes its size from the fixed resolution list, given as "W x H".
                // Other devices take it from the numeric boxes.
                if (ybscreen_sender.device_type == 10840)
                {
                    // The item is split on 'x' and trimmed, so "1280 x 720" gives 1280 and 720.
                    // ybscreen.Obj is the same object as ybscreen_sender.
                    string[] ylScreenSize = ylScreenSizeComboBox.SelectedItem.ToString().Split('x');
                    ybscreen.Obj.w = int.Parse(ylScreenSize[0].Trim());
                    ybscreen.Obj.h = int.Parse(ylScreenSize[1].Trim());
                }
                else
                {
                    ybscreen_sender.w = (int)numUpDown_Screen_W.Value;
                    ybscreen_sender.h = (int)numUpDown_Screen_H.Value;
                }

                // Name, rotation and size are taken from the controls at the moment of sending.
                ybscreen_sender.place = txtbox_Name.Text;
                ybscreen_sender.screen_rotation = Convert.ToInt32(rotationAngleCmb.SelectedItem.ToString());

                int device_type = -1;
                int deviceListIndex = -1;
                // The device entry is looked up afresh for the stored type, or as the 11352 entry
                // for a V2.1 barcode. The fold and limit reads below use it.
                XmlElement temp_device_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                    GobalData.DeviceListXml, ybscreen_sender.device_type, ref device_type, ref deviceListIndex);
                if (!string.IsNullOrEmpty(ybscreen_sender.barcode) && ybscreen_sender.barcode.Length > 12 && ybscreen_sender.barcode.Substring(4, 5).Contains("B"))
                {
                    temp_device_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                        GobalData.DeviceListXml, 11352, ref device_type, ref deviceListIndex);
                }

                int supportFold = Convert.ToInt32(temp_device_element.SelectSingleNode(ProgramInfoXmlString.SO_SuportFold).InnerText);
                int deviceMaxWidth = Convert.ToInt32(temp_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_max_width).InnerText);
                if (supportFold == 1)
                {
                    // This first pass uses m_curDevice_element with a threshold of 3048 for type
                    // 10584, the device max width for 10328, and 2048 otherwise. A false return
                    // aborts the send.
                    if (!Set_Default_LongDisplayFold(m_curDevice_element, ref m_srtLongDisplayFold, ybscreen_sender.device_type == 10584 ? 3048 : (ybscreen_sender.device_type == 10328 ? deviceMaxWidth : 2048)))
                    {
                        return;
                    }
                }
                XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                GobalData.Refresh_Srt_Object(ybscreen, ref objs);
                int iScanMode = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                int iScan = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.SO_DefScan, 16);
                int iConItem = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.SO_DefConf_Num);
                int device_type_1 = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                int controller_type = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                int iUsb = GobalData.GetXMLNodeValue(temp_device_element, ProgramInfoXmlString.SO_bUSBMode);
                // The native side receives the current screen info before the fold dialog may
                // open.
                XSer.XSer_YQ.RefreshScreenInfo(objs, device_type_1, controller_type, ybscreen.Obj.w, ybscreen.Obj.h, iUsb,
                        ybscreen.Obj.fold_type, iScanMode, iScan, iConItem, 1);
                // A screen wider than the single-unit limit must have its folds confirmed in the
                // LongDisplay dialog. The limit is 3840 for 10584, the device max width for 10328,
                // and 2048 otherwise.
                if (supportFold == 1 && (ybscreen.Obj.device_type == 10584 ? ybscreen.Obj.w > 3840 : (ybscreen.Obj.device_type == 10328 ? ybscreen.Obj.w > deviceMaxWidth : ybscreen.Obj.w > 2048)))
                {
                    LongDisplay fold = new LongDisplay(ybscreen, GobalData.DeviceListXml, m_srtLongDisplayFold);
                    fold.Text = GobalData.allcatalog.GetString("Fold screen config") + "   (" + (ybscreen != null ? ybscreen.Obj.name : "") + ")";
                    fold.Icon = this.Icon;
                    if (fold.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        this.m_srtLongDisplayFold = fold.m_srtLongDisplayFold;
                    }
                }
                // The size is pushed unrotated here, while the size handlers swap it at 90 or 270
                // degrees.
                XSer.XSer_YQ.RefreshScreenSize(ybscreen.Obj.w, ybscreen.Obj.h, 0, ybscreen.Obj.fold_type);
                // scan_yq comes from the device entry and is read with Convert.ToInt32.
                ybscreen.Obj.scan_yq = Convert.ToInt32(temp_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_scan_yq).InnerText);
                // breceivecard becomes 0 when the entry's support_receiver is 1, and 1 otherwise.
                if (Convert.ToInt32(temp_device_element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_receiver).InnerText) == 1)
                {
                    ybscreen.Obj.breceivecard = 0;
                }
                else
                {
                    ybscreen.Obj.breceivecard = 1;
                }
                // The fold widths must sum to the screen width and fit the max area, or nothing is
                // sent. fold_width and fold_height are written as comma-terminated lists, for
                // example "1024,1024,".
                if (supportFold == 1)
                {
                    // This second pass uses temp_device_element with a threshold of 3840 for type
                    // 10584.
                    if (!Set_Default_LongDisplayFold(temp_device_element, ref m_srtLongDisplayFold, ybscreen_sender.device_type == 10584 ? 3840 : (ybscreen_sender.device_type == 10328 ? deviceMaxWidth : 2048)))
                    {
                        return;
                    }
                    if (!Get_LongDisplayFold_Overflow(temp_device_element, m_srtLongDisplayFold))
                    {
                        return;
                    }
                    // With folds, fold_type becomes 1. Without folds it becomes -1 when
                    // m_curDevice_element reports no fold support, and 0 otherwise.
                    if (m_srtLongDisplayFold.nFoldCount > 0)
                    {
                        ybscreen.Obj.fold_type = 1;
                    }
                    else
                    {
                        ybscreen.Obj.fold_type = (GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_SuportFold) == 0 ? -1 : 0);
                    }
                    ybscreen.Obj.fold_count = m_srtLongDisplayFold.nFoldCount;
                    ybscreen.Obj.fold_height = "";
                    ybscreen.Obj.fold_width = "";
                    // Example: two folds of 1024 at height 512 give fold_width "1024,1024," and
                    // fold_height "512,512,". OnTreeChangeSelect splits these back with empty
                    // entries dropped.
                    for (int i = 0; i < m_srtLongDisplayFold.nFoldCount; i++)
                    {
                        ybscreen.Obj.fold_width += m_srtLongDisplayFold.arywidth[i] + ","; //为通信修改为，分割
                        ybscreen.Obj.fold_height += m_srtLongDisplayFold.aryHeight[i] + ",";
                    }
                }
                else
                {
                    ybscreen.Obj.fold_type = 0;
                }

                // objValue takes ThreadType before it is set to ScreenParameters below.
                // OnDoWorkAnimate reads m_screensendinfo directly.
                object[] objValue = new object[2];
                objValue[0] = m_screensendinfo.ThreadType;
                objValue[1] = m_screensendinfo;

                // Only non-version-2 protocols warn that programs and timers will be cleared.
                // Cancelling stops the send.
                if (ybscreen.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    string title = GobalData.allcatalog.GetString("Prompt");
                    string bsWarning = GobalData.allcatalog.GetString("After setup parameters,the program and timer switch will be cleared,brightness will restore to the max ,continue?") + "(" + GobalData.allcatalog.GetString("If the screen parameter is not modified, the program is not deleted") + ")";
                    if (MessageBox.Show(bsWarning, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        return;
                    }
                }
                // The shared job info is filled only after every prompt has passed, so a cancelled
                // prompt leaves the previous job's data in place.
                m_screensendinfo.ScreenInfo = ybscreen;
                m_screensendinfo.Hwnd = this.Handle;

                m_screensendinfo.ThreadType = LedCommThreadType.ScreenParameters;
                ybscreen.ChangeSize = true;
                OnResetButtonEnable(false);
                // The buttons are disabled before the IsBusy check. If a job is already running,
                // nothing is started and they stay disabled until that job finishes.
                if (bgWorker.IsBusy)
                {
                    return;
                }
                // Marked unsaved just before the job starts.
                GobalData.MainForm.programSaved = false;
                bgWorker.RunWorkerAsync(objValue);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetupParametersClick >ERROR {0:s}", ex.Message);
            }
        }

        private void OnParametersReadback(object sender, EventArgs e)
        {
            try
            {
                // ThreadType switches to readback before the checks, even when one of them then
                // returns.
                m_screensendinfo.ThreadType = LedCommThreadType.ParametersReadback;
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                if (cur_node == null)
                {
                    return;
                }
                // The cast assumes a screen is selected. A group throws, and the exception is
                // logged.
                ScreenNode curScreen = (ScreenNode)cur_node.Tag;
                ScreenNode oldScreenNode = null;
                bool isNoconflict = GobalData.OnDetermineIPInfoNoConflict(curScreen.Obj.seq_id, manualStaticIPAddressTextBox.Text, GobalData.ScreenNodes, null, out oldScreenNode, curScreen.Obj.unique_identifier);
                if (isNoconflict)
                {
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!"));
                    return;
                }

                // Same password rule as the set path: cleared unless the mode is 3, then
                // remembered or prompted for type 9816.
                GobalData.communicationPwd = (m_nAdvance != 3 ? "" : GobalData.communicationPwd);
                if (curScreen.Obj.device_type == 9816)
                {
                    string tempPassWord = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(curScreen.Obj.seq_id, out tempPassWord))//直接给密码，后续修改密码需注意
                    {
                        GobalData.communicationPwd = tempPassWord;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordQueryDialog = new PasswordCommunicationForm();
                        passwordQueryDialog.Icon = this.Icon;
                        passwordQueryDialog.Config(curScreen.Obj.seq_id, true);
                        passwordQueryDialog.ShowDialog();
                        if (!passwordQueryDialog.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                m_screensendinfo.ScreenInfo = curScreen;
                // This sets OtherInfoLen to 22 for the readback request.
                m_screensendinfo.OtherInfoLen = 22;
                // Unlike the set path, the busy check comes before the buttons are disabled, so a
                // busy worker leaves them as they are.
                if (bgWorker.IsBusy)
                {
                    return;
                }
                OnResetButtonEnable(false);
                GobalData.MainForm.programSaved = false;
                // No argument is passed, and the worker reads m_screensendinfo instead.
                bgWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnParametersReadback >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 第三方通讯补充功能

        private void OnIPConfigClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                if (cur_node == null)
                {
                    return;
                }

                // Clears the notice before the checks, so a refused configuration shows no stale
                // success text.
                setIPNoticLabel.Text = "";
                ScreenNode curScreen = (ScreenNode)cur_node.Tag;
                ScreenNode oldScreenNode = null;
                bool isNoconflict = GobalData.OnDetermineIPInfoNoConflict(curScreen.Obj.seq_id, manualStaticIPAddressTextBox.Text, GobalData.ScreenNodes, null, out oldScreenNode, curScreen.Obj.unique_identifier);
                if (isNoconflict)
                {
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!"));
                    return;
                }
                // Here the communication password is not cleared first, unlike the set and
                // readback paths.
                if (curScreen.Obj.device_type == 9816)
                {
                    string tempPassWord = "";
                    if (GobalData.RememberCommunicationPwds.TryGetValue(curScreen.Obj.seq_id, out tempPassWord))//直接给密码，后续修改密码需注意
                    {
                        GobalData.communicationPwd = tempPassWord;
                    }
                    else
                    {
                        PasswordCommunicationForm passwordQueryDialog = new PasswordCommunicationForm();
                        passwordQueryDialog.Icon = this.Icon;
                        passwordQueryDialog.Config(curScreen.Obj.seq_id, true);
                        passwordQueryDialog.ShowDialog();
                        if (!passwordQueryDialog.m_bModalClose)
                        {
                            return;
                        }
                    }
                }
                // Device 9816 is passed 10 instead of 1. isSetIP is true only during the reload
                // below, so the success notice is shown once.
                isSetIP = GobalData.MainForm.OnConfigIP(curScreen,
                     (curScreen.Obj.device_type == 9816 ? 10 : 1));
                OnTreeChangeSelect(sender, e);
                isSetIP = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnIPConfigClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            try
            {
                // Clipboard.SetText throws on an empty string. That case is caught and logged.
                Clipboard.SetText(barcodeTextBox.Text);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCopyClick >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnDirectLinkScreenCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDirectLinkScreenCheckBoxCheckedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnYLSizeSelectChange(object sender, EventArgs e)
        {
            try
            {
                // This handler does not test isConfig. Selections made by Config and
                // OnTreeChangeSelect therefore also store the chosen entry's width and height in
                // the screen and push them to the native side.
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                TreeNode strip_node = GobalData.GetScreenNode(cur_node);
                if (strip_node == null)
                {
                    return;
                }
                // No item or a negative index means nothing is chosen, and the screen keeps its
                // size.
                if (ylScreenSizeComboBox.SelectedItem == null || ylScreenSizeComboBox.SelectedIndex < 0)
                {
                    return;
                }
                ScreenNode ybscreen = (ScreenNode)strip_node.Tag;
                // Items have the form "W x H". Splitting on 'x' and trimming gives the two
                // numbers.
                string[] ylScreenSize = ylScreenSizeComboBox.SelectedItem.ToString().Split('x');
                ybscreen.Obj.w = int.Parse(ylScreenSize[0].Trim());
                ybscreen.Obj.h = int.Parse(ylScreenSize[1].Trim());
                XSer.XSer_YQ.RefreshScreenSize(ybscreen.Obj.w, ybscreen.Obj.h, 0, ybscreen.Obj.fold_type);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnYLSizeSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置默认折弯信息
        /// </summary>
        /// <param name="Device_element"></param>
        /// <param name="srtLongDisplayFold"></param>
        /// <param name="maxFoldW"></param>
        private bool Set_Default_LongDisplayFold(XmlElement Device_element, ref GobalData.srt_LongDisplayFold srtLongDisplayFold, int maxFoldW = 2048)
        {
            // Makes the fold buffer fit the current width and height boxes, and reports false only
            // when an exception occurs.
            try
            {
                string title = GobalData.allcatalog.GetString("Prompt");
                bool isRet = true;
                // Reads the device max width and fold count, with 2048 and 2 as the fallback
                // arguments.
                int deviceMaxWidth = GobalData.GetXMLNodeValue(Device_element, ProgramInfoXmlString.YB_Soft_device_list_max_width, 2048);
                int Inewwidth = (int)(numUpDown_Screen_W.Value);
                int idevfoldcount = GobalData.GetXMLNodeValue(Device_element, ProgramInfoXmlString.SO_FoldCount, 2);
                int ifoldwidth = deviceMaxWidth * idevfoldcount;
                // Folds apply only when the width exceeds maxFoldW. Otherwise the fold state is
                // reset to zero folds with empty arrays.
                if (numUpDown_Screen_W.Value > maxFoldW)
                {
                    // A width above maxFoldW but not above the device max width leaves the buffer
                    // untouched and returns true.
                    if (Inewwidth > deviceMaxWidth)
                    {
                        // With no folds yet, a fresh layout is built from the current size.
                        if (srtLongDisplayFold.nFoldCount == 0)
                        {
                            srtLongDisplayFold.nWidth = Inewwidth;
                            srtLongDisplayFold.nHeight = (int)(numUpDown_Screen_H.Value);
                            int iminfoldcount = 0;
                            // The minimum number of folds rounds up: width / unit width, plus one
                            // if there is a remainder. For example, 5000 / 2048 gives 3 folds.
                            if (Inewwidth % deviceMaxWidth != 0)
                            {
                                iminfoldcount = (Inewwidth / deviceMaxWidth) + 1;
                            }
                            else
                            {
                                iminfoldcount = (Inewwidth / deviceMaxWidth);
                            }
                            srtLongDisplayFold.nFoldCount = iminfoldcount;
                            srtLongDisplayFold.arywidth = new int[iminfoldcount];
                            srtLongDisplayFold.aryHeight = new int[iminfoldcount];
                            // Default_FoldWidth fills the per-fold widths by ref for the given
                            // count, unit width and total width.
                            GobalData.Default_FoldWidth(iminfoldcount, deviceMaxWidth, Inewwidth, ref srtLongDisplayFold.arywidth);
                            for (int i = 0; i < iminfoldcount; i++)
                            {
                                srtLongDisplayFold.aryHeight[i] = (int)numUpDown_Screen_H.Value;
                            }
                        }
                        else
                        {
                            // Sums the stored fold widths to test whether the existing layout
                            // still fits.
                            int nCurTotalWidth = 0;
                            if (srtLongDisplayFold.arywidth != null && srtLongDisplayFold.arywidth.Length > 0)
                            {
                                for (int i = 0; i < srtLongDisplayFold.arywidth.Length; i++)
                                {
                                    nCurTotalWidth = nCurTotalWidth + srtLongDisplayFold.arywidth[i];
                                }
                            }
                            // Existing folds are kept only while their widths still sum to the
                            // current width. Otherwise they are recomputed from scratch. Heights
                            // always follow the current height.
                            if (nCurTotalWidth != Inewwidth)//折弯点不匹配情况
                            {
                                srtLongDisplayFold.nWidth = Inewwidth;
                                srtLongDisplayFold.nHeight = (int)(numUpDown_Screen_H.Value);
                                int iminfoldcount = 0;
                                if (Inewwidth % deviceMaxWidth != 0)
                                {
                                    iminfoldcount = (Inewwidth / deviceMaxWidth) + 1;
                                }
                                else
                                {
                                    iminfoldcount = (Inewwidth / deviceMaxWidth);
                                }
                                srtLongDisplayFold.nFoldCount = iminfoldcount;
                                srtLongDisplayFold.arywidth = new int[iminfoldcount];
                                srtLongDisplayFold.aryHeight = new int[iminfoldcount];
                                GobalData.Default_FoldWidth(iminfoldcount, deviceMaxWidth, Inewwidth, ref srtLongDisplayFold.arywidth);
                                for (int i = 0; i < iminfoldcount; i++)
                                {
                                    srtLongDisplayFold.aryHeight[i] = (int)numUpDown_Screen_H.Value;
                                }
                            }
                            else
                            {
                                // When the width sum already matches, only the heights are
                                // refreshed. A missing array is created with nFoldCount entries.
                                if (srtLongDisplayFold.aryHeight == null || srtLongDisplayFold.aryHeight.Length <= 0)
                                {
                                    srtLongDisplayFold.aryHeight = new int[srtLongDisplayFold.nFoldCount];
                                }
                                for (int i = 0; i < srtLongDisplayFold.nFoldCount; i++)
                                {
                                    srtLongDisplayFold.aryHeight[i] = (int)numUpDown_Screen_H.Value;
                                }
                            }
                        }
                    }
                }
                else
                {
                    srtLongDisplayFold.nFoldCount = 0;
                    srtLongDisplayFold.nWidth = 0;
                    srtLongDisplayFold.arywidth = new int[srtLongDisplayFold.nFoldCount];
                    srtLongDisplayFold.aryHeight = new int[srtLongDisplayFold.nFoldCount];
                    return true;
                }
                return isRet;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Set_Default_LongDisplayFold >> ERROR>{0:s}", ex.Message);
                // Any exception returns false, which makes the caller abort the send.
                return false;
            }
        }

        /// <summary>
        /// 参数设置-普通折弯
        /// </summary>
        /// <param name="Device_element"></param>
        /// <param name="srtLongDisplayFold"></param>
        private bool Get_LongDisplayFold_Overflow(XmlElement Device_element, GobalData.srt_LongDisplayFold srtLongDisplayFold)
        {
            // Receives the struct by value and only reads it. With no folds,
            // Set_Default_LongDisplayFold has set nWidth to 0, so the sum 0 matches and the area
            // product 0 passes.
            bool isRet = true;
            string title = GobalData.allcatalog.GetString("Prompt");
            int iSignleMax = 0;
            int newtotalwidth = 0;
            int icount = srtLongDisplayFold.nFoldCount;
            // At most 10 fold widths are summed; any folds beyond the tenth are ignored.
            if (icount >= 2)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[0] + srtLongDisplayFold.arywidth[1];
                if (iSignleMax < srtLongDisplayFold.arywidth[0])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[0];
                }
                if (iSignleMax < srtLongDisplayFold.arywidth[1])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[1];
                }
            }
            if (icount >= 3)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[2];
                if (iSignleMax < srtLongDisplayFold.arywidth[2])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[2];
                }
            }
            if (icount >= 4)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[3];
                if (iSignleMax < srtLongDisplayFold.arywidth[3])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[3];
                }
            }
            if (icount >= 5)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[4];
                if (iSignleMax < srtLongDisplayFold.arywidth[4])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[4];
                }
            }
            if (icount >= 6)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[5];
                if (iSignleMax < srtLongDisplayFold.arywidth[5])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[5];
                }
            }
            if (icount >= 7)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[6];
                if (iSignleMax < srtLongDisplayFold.arywidth[6])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[6];
                }
            }
            if (icount >= 8)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[7];
                if (iSignleMax < srtLongDisplayFold.arywidth[7])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[7];
                }
            }
            if (icount >= 9)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[8];
                if (iSignleMax < srtLongDisplayFold.arywidth[8])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[8];
                }
            }
            if (icount >= 10)
            {
                newtotalwidth = newtotalwidth + srtLongDisplayFold.arywidth[9];
                if (iSignleMax < srtLongDisplayFold.arywidth[9])
                {
                    iSignleMax = srtLongDisplayFold.arywidth[9];
                }
            }
            // Example: folds of 2048 and 1952 sum to 4000, which must equal an nWidth of 4000.
            if (newtotalwidth != srtLongDisplayFold.nWidth)
            {
                string msg = "The total length of the folding screen of the current screen is {0} pixels, which is not consistent with the screen length of {1} pixels. Please reset it.";
                msg = string.Format(GobalData.allcatalog.GetString(msg), newtotalwidth, srtLongDisplayFold.nWidth);
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                int devMaxArea = GobalData.GetXMLNodeValue(Device_element, ProgramInfoXmlString.YB_Soft_device_list_max_area, 1310720);
                // Load check: the widest fold × height × number of folds must not exceed max area.
                // For example, 2048·512·2 gives 2097152. The default max area is 1310720.
                if ((iSignleMax * srtLongDisplayFold.nHeight) * icount > devMaxArea)
                {
                    // Placeholders {0} to {4} are filled with the widest fold, height, fold count,
                    // max area and their product.
                    string msg = "In the current screen folding mode, the maximum folding unit width ({0}), the screen height ({1}), the fold number ({2})) are larger than the control area ({3}) of the current type controller ({0} * {1} * {2} = {4}). Please reset it.";
                    msg = string.Format(GobalData.allcatalog.GetString(msg), iSignleMax, srtLongDisplayFold.nHeight, srtLongDisplayFold.nFoldCount, devMaxArea, iSignleMax * srtLongDisplayFold.nHeight * icount);
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return isRet;
        }

        private void OnTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left-button drag moves the node and a right-button drag copies it. The drop
                // handler branches on this effect.
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
            else if (e.Button == MouseButtons.Right)
            {
                DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        private void OnTreeViewDragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source allowed, so the drop sees Move or Copy as chosen
            // by the mouse button.
            e.Effect = e.AllowedEffect;
        }

        private void OnTreeViewDragOver(object sender, DragEventArgs e)
        {
            // The node under the cursor is selected while dragging. This fires AfterSelect and
            // reloads the page for each node passed over.
            Point targetPoint = treeview_ScreenList.PointToClient(new Point(e.X, e.Y));
            treeview_ScreenList.SelectedNode = treeview_ScreenList.GetNodeAt(targetPoint);
        }

        private void OnTreeViewDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Dropping on empty space gives a null targetNode, and reading its Tag throws,
                // which is logged.
                Point targetPoint = treeview_ScreenList.PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = treeview_ScreenList.GetNodeAt(targetPoint);
                AbstractTreeNode targetAbstractNode = (AbstractTreeNode)targetNode.Tag;
                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                AbstractTreeNode draggedAbstractNode = (AbstractTreeNode)draggedNode.Tag;

                if (draggedNode.Level == 0)
                {
                    //根节点不管
                    return;
                }

                // Dropping onto a sibling screen is treated as dropping onto that sibling's group.
                if (draggedNode.Level == targetNode.Level)
                {
                    TreeNode lastNode = targetNode;
                    targetNode = lastNode.Parent;
                    targetAbstractNode = (AbstractTreeNode)lastNode.Parent.Tag;
                }
                // A node cannot be dropped onto itself or onto its own descendant, which would
                // create a cycle.
                if (!draggedNode.Equals(targetNode) && !ContainsNode(draggedNode, targetNode))
                {
                    // A move requires a model node behind the dragged tree node.
                    if (e.Effect == DragDropEffects.Move)
                    {
                        if (draggedAbstractNode == null)
                        {
                            return;
                        }
                        // The dragged node must be a screen and the target a group. Other
                        // combinations throw and are logged.
                        var sourceNode = (ScreenNode)draggedAbstractNode;
                        var targetGroup = (GroupNode)targetAbstractNode;
                        // Moving a screen updates its group name and identifier, so the saved data
                        // follows the new parent.
                        sourceNode.Obj.root_name = targetGroup.Obj.name;
                        sourceNode.Obj.root_unique_identifier = targetGroup.Obj.unique_identifier;

                        if (draggedAbstractNode.Parent != null)
                        {
                            draggedAbstractNode.Parent.RemoveChildNode(draggedAbstractNode);
                        }
                        // The model is updated along with the tree: the model node leaves its old
                        // group and joins the target group, then the tree node is moved to match.
                        sourceNode.Parent = targetAbstractNode;
                        if (targetAbstractNode != null)
                        {
                            targetAbstractNode.Children.Add(draggedAbstractNode);
                        }
                        draggedNode.Remove();
                        targetNode.Nodes.Add(draggedNode);
                    }
                    else if (e.Effect == DragDropEffects.Copy)
                    {
                        // A copy only clones the tree node. The clone carries the same Tag object,
                        // and nothing is added to the model.
                        targetNode.Nodes.Add((TreeNode)draggedNode.Clone());
                    }
                    // Selecting the dragged node reloads the page for it.
                    treeview_ScreenList.SelectedNode = draggedNode;
                    targetNode.Expand();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeViewDragDrop >> ERROR>{0:s}", ex.Message);
            }
        }
        ///<summary>
        ///判断以parentNode为根节点的子树中是否包含node节点
        ///</summary>
        ///<param name="node1">父节点</param>
        ///<param name="node2">子节点</param>
        ///<returns>bool</returns>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // Recursive ancestor walk: true when node1 is any ancestor of node2.
            if (node2.Parent == null) return false;
            // Example: for group G holding screen S, ContainsNode(G, S) is true and
            // ContainsNode(S, G) is false.
            if (node2.Parent.Equals(node1)) return true;

            return ContainsNode(node1, node2.Parent);
        }

        private void OnTreeViewAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // The edit is applied after AfterLabelEdit returns. At that point the node Text
                // already holds the new label.
                MethodInvoker method = delegate
                {
                    // LabelEdit is turned off again, so only a double-click can start another
                    // edit.
                    treeview_ScreenList.LabelEdit = false;
                    if (selectedTreeItem != null)
                    {
                        // Screen renames go through the name box, so a screen label edit is not
                        // saved here.
                        if (selectedTreeItem is ScreenNode)
                        {
                            return;
                        }
                        ScreenNode screenNode;
                        // The group's new name is copied into root_name of every screen in it, so
                        // saved screens point at the renamed group.
                        GroupNode curScreen = (GroupNode)selectedTreeItem;
                        string curName = treeview_ScreenList.SelectedNode.Text;
                        curScreen.Obj.name = curName;
                        foreach (AbstractTreeNode abstractTreeNode in curScreen.Children)
                        {
                            if (abstractTreeNode is ScreenNode)
                            {
                                screenNode = (ScreenNode)abstractTreeNode;
                                screenNode.Obj.root_name = curScreen.Obj.name;
                            }
                        }
                    }
                };
                this.BeginInvoke(method);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTreeViewAfterLabelEdit >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 管显示用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Only group names can be edited. Screens are renamed through the name box.
                string curName = treeview_ScreenList.SelectedNode.Text;
                // Only group labels can be edited in place. Label editing stays off for screens.
                if (selectedTreeItem is ScreenNode)
                {
                    treeview_ScreenList.LabelEdit = false;
                    return;
                }
                treeview_ScreenList.LabelEdit = true;
                treeview_ScreenList.SelectedNode.BeginEdit();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNodeMouseDoubleClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnTreeViewDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // DrawDefault hands each node to the system renderer, so the owner-draw mode does not
            // change how nodes look.
            e.DrawDefault = true;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key uses the same rules and confirmations as the delete button.
            if (e.KeyCode == Keys.Delete)
            {
                // Null arguments are passed, which the delete handler never reads.
                OnDeleteScreenClick(null, null);
            }
        }

        #endregion

        private void btn_DataGroupEx_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, exceptions here are rethrown instead of logged.
            try
            {
                // The communication password is cleared unless the mode is 3, as in the set path.
                GobalData.communicationPwd = (m_nAdvance != 3 ? "" : GobalData.communicationPwd);
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                if (cur_node == null)
                {
                    return;
                }
                ScreenNode curScreen = (ScreenNode)cur_node.Tag;
                ScreenType ybscreen_sender = curScreen.Obj;
                ScreenNode oldScreenNode = null;
                bool isNoconflict = GobalData.OnDetermineIPInfoNoConflict(curScreen.Obj.seq_id, manualStaticIPAddressTextBox.Text, GobalData.ScreenNodes, null, out oldScreenNode, curScreen.Obj.unique_identifier);
                if (isNoconflict)
                {
                }
                else
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("A controller has been set for the IP address, please re-set!"));
                    return;
                }
                // Without a V2.1 barcode, the device entry from the last selection is used as it
                // is.
                if (!string.IsNullOrEmpty(ybscreen_sender.barcode) && ybscreen_sender.barcode.Length > 12 && ybscreen_sender.barcode.Substring(4, 5).Contains("B"))
                {
                    int iOtherDeviceType = -1;
                    int iOtherDeviceListIndex = -1;
                    m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                        GobalData.DeviceListXml, 11352, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                }
                int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);
                XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                GobalData.Refresh_Srt_Object(curScreen, ref objs);
                // The native side gets the screen info before the split-output view opens.
                XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, ybscreen_sender.w, ybscreen_sender.h, iUsb,
                    ybscreen_sender.fold_type, iScanMode, iScan, iConItem, 1);
                // ShowRxc_Separate opens the native split-output view.
                XSer.XSer_YQ.ShowRxc_Separate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 接收卡的测试和参数读取动画和进度条

        /// <summary>  
        /// 关闭之前保存数据  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // A false canClose cancels the close, but the selection, save and native close
                // below still run.
                if (!canClose)
                {
                    e.Cancel = true;
                }
                // A null selection throws when Level is read, and the save below is then skipped.
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                // If a group is selected when closing, the first screen found is selected, so that
                // the saved state points at a screen.
                if (0 == cur_node.Level)
                {
                    foreach (TreeNode node in treeview_ScreenList.Nodes)
                    {
                        if (node.Nodes.Count > 0)
                        {
                            treeview_ScreenList.SelectedNode = node.Nodes[0];
                            break;
                        }
                    }
                }
                // Only the screen in m_curSel_ybcreen is compared, by unique_identifier, against
                // the clones from the last tree load. For example, a clone 256 wide against a
                // current width of 320 sets the flag.
                if (oldScreenTypes != null && m_curSel_ybcreen != null)
                {
                    foreach (ScreenType screenType in oldScreenTypes)
                    {
                        if (screenType.unique_identifier == m_curSel_ybcreen.Obj.unique_identifier)
                        {
                            if (screenType.w != m_curSel_ybcreen.Obj.w)
                            {
                                this.isChangeScreenSize = true;
                            }
                            else if (screenType.h != m_curSel_ybcreen.Obj.h)
                            {
                                this.isChangeScreenSize = true;
                            }
                        }
                    }
                }
                // Every close saves all groups and screens, and all native forms are closed
                // afterwards.
                OnSaveGroupNodeInfo();

                // Closes all native forms after saving.
                XSer.XSer_YQ.CloseALLForm();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnFormClosing >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region 程序关闭动画
        private void OnCloseBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (!canClose)
                {
                    return;
                }
                // This path copies the form's IP, name, rotation and size into the selected screen
                // before closing. Closing from the title bar skips these copies and only saves.
                TreeNode cur_node = treeview_ScreenList.SelectedNode;
                TreeNode strip_node = GobalData.GetScreenNode(cur_node);
                if (strip_node == null)
                {
                    // With no screen resolved from the selection, the button does nothing and the
                    // dialog stays open.
                    return;
                }
                ScreenNode curScreen = (ScreenNode)strip_node.Tag;
                curScreen.Obj.ip = manualStaticIPAddressTextBox.Text.Trim();
                ScreenType ybscreen = curScreen.Obj;
                ybscreen.place = txtbox_Name.Text;
                ybscreen.screen_rotation = Convert.ToInt32(rotationAngleCmb.SelectedItem.ToString());
                // Type 10840 takes its size from the resolution list, and other types from the
                // boxes.
                if (ybscreen.device_type == 10840)
                {
                    string[] ylScreenSize = ylScreenSizeComboBox.SelectedItem.ToString().Split('x');
                    ybscreen.w = int.Parse(ylScreenSize[0].Trim());
                    ybscreen.h = int.Parse(ylScreenSize[1].Trim());
                }
                else
                {
                    ybscreen.w = (int)numUpDown_Screen_W.Value;
                    ybscreen.h = (int)numUpDown_Screen_H.Value;
                }

                // For a cross screen, the layout is read back from the native panel and stored as
                // border info.
                if (curScreen.Obj.cross_flag == 1)
                {
                    XSer.XSer_YQ.Ttag_CrossScreen CrossScreenInfo = new XSer.XSer_YQ.Ttag_CrossScreen();
                    XSer.XSer_YQ.GetRxcCrossScreenInfo(ref CrossScreenInfo);
                    // The cross layout is stored as 16 comma-separated numbers: left, left main,
                    // right, right main, center and center main as x,y pairs, followed by four
                    // zeros.
                    curScreen.Obj.cross_w = (curScreen.Obj.w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top) / 2;
                    curScreen.Obj.cross_h = CrossScreenInfo.M_Height * CrossScreenInfo.Height_Top;
                    // The local cross_h uses Height_Center, while the stored Obj.cross_h above
                    // uses Height_Top. Example: w 256, h 128, M_Width 32, Width_Top 4, M_Height 16
                    // and Height_Center 4 give cross_w 64 and cross_h 32. Left x is then 64−128 =
                    // −64, right x is 64+128 = 192, and center y is 32+64 = 96.
                    int cross_w = (curScreen.Obj.w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top) / 2;
                    int cross_h = (curScreen.Obj.h - CrossScreenInfo.M_Height * CrossScreenInfo.Height_Center) / 2;

                    int cross_l_w = cross_w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top;
                    int cross_l_h = 0;
                    int cross_l_m_w = cross_w;
                    int cross_l_m_h = cross_h;

                    int cross_r_w = cross_w + CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top;
                    int cross_r_h = 0;
                    int cross_r_m_w = cross_w;
                    int cross_r_m_h = cross_h;

                    int cross_c_w = 0;
                    int cross_c_h = cross_h + CrossScreenInfo.M_Height * CrossScreenInfo.Height_Center;
                    int cross_c_m_w = cross_w;
                    int cross_c_m_h = cross_h;

                    curScreen.CrossBroderInfo =
                        //Left Screen
                        (cross_l_w) + ","
                        + (cross_l_h) + ","
                        //Left Main Screen
                        + (cross_l_m_w) + ","
                        + (cross_l_m_h) + ","
                        //Right Screen
                        + (cross_r_w) + ","
                        + (cross_r_h) + ","
                        //Right Main Screen
                        + (cross_r_m_w) + ","
                        + (cross_r_m_h) + ","
                        //Center Screen
                        + (cross_c_w) + ","
                        + (cross_c_h) + ","
                        //Center Main Screen
                        + (cross_c_m_w) + ","
                        + (cross_c_m_h) + ","
                        //Top, Bottom, Bottom Screen - not used
                        + (0) + ","
                        + (0) + ","
                        + (0) + ","
                        + (0);

                }
                else
                {
                    // A non-cross screen keeps no border info.
                    curScreen.CrossBroderInfo = "";
                }
                // Close raises FormClosing, which saves every node and closes the native forms.
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCloseBtnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TreeNode select_node = treeview_ScreenList.SelectedNode;
                bool isScreenNodeChange = false;
                // The find button is visible only on the parameters tab.
                if (tabControl.SelectedTab == screenParametersTab)
                {
                    findBtn.Visible = true;
                }
                else
                {
                    findBtn.Visible = false;
                }
                if (select_node != null)
                {
                    // The selected node is cast to ScreenNode, so switching tabs with a group
                    // selected throws and is logged.
                    ScreenNode curScreen = (ScreenNode)select_node.Tag;
                    ScreenType ybscreen = (null == curScreen.Obj ? new ScreenType() : curScreen.Obj);
                    int ybscreen_device_type = ybscreen.device_type;
                    int iOtherDeviceType = -1;
                    int iOtherDeviceListIndex = -1;
                    // The device entry is refreshed on every tab switch, using the V2.1 rule.
                    if (!string.IsNullOrEmpty(curScreen.Obj.barcode) && curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        typeLevelLabel.Text = "V2.1";
                        m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, 11352, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                    }
                    else
                    {
                        typeLevelLabel.Text = "";
                        m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, ybscreen_device_type, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                    }
                    //交叉设置
                    if (curScreen.Obj.cross_flag == 1 && m_RxcCrossScreen == IntPtr.Zero && tabControl.SelectedTab == tabpg_CrossScreen)
                    {
                        m_RxcCrossScreen = XSer.XSer_YQ.ShowRxc_CrossScreen(pnl_CrossScreen.Handle, this.Handle);
                        isScreenNodeChange = true;
                    }
                    //扫描配置
                    if (m_Rxcs_Scan == IntPtr.Zero && tabControl.SelectedTab == tabpg_Scan)
                    {
                        m_Rxcs_Scan = XSer.XSer_YQ.ShowRxcs_Scan(pnl_Scan.Handle, this.Handle, GobalData.IsShowXserButton ? 1 : 0);
                        isScreenNodeChange = true;
                    }
                    if (m_Rxcs_Connection == IntPtr.Zero && tabControl.SelectedTab == tabpg_Connection)
                    {
                        m_Rxcs_Connection = XSer.XSer_YQ.ShowRxcs_Connection(pnl_Connection.Handle, this.Handle);
                        isScreenNodeChange = true;
                    }
                    // Newly created panels get the current screen's info right away.
                    if (isScreenNodeChange)
                    {
                        int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                        int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                        int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                        int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                        int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                        int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);
                        XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(curScreen, ref objs);
                        XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, ybscreen.w, ybscreen.h, iUsb,
                            ybscreen.fold_type, iScanMode, iScan, iConItem, 1);
                    }
                    // Leaving the cross tab, or any switch while it is not selected, reads the
                    // layout back into cross_w and cross_h with the same formula as readback.
                    if (m_RxcCrossScreen != IntPtr.Zero && curScreen.Obj.cross_flag == 1 && tabControl.SelectedTab != tabpg_CrossScreen)
                    {
                        XSer.XSer_YQ.Ttag_CrossScreen CrossScreenInfo = new XSer.XSer_YQ.Ttag_CrossScreen();
                        XSer.XSer_YQ.GetRxcCrossScreenInfo(ref CrossScreenInfo);
                        curScreen.Obj.cross_w = (curScreen.Obj.w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top) / 2;
                        curScreen.Obj.cross_h = CrossScreenInfo.M_Height * CrossScreenInfo.Height_Top;
                    }
                    // A V2.1 barcode triggers one more refresh on every tab switch.
                    if (!string.IsNullOrEmpty(curScreen.Obj.barcode) && curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        int device_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                        int controller_type = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                        int iUsb = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_bUSBMode);
                        int iScanMode = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                        int iScan = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefScan, 16);
                        int iConItem = GobalData.GetXMLNodeValue(m_curDevice_element, ProgramInfoXmlString.SO_DefConf_Num);

                        XSer.XSer_YQ.srt_Object objs = new XSer.XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(curScreen, ref objs);
                        XSer.XSer_YQ.RefreshScreenInfo(objs, device_type, controller_type, ybscreen.w, ybscreen.h, iUsb,
                            ybscreen.fold_type, iScanMode, iScan, iConItem, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTabControlSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCrossCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (isConfig)
                {
                    return;
                }
                // isCheckChange skips the handler call caused by reverting the checkbox after the
                // user cancels. Without it, the cancel would trigger a second prompt.
                if (!isCheckChange)
                {
                    isCheckChange = true;
                    return;
                }
                // Both directions ask before switching, because the old configuration is cleared.
                if (!crossCheckBox.Checked)
                {
                    if (MessageBox.Show(this, GobalData.allcatalog.GetString("Switching to the original configuration information for the normal screen will be emptied!"),
                            GobalData.allcatalog.GetString("Prompt"),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        isCheckChange = false;
                        crossCheckBox.Checked = true;
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show(this, GobalData.allcatalog.GetString("Switching to the original configuration information for the crosss creen will be emptied!"),
                            GobalData.allcatalog.GetString("Prompt"),
                            MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        isCheckChange = false;
                        crossCheckBox.Checked = false;
                        return;
                    }
                }
                // Reset to true after a confirmed change, so the next event is handled normally.
                isCheckChange = true;

                TreeNode select_node = treeview_ScreenList.SelectedNode;
                if (select_node != null)
                {
                    ScreenNode curScreen = (ScreenNode)select_node.Tag;
                    int ybscreen_device_type = curScreen.Obj.device_type;
                    int iOtherDeviceType = -1;
                    int iOtherDeviceListIndex = -1;
                    // The device entry is refreshed with the V2.1 rule before the cross state
                    // changes.
                    if (!string.IsNullOrEmpty(curScreen.Obj.barcode) && curScreen.Obj.barcode.Length > 12 && curScreen.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        typeLevelLabel.Text = "V2.1";
                        m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, 11352, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                    }
                    else
                    {
                        typeLevelLabel.Text = "";
                        m_curDevice_element = DeviceListXmlTools.Get_device_list_device_from_device_type(
                                GobalData.DeviceListXml, ybscreen_device_type, ref iOtherDeviceType, ref iOtherDeviceListIndex);
                    }
                    // cross_flag follows the box. The icon becomes 20 for cross and 1 otherwise,
                    // even for a screen with a seq_id, until the reload below sets 19 for such
                    // screens.
                    curScreen.Obj.cross_flag = (crossCheckBox.Checked ? 1 : 0);
                    select_node.ImageIndex = curScreen.Obj.cross_flag == 1 ? 20 : 1;
                    select_node.SelectedImageIndex = curScreen.Obj.cross_flag == 1 ? 20 : 1;
                    // On the first switch to cross the native panel is created, and the layout is
                    // read from it at once.
                    if (curScreen.Obj.cross_flag == 1 && m_RxcCrossScreen == IntPtr.Zero)
                    {
                        m_RxcCrossScreen = XSer.XSer_YQ.ShowRxc_CrossScreen(pnl_CrossScreen.Handle, this.Handle);
                        XSer.XSer_YQ.Ttag_CrossScreen CrossScreenInfo = new XSer.XSer_YQ.Ttag_CrossScreen();
                        XSer.XSer_YQ.GetRxcCrossScreenInfo(ref CrossScreenInfo);
                        curScreen.Obj.cross_w = (curScreen.Obj.w - CrossScreenInfo.M_Width * CrossScreenInfo.Width_Top) / 2;
                        curScreen.Obj.cross_h = CrossScreenInfo.M_Height * CrossScreenInfo.Height_Top;
                    }
                    // A new name for the cross or normal state is generated from the tree and
                    // replaces the current one.
                    curScreen.Obj.name = GobalData.xmlHelper.OnGetScreenName(treeview_ScreenList, (crossCheckBox.Checked));
                    // The reload adds or removes the cross tab and reattaches the handlers.
                    OnTreeChangeSelect(sender, e);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCrossCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// DefWndProc is overridden rather than WndProc, so these messages arrive here once the
        /// form's WndProc passes them to default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    // Message 1124 carries a send status structure in LParam. 0x4A is WM_COPYDATA,
                    // whose lpData holds the same structure. Both paths update the progress bar
                    // and show the message trimmed to nMessagestrLen.
                    case 1124:
                        {
                            // The structure is copied out of the sender's memory with
                            // PtrToStructure. pCsGuid is read as an ANSI string and pMessagestr as
                            // UTF-16.
                            XSer.XSer_YQ.srt_SendStatus sss = new XSer.XSer_YQ.srt_SendStatus();
                            sss = (XSer.XSer_YQ.srt_SendStatus)Marshal.PtrToStructure(m.LParam, typeof(XSer.XSer_YQ.srt_SendStatus));
                            string strcsguid = Marshal.PtrToStringAnsi(sss.pCsGuid);
                            Console.WriteLine(strcsguid);
                            statusTotalProgress.Visible = true;
                            // Any bShowProgress other than 1 resets the bar to 0 while keeping it
                            // visible.
                            if (sss.bShowProgress == 1)
                                statusTotalProgress.Value = sss.nPercentValue;
                            else
                                statusTotalProgress.Value = 0;
                            string stringbuilder = Marshal.PtrToStringUni(sss.pMessagestr);
                            string messagestr = "";
                            // Example: a 20-character string with nMessagestrLen 12 shows only its
                            // first 12 characters.
                            if (sss.nMessagestrLen < stringbuilder.Length)
                                messagestr = stringbuilder.Substring(0, sss.nMessagestrLen);
                            else
                                messagestr = stringbuilder;
                            statusInfoLabel.Text = messagestr;
                            break;
                        }
                    case 0x4A:
                        {
                            // GetLParam copies the COPYDATASTRUCT, and its lpData then points at
                            // the status structure.
                            GobalData.COPYDATASTRUCT csd = (GobalData.COPYDATASTRUCT)m.GetLParam(typeof(GobalData.COPYDATASTRUCT));
                            XSer.XSer_YQ.srt_SendStatus sss = (XSer.XSer_YQ.srt_SendStatus)Marshal.PtrToStructure(csd.lpData, typeof(XSer.XSer_YQ.srt_SendStatus));
                            string strcsguid = Marshal.PtrToStringAnsi(sss.pCsGuid);
                            Console.WriteLine(strcsguid);
                            statusTotalProgress.Visible = true;
                            if (sss.bShowProgress == 1)
                                statusTotalProgress.Value = sss.nPercentValue;
                            else
                                statusTotalProgress.Value = 0;
                            string stringbuilder = Marshal.PtrToStringUni(sss.pMessagestr);
                            string messagestr = "";
                            if (sss.nMessagestrLen < stringbuilder.Length)
                                messagestr = stringbuilder.Substring(0, sss.nMessagestrLen);
                            else
                                messagestr = stringbuilder;
                            statusInfoLabel.Text = messagestr;
                            break;
                        }
                    default:
                        // Every other message goes to the base default handling.
                        base.DefWndProc(ref m);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("DefWndProc >> ERROR>{0:s}", ex.Message);
            }

        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Container for components created with it, such as the image list and the tool tip.
        /// Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnl_Status;
        private System.Windows.Forms.Panel pnl_ScreenList;
        /// <summary>
        /// Pages are added and removed at runtime. The cross page is reinserted at index 1, and the
        /// scan and connection pages are appended at the end.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage screenParametersTab;
        private System.Windows.Forms.Label lbl_ScreenList;
        private System.Windows.Forms.TabPage tabpg_Connection;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Button addGroupBtn;
        private System.Windows.Forms.Button deleteGroupScreenBtn;
        private System.Windows.Forms.Button setupParametersBtn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolTip toolTip_Hint;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripStatusLabel statusInfoLabel;
        /// <summary>
        /// Hidden at startup and between jobs. It is shown by progress updates and by the status
        /// messages handled in DefWndProc.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar statusTotalProgress;
        private System.Windows.Forms.Button paraReadbackBtn;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox controllerPictureBox;
        private System.Windows.Forms.Label lbl_Name;
        private System.Windows.Forms.TextBox txtbox_Name;
        private System.Windows.Forms.Label lbl_ControllerType;
        /// <summary>
        /// Filled in code for each series. Its order must match the device-list index returned by
        /// the lookup, with the three extra names last for the BX prefix.
        /// </summary>
        private System.Windows.Forms.ComboBox deviceTypeCmd;
        /// <summary>
        /// Designer defaults are a height of 128 with a maximum of 1024. SetDeviceMaxSize replaces
        /// the limits for each model.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDown_Screen_H;
        private System.Windows.Forms.Label lbl_Screen_W;
        private System.Windows.Forms.Label lbl_Screen_H;
        /// <summary>
        /// Designer defaults are a width of 256 with a maximum of 1024. SetDeviceMaxSize replaces
        /// the limits for each model.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDown_Screen_W;
        private System.Windows.Forms.GroupBox baseInfoGroupBox;
        private System.Windows.Forms.TabPage tabpg_Scan;
        private System.Windows.Forms.Panel pnl_Scan;
        private System.Windows.Forms.Panel pnl_Connection;
        /// <summary>
        /// Internal rather than private, so other classes in the assembly can reach the tree.
        /// </summary>
        internal System.Windows.Forms.TreeView treeview_ScreenList;
        private System.Windows.Forms.Button addScreenBtn;
        /// <summary>
        /// IP entry box. Its Leave event copies the address into the selected screen through
        /// OnIPInputLeave.
        /// </summary>
        private LedshowYQ.UtilsView.IPAddressTextBox manualStaticIPAddressTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button dataGroupExBtn;
        private System.Windows.Forms.Label lbl_DataGroupEx;
        private System.Windows.Forms.Label seriesLabel;
        /// <summary>
        /// Its index is read as the series: 0, 1 or 2. The items are the translated protocol names.
        /// </summary>
        private System.Windows.Forms.ComboBox controllerSeriesCmb;
        private System.Windows.Forms.Button ipConfigBtn;
        private System.Windows.Forms.Label barcodeLabel;
        private System.Windows.Forms.Button copyBtn;
        /// <summary>
        /// The items are the strings "0", "90", "180" and "270". Handlers parse SelectedItem with
        /// Convert.ToInt32.
        /// </summary>
        private System.Windows.Forms.ComboBox rotationAngleCmb;
        private System.Windows.Forms.Label rotationLabel;
        private System.Windows.Forms.Button autoAddBtn;
        private System.Windows.Forms.TextBox barcodeTextBox;
        private System.Windows.Forms.Label setIPNoticLabel;
        private System.Windows.Forms.Button findBtn;
        private System.Windows.Forms.Button crossBtn;
        private System.Windows.Forms.TabPage tabpg_CrossScreen;
        private System.Windows.Forms.Panel pnl_CrossScreen;
        private System.Windows.Forms.CheckBox crossCheckBox;
        private System.Windows.Forms.CheckBox noProgramBlackCheckBox;
        private System.Windows.Forms.Label ylScreenSizeLabel;
        /// <summary>
        /// Fixed list of three resolutions written as "W x H". The code parses the items by
        /// splitting on 'x'.
        /// </summary>
        private System.Windows.Forms.ComboBox ylScreenSizeComboBox;
        private System.Windows.Forms.Label typeLevelLabel;

        /// <summary>
        /// Disposes the designer components when disposing, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Several attachments here drive the code above: AfterSelect to
        /// OnTreeviewScreenListAfterSelect, the size boxes to their ValueChanged and Leave
        /// handlers, the series, model, rotation and resolution combos, the cross check box, and
        /// FormClosing. Image indexes 0, 1, 19 and 20 are the group and screen icons the code
        /// assigns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenParamsSetForm));
            this.pnl_Status = new System.Windows.Forms.Panel();
            this.crossBtn = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.findBtn = new System.Windows.Forms.Button();
            this.setIPNoticLabel = new System.Windows.Forms.Label();
            this.autoAddBtn = new System.Windows.Forms.Button();
            this.addScreenBtn = new System.Windows.Forms.Button();
            this.deleteGroupScreenBtn = new System.Windows.Forms.Button();
            this.addGroupBtn = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusInfoLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusTotalProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.closeBtn = new System.Windows.Forms.Button();
            this.paraReadbackBtn = new System.Windows.Forms.Button();
            this.setupParametersBtn = new System.Windows.Forms.Button();
            this.pnl_ScreenList = new System.Windows.Forms.Panel();
            this.treeview_ScreenList = new System.Windows.Forms.TreeView();
            this.lbl_ScreenList = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.screenParametersTab = new System.Windows.Forms.TabPage();
            this.crossCheckBox = new System.Windows.Forms.CheckBox();
            this.lbl_DataGroupEx = new System.Windows.Forms.Label();
            this.dataGroupExBtn = new System.Windows.Forms.Button();
            this.baseInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.ylScreenSizeLabel = new System.Windows.Forms.Label();
            this.ylScreenSizeComboBox = new System.Windows.Forms.ComboBox();
            this.noProgramBlackCheckBox = new System.Windows.Forms.CheckBox();
            this.txtbox_Name = new System.Windows.Forms.TextBox();
            this.rotationAngleCmb = new System.Windows.Forms.ComboBox();
            this.lbl_Name = new System.Windows.Forms.Label();
            this.rotationLabel = new System.Windows.Forms.Label();
            this.copyBtn = new System.Windows.Forms.Button();
            this.barcodeTextBox = new System.Windows.Forms.TextBox();
            this.barcodeLabel = new System.Windows.Forms.Label();
            this.ipConfigBtn = new System.Windows.Forms.Button();
            this.seriesLabel = new System.Windows.Forms.Label();
            this.controllerSeriesCmb = new System.Windows.Forms.ComboBox();
            this.manualStaticIPAddressTextBox = new LedshowYQ.UtilsView.IPAddressTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lbl_ControllerType = new System.Windows.Forms.Label();
            this.deviceTypeCmd = new System.Windows.Forms.ComboBox();
            this.lbl_Screen_W = new System.Windows.Forms.Label();
            this.numUpDown_Screen_W = new System.Windows.Forms.NumericUpDown();
            this.numUpDown_Screen_H = new System.Windows.Forms.NumericUpDown();
            this.lbl_Screen_H = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.controllerPictureBox = new System.Windows.Forms.PictureBox();
            this.tabpg_CrossScreen = new System.Windows.Forms.TabPage();
            this.pnl_CrossScreen = new System.Windows.Forms.Panel();
            this.tabpg_Scan = new System.Windows.Forms.TabPage();
            this.pnl_Scan = new System.Windows.Forms.Panel();
            this.tabpg_Connection = new System.Windows.Forms.TabPage();
            this.pnl_Connection = new System.Windows.Forms.Panel();
            this.toolTip_Hint = new System.Windows.Forms.ToolTip(this.components);
            this.typeLevelLabel = new System.Windows.Forms.Label();
            this.pnl_Status.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.pnl_ScreenList.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.screenParametersTab.SuspendLayout();
            this.baseInfoGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Screen_W)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Screen_H)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controllerPictureBox)).BeginInit();
            this.tabpg_CrossScreen.SuspendLayout();
            this.tabpg_Scan.SuspendLayout();
            this.tabpg_Connection.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Status
            // 
            this.pnl_Status.Controls.Add(this.crossBtn);
            this.pnl_Status.Controls.Add(this.findBtn);
            this.pnl_Status.Controls.Add(this.setIPNoticLabel);
            this.pnl_Status.Controls.Add(this.autoAddBtn);
            this.pnl_Status.Controls.Add(this.addScreenBtn);
            this.pnl_Status.Controls.Add(this.deleteGroupScreenBtn);
            this.pnl_Status.Controls.Add(this.addGroupBtn);
            this.pnl_Status.Controls.Add(this.statusStrip);
            this.pnl_Status.Controls.Add(this.closeBtn);
            this.pnl_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Status.Location = new System.Drawing.Point(0, 594);
            this.pnl_Status.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnl_Status.Name = "pnl_Status";
            this.pnl_Status.Size = new System.Drawing.Size(959, 69);
            this.pnl_Status.TabIndex = 0;
            // 
            // crossBtn
            // 
            this.crossBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.crossBtn.BackColor = System.Drawing.Color.Transparent;
            this.crossBtn.ImageIndex = 20;
            this.crossBtn.ImageList = this.imageList;
            this.crossBtn.Location = new System.Drawing.Point(138, 4);
            this.crossBtn.Margin = new System.Windows.Forms.Padding(4);
            this.crossBtn.Name = "crossBtn";
            this.crossBtn.Size = new System.Drawing.Size(33, 31);
            this.crossBtn.TabIndex = 11;
            this.toolTip_Hint.SetToolTip(this.crossBtn, "Cross");
            this.crossBtn.UseVisualStyleBackColor = false;
            this.crossBtn.Visible = false;
            this.crossBtn.Click += new System.EventHandler(this.OnAddCrossScreenClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "Group.bmp");
            this.imageList.Images.SetKeyName(1, "Screen.bmp");
            this.imageList.Images.SetKeyName(2, "Delete.bmp");
            this.imageList.Images.SetKeyName(3, "1.bmp");
            this.imageList.Images.SetKeyName(4, "2.bmp");
            this.imageList.Images.SetKeyName(5, "L_B_N.bmp");
            this.imageList.Images.SetKeyName(6, "L_B_Z.bmp");
            this.imageList.Images.SetKeyName(7, "L_T_N.bmp");
            this.imageList.Images.SetKeyName(8, "L_T_Z.bmp");
            this.imageList.Images.SetKeyName(9, "R_B_N.bmp");
            this.imageList.Images.SetKeyName(10, "R_B_Z.bmp");
            this.imageList.Images.SetKeyName(11, "R_T_N.bmp");
            this.imageList.Images.SetKeyName(12, "R_T_Z.bmp");
            this.imageList.Images.SetKeyName(13, "H_1.bmp");
            this.imageList.Images.SetKeyName(14, "H_2.bmp");
            this.imageList.Images.SetKeyName(15, "W_1.bmp");
            this.imageList.Images.SetKeyName(16, "W_2.bmp");
            this.imageList.Images.SetKeyName(17, "Desktop_24px_1187213_easyicon.net.ico");
            this.imageList.Images.SetKeyName(18, "向导服务.png");
            this.imageList.Images.SetKeyName(19, "bangding.png");
            this.imageList.Images.SetKeyName(20, "cross_online.png");
            this.imageList.Images.SetKeyName(21, "cross.png");
            // 
            // findBtn
            // 
            this.findBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.findBtn.Location = new System.Drawing.Point(536, 4);
            this.findBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.findBtn.Name = "findBtn";
            this.findBtn.Size = new System.Drawing.Size(202, 30);
            this.findBtn.TabIndex = 10;
            this.findBtn.Text = "Find";
            this.findBtn.UseVisualStyleBackColor = true;
            this.findBtn.Click += new System.EventHandler(this.OnAutoAddScreenClick);
            // 
            // setIPNoticLabel
            // 
            this.setIPNoticLabel.AutoSize = true;
            this.setIPNoticLabel.Location = new System.Drawing.Point(219, 9);
            this.setIPNoticLabel.Name = "setIPNoticLabel";
            this.setIPNoticLabel.Size = new System.Drawing.Size(0, 20);
            this.setIPNoticLabel.TabIndex = 9;
            // 
            // autoAddBtn
            // 
            this.autoAddBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.autoAddBtn.BackColor = System.Drawing.Color.Transparent;
            this.autoAddBtn.ImageIndex = 17;
            this.autoAddBtn.ImageList = this.imageList;
            this.autoAddBtn.Location = new System.Drawing.Point(138, 4);
            this.autoAddBtn.Margin = new System.Windows.Forms.Padding(4);
            this.autoAddBtn.Name = "autoAddBtn";
            this.autoAddBtn.Size = new System.Drawing.Size(33, 31);
            this.autoAddBtn.TabIndex = 8;
            this.toolTip_Hint.SetToolTip(this.autoAddBtn, "Automatic mode");
            this.autoAddBtn.UseVisualStyleBackColor = false;
            this.autoAddBtn.Visible = false;
            this.autoAddBtn.Click += new System.EventHandler(this.OnAutoAddScreenClick);
            // 
            // addScreenBtn
            // 
            this.addScreenBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addScreenBtn.BackColor = System.Drawing.Color.Transparent;
            this.addScreenBtn.ImageIndex = 1;
            this.addScreenBtn.ImageList = this.imageList;
            this.addScreenBtn.Location = new System.Drawing.Point(138, 4);
            this.addScreenBtn.Margin = new System.Windows.Forms.Padding(4);
            this.addScreenBtn.Name = "addScreenBtn";
            this.addScreenBtn.Size = new System.Drawing.Size(33, 31);
            this.addScreenBtn.TabIndex = 7;
            this.toolTip_Hint.SetToolTip(this.addScreenBtn, "Manual add screen");
            this.addScreenBtn.UseVisualStyleBackColor = false;
            this.addScreenBtn.Click += new System.EventHandler(this.OnAddScreenClick);
            // 
            // deleteGroupScreenBtn
            // 
            this.deleteGroupScreenBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deleteGroupScreenBtn.BackColor = System.Drawing.Color.Transparent;
            this.deleteGroupScreenBtn.ImageIndex = 2;
            this.deleteGroupScreenBtn.ImageList = this.imageList;
            this.deleteGroupScreenBtn.Location = new System.Drawing.Point(179, 4);
            this.deleteGroupScreenBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.deleteGroupScreenBtn.Name = "deleteGroupScreenBtn";
            this.deleteGroupScreenBtn.Size = new System.Drawing.Size(33, 31);
            this.deleteGroupScreenBtn.TabIndex = 5;
            this.toolTip_Hint.SetToolTip(this.deleteGroupScreenBtn, "Delete");
            this.deleteGroupScreenBtn.UseVisualStyleBackColor = false;
            this.deleteGroupScreenBtn.Click += new System.EventHandler(this.OnDeleteScreenClick);
            // 
            // addGroupBtn
            // 
            this.addGroupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addGroupBtn.BackColor = System.Drawing.Color.Transparent;
            this.addGroupBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.addGroupBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.addGroupBtn.ImageIndex = 0;
            this.addGroupBtn.ImageList = this.imageList;
            this.addGroupBtn.Location = new System.Drawing.Point(97, 4);
            this.addGroupBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.addGroupBtn.Name = "addGroupBtn";
            this.addGroupBtn.Size = new System.Drawing.Size(33, 31);
            this.addGroupBtn.TabIndex = 3;
            this.toolTip_Hint.SetToolTip(this.addGroupBtn, "Add group");
            this.addGroupBtn.UseVisualStyleBackColor = false;
            this.addGroupBtn.Click += new System.EventHandler(this.OnAddGroupBtnClick);
            // 
            // statusStrip
            // 
            this.statusStrip.AutoSize = false;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusInfoLabel,
            this.statusTotalProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 39);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 21, 0);
            this.statusStrip.Size = new System.Drawing.Size(959, 30);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip2";
            // 
            // statusInfoLabel
            // 
            this.statusInfoLabel.AutoSize = false;
            this.statusInfoLabel.Name = "statusInfoLabel";
            this.statusInfoLabel.Size = new System.Drawing.Size(450, 25);
            this.statusInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusTotalProgress
            // 
            this.statusTotalProgress.Name = "statusTotalProgress";
            this.statusTotalProgress.Size = new System.Drawing.Size(180, 24);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeBtn.Location = new System.Drawing.Point(745, 4);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(202, 30);
            this.closeBtn.TabIndex = 0;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.OnCloseBtnClick);
            // 
            // paraReadbackBtn
            // 
            this.paraReadbackBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.paraReadbackBtn.Location = new System.Drawing.Point(317, 445);
            this.paraReadbackBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.paraReadbackBtn.Name = "paraReadbackBtn";
            this.paraReadbackBtn.Size = new System.Drawing.Size(202, 30);
            this.paraReadbackBtn.TabIndex = 4;
            this.paraReadbackBtn.Text = "Parameters read-back";
            this.paraReadbackBtn.UseVisualStyleBackColor = true;
            this.paraReadbackBtn.Click += new System.EventHandler(this.OnParametersReadback);
            // 
            // setupParametersBtn
            // 
            this.setupParametersBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setupParametersBtn.Location = new System.Drawing.Point(527, 445);
            this.setupParametersBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.setupParametersBtn.Name = "setupParametersBtn";
            this.setupParametersBtn.Size = new System.Drawing.Size(202, 30);
            this.setupParametersBtn.TabIndex = 1;
            this.setupParametersBtn.Text = "Set parameters";
            this.setupParametersBtn.UseVisualStyleBackColor = true;
            this.setupParametersBtn.Click += new System.EventHandler(this.OnSetupParametersClick);
            // 
            // pnl_ScreenList
            // 
            this.pnl_ScreenList.Controls.Add(this.treeview_ScreenList);
            this.pnl_ScreenList.Controls.Add(this.lbl_ScreenList);
            this.pnl_ScreenList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_ScreenList.Location = new System.Drawing.Point(0, 0);
            this.pnl_ScreenList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnl_ScreenList.Name = "pnl_ScreenList";
            this.pnl_ScreenList.Size = new System.Drawing.Size(215, 594);
            this.pnl_ScreenList.TabIndex = 1;
            // 
            // treeview_ScreenList
            // 
            this.treeview_ScreenList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeview_ScreenList.HideSelection = false;
            this.treeview_ScreenList.ImageIndex = 0;
            this.treeview_ScreenList.ImageList = this.imageList;
            this.treeview_ScreenList.Location = new System.Drawing.Point(4, 29);
            this.treeview_ScreenList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.treeview_ScreenList.Name = "treeview_ScreenList";
            this.treeview_ScreenList.SelectedImageIndex = 0;
            this.treeview_ScreenList.Size = new System.Drawing.Size(208, 558);
            this.treeview_ScreenList.TabIndex = 2;
            this.treeview_ScreenList.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.OnTreeViewAfterLabelEdit);
            this.treeview_ScreenList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeviewScreenListAfterSelect);
            this.treeview_ScreenList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeMouseDoubleClick);
            this.treeview_ScreenList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // lbl_ScreenList
            // 
            this.lbl_ScreenList.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_ScreenList.Location = new System.Drawing.Point(0, 0);
            this.lbl_ScreenList.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ScreenList.Name = "lbl_ScreenList";
            this.lbl_ScreenList.Size = new System.Drawing.Size(215, 24);
            this.lbl_ScreenList.TabIndex = 1;
            this.lbl_ScreenList.Text = "Screen List";
            this.lbl_ScreenList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.screenParametersTab);
            this.tabControl.Controls.Add(this.tabpg_CrossScreen);
            this.tabControl.Controls.Add(this.tabpg_Scan);
            this.tabControl.Controls.Add(this.tabpg_Connection);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(215, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(744, 594);
            this.tabControl.TabIndex = 2;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabControlSelectedIndexChanged);
            // 
            // screenParametersTab
            // 
            this.screenParametersTab.Controls.Add(this.crossCheckBox);
            this.screenParametersTab.Controls.Add(this.lbl_DataGroupEx);
            this.screenParametersTab.Controls.Add(this.dataGroupExBtn);
            this.screenParametersTab.Controls.Add(this.baseInfoGroupBox);
            this.screenParametersTab.Controls.Add(this.paraReadbackBtn);
            this.screenParametersTab.Controls.Add(this.groupBox3);
            this.screenParametersTab.Controls.Add(this.setupParametersBtn);
            this.screenParametersTab.Location = new System.Drawing.Point(4, 29);
            this.screenParametersTab.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.screenParametersTab.Name = "screenParametersTab";
            this.screenParametersTab.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.screenParametersTab.Size = new System.Drawing.Size(736, 561);
            this.screenParametersTab.TabIndex = 0;
            this.screenParametersTab.Text = "Screen Parameters";
            this.screenParametersTab.UseVisualStyleBackColor = true;
            // 
            // crossCheckBox
            // 
            this.crossCheckBox.AutoSize = true;
            this.crossCheckBox.Location = new System.Drawing.Point(10, 495);
            this.crossCheckBox.Name = "crossCheckBox";
            this.crossCheckBox.Size = new System.Drawing.Size(71, 24);
            this.crossCheckBox.TabIndex = 31;
            this.crossCheckBox.Text = "Cross";
            this.crossCheckBox.UseVisualStyleBackColor = true;
            this.crossCheckBox.CheckedChanged += new System.EventHandler(this.OnCrossCheckChange);
            // 
            // lbl_DataGroupEx
            // 
            this.lbl_DataGroupEx.AutoSize = true;
            this.lbl_DataGroupEx.ForeColor = System.Drawing.Color.Blue;
            this.lbl_DataGroupEx.Location = new System.Drawing.Point(3, 542);
            this.lbl_DataGroupEx.Name = "lbl_DataGroupEx";
            this.lbl_DataGroupEx.Size = new System.Drawing.Size(391, 20);
            this.lbl_DataGroupEx.TabIndex = 30;
            this.lbl_DataGroupEx.Text = "Selects split output mode, doubling the refresh rate.";
            // 
            // dataGroupExBtn
            // 
            this.dataGroupExBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGroupExBtn.Location = new System.Drawing.Point(125, 445);
            this.dataGroupExBtn.Name = "dataGroupExBtn";
            this.dataGroupExBtn.Size = new System.Drawing.Size(185, 30);
            this.dataGroupExBtn.TabIndex = 29;
            this.dataGroupExBtn.Text = "Data group expansion";
            this.dataGroupExBtn.UseVisualStyleBackColor = true;
            this.dataGroupExBtn.Click += new System.EventHandler(this.btn_DataGroupEx_Click);
            // 
            // baseInfoGroupBox
            // 
            this.baseInfoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.baseInfoGroupBox.Controls.Add(this.typeLevelLabel);
            this.baseInfoGroupBox.Controls.Add(this.ylScreenSizeLabel);
            this.baseInfoGroupBox.Controls.Add(this.ylScreenSizeComboBox);
            this.baseInfoGroupBox.Controls.Add(this.noProgramBlackCheckBox);
            this.baseInfoGroupBox.Controls.Add(this.txtbox_Name);
            this.baseInfoGroupBox.Controls.Add(this.rotationAngleCmb);
            this.baseInfoGroupBox.Controls.Add(this.lbl_Name);
            this.baseInfoGroupBox.Controls.Add(this.rotationLabel);
            this.baseInfoGroupBox.Controls.Add(this.copyBtn);
            this.baseInfoGroupBox.Controls.Add(this.barcodeTextBox);
            this.baseInfoGroupBox.Controls.Add(this.barcodeLabel);
            this.baseInfoGroupBox.Controls.Add(this.ipConfigBtn);
            this.baseInfoGroupBox.Controls.Add(this.seriesLabel);
            this.baseInfoGroupBox.Controls.Add(this.controllerSeriesCmb);
            this.baseInfoGroupBox.Controls.Add(this.manualStaticIPAddressTextBox);
            this.baseInfoGroupBox.Controls.Add(this.label11);
            this.baseInfoGroupBox.Controls.Add(this.lbl_ControllerType);
            this.baseInfoGroupBox.Controls.Add(this.deviceTypeCmd);
            this.baseInfoGroupBox.Controls.Add(this.lbl_Screen_W);
            this.baseInfoGroupBox.Controls.Add(this.numUpDown_Screen_W);
            this.baseInfoGroupBox.Controls.Add(this.numUpDown_Screen_H);
            this.baseInfoGroupBox.Controls.Add(this.lbl_Screen_H);
            this.baseInfoGroupBox.Location = new System.Drawing.Point(10, 5);
            this.baseInfoGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.baseInfoGroupBox.Name = "baseInfoGroupBox";
            this.baseInfoGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.baseInfoGroupBox.Size = new System.Drawing.Size(391, 430);
            this.baseInfoGroupBox.TabIndex = 28;
            this.baseInfoGroupBox.TabStop = false;
            // 
            // ylScreenSizeLabel
            // 
            this.ylScreenSizeLabel.AutoSize = true;
            this.ylScreenSizeLabel.Location = new System.Drawing.Point(7, 114);
            this.ylScreenSizeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ylScreenSizeLabel.Name = "ylScreenSizeLabel";
            this.ylScreenSizeLabel.Size = new System.Drawing.Size(139, 20);
            this.ylScreenSizeLabel.TabIndex = 95;
            this.ylScreenSizeLabel.Text = "Output resolution";
            this.ylScreenSizeLabel.Visible = false;
            // 
            // ylScreenSizeComboBox
            // 
            this.ylScreenSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ylScreenSizeComboBox.FormattingEnabled = true;
            this.ylScreenSizeComboBox.Items.AddRange(new object[] {
            "1920 x 1080",
            "1280 x 720",
            "720 x 480"});
            this.ylScreenSizeComboBox.Location = new System.Drawing.Point(7, 137);
            this.ylScreenSizeComboBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ylScreenSizeComboBox.Name = "ylScreenSizeComboBox";
            this.ylScreenSizeComboBox.Size = new System.Drawing.Size(377, 28);
            this.ylScreenSizeComboBox.TabIndex = 96;
            this.ylScreenSizeComboBox.Visible = false;
            this.ylScreenSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnYLSizeSelectChange);
            // 
            // noProgramBlackCheckBox
            // 
            this.noProgramBlackCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.noProgramBlackCheckBox.Location = new System.Drawing.Point(7, 305);
            this.noProgramBlackCheckBox.Name = "noProgramBlackCheckBox";
            this.noProgramBlackCheckBox.Size = new System.Drawing.Size(376, 66);
            this.noProgramBlackCheckBox.TabIndex = 93;
            this.noProgramBlackCheckBox.Text = "No program black screen(A power-off restart of the controller is required for it to take effect)";
            this.noProgramBlackCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.noProgramBlackCheckBox.UseVisualStyleBackColor = true;
            // 
            // txtbox_Name
            // 
            this.txtbox_Name.Location = new System.Drawing.Point(7, 30);
            this.txtbox_Name.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtbox_Name.MaxLength = 64;
            this.txtbox_Name.Name = "txtbox_Name";
            this.txtbox_Name.Size = new System.Drawing.Size(377, 27);
            this.txtbox_Name.TabIndex = 7;
            this.txtbox_Name.TextChanged += new System.EventHandler(this.OnScreenNameChanged);
            // 
            // rotationAngleCmb
            // 
            this.rotationAngleCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rotationAngleCmb.FormattingEnabled = true;
            this.rotationAngleCmb.Items.AddRange(new object[] {
            "0",
            "90",
            "180",
            "270"});
            this.rotationAngleCmb.Location = new System.Drawing.Point(211, 243);
            this.rotationAngleCmb.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rotationAngleCmb.Name = "rotationAngleCmb";
            this.rotationAngleCmb.Size = new System.Drawing.Size(172, 28);
            this.rotationAngleCmb.TabIndex = 92;
            this.rotationAngleCmb.SelectedIndexChanged += new System.EventHandler(this.OnRotationAngleChange);
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new System.Drawing.Point(7, 10);
            this.lbl_Name.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(106, 20);
            this.lbl_Name.TabIndex = 6;
            this.lbl_Name.Text = "Screen Name";
            // 
            // rotationLabel
            // 
            this.rotationLabel.AutoSize = true;
            this.rotationLabel.Location = new System.Drawing.Point(210, 223);
            this.rotationLabel.Name = "rotationLabel";
            this.rotationLabel.Size = new System.Drawing.Size(116, 20);
            this.rotationLabel.TabIndex = 91;
            this.rotationLabel.Text = "Rotation angle";
            // 
            // copyBtn
            // 
            this.copyBtn.Location = new System.Drawing.Point(211, 240);
            this.copyBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.copyBtn.Name = "copyBtn";
            this.copyBtn.Size = new System.Drawing.Size(172, 30);
            this.copyBtn.TabIndex = 90;
            this.copyBtn.Text = "Copy";
            this.copyBtn.UseVisualStyleBackColor = true;
            this.copyBtn.Visible = false;
            this.copyBtn.Click += new System.EventHandler(this.OnCopyClick);
            // 
            // barcodeTextBox
            // 
            this.barcodeTextBox.Location = new System.Drawing.Point(8, 243);
            this.barcodeTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.barcodeTextBox.MaxLength = 64;
            this.barcodeTextBox.Name = "barcodeTextBox";
            this.barcodeTextBox.ReadOnly = true;
            this.barcodeTextBox.Size = new System.Drawing.Size(172, 27);
            this.barcodeTextBox.TabIndex = 89;
            // 
            // barcodeLabel
            // 
            this.barcodeLabel.AutoSize = true;
            this.barcodeLabel.Location = new System.Drawing.Point(7, 224);
            this.barcodeLabel.Name = "barcodeLabel";
            this.barcodeLabel.Size = new System.Drawing.Size(69, 20);
            this.barcodeLabel.TabIndex = 88;
            this.barcodeLabel.Text = "Barcode";
            // 
            // ipConfigBtn
            // 
            this.ipConfigBtn.Location = new System.Drawing.Point(211, 186);
            this.ipConfigBtn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ipConfigBtn.Name = "ipConfigBtn";
            this.ipConfigBtn.Size = new System.Drawing.Size(172, 30);
            this.ipConfigBtn.TabIndex = 87;
            this.ipConfigBtn.Text = "IP configuration";
            this.ipConfigBtn.UseVisualStyleBackColor = true;
            this.ipConfigBtn.Click += new System.EventHandler(this.OnIPConfigClick);
            // 
            // seriesLabel
            // 
            this.seriesLabel.AutoSize = true;
            this.seriesLabel.Location = new System.Drawing.Point(8, 59);
            this.seriesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.seriesLabel.Name = "seriesLabel";
            this.seriesLabel.Size = new System.Drawing.Size(53, 20);
            this.seriesLabel.TabIndex = 85;
            this.seriesLabel.Text = "Series";
            // 
            // controllerSeriesCmb
            // 
            this.controllerSeriesCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controllerSeriesCmb.FormattingEnabled = true;
            this.controllerSeriesCmb.Location = new System.Drawing.Point(8, 82);
            this.controllerSeriesCmb.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.controllerSeriesCmb.Name = "controllerSeriesCmb";
            this.controllerSeriesCmb.Size = new System.Drawing.Size(172, 28);
            this.controllerSeriesCmb.TabIndex = 86;
            this.controllerSeriesCmb.SelectedIndexChanged += new System.EventHandler(this.OnControllerSeriesSelectedIndexChanged);
            // 
            // manualStaticIPAddressTextBox
            // 
            this.manualStaticIPAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.manualStaticIPAddressTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.manualStaticIPAddressTextBox.IsCheckIP = null;
            this.manualStaticIPAddressTextBox.Location = new System.Drawing.Point(8, 187);
            this.manualStaticIPAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.manualStaticIPAddressTextBox.Name = "manualStaticIPAddressTextBox";
            this.manualStaticIPAddressTextBox.SelectScreenNodeKey = null;
            this.manualStaticIPAddressTextBox.Size = new System.Drawing.Size(172, 25);
            this.manualStaticIPAddressTextBox.TabIndex = 84;
            this.manualStaticIPAddressTextBox.Leave += new System.EventHandler(this.OnIPInputLeave);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 170);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 20);
            this.label11.TabIndex = 83;
            this.label11.Text = "IP Address";
            // 
            // lbl_ControllerType
            // 
            this.lbl_ControllerType.AutoSize = true;
            this.lbl_ControllerType.Location = new System.Drawing.Point(210, 59);
            this.lbl_ControllerType.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ControllerType.Name = "lbl_ControllerType";
            this.lbl_ControllerType.Size = new System.Drawing.Size(45, 20);
            this.lbl_ControllerType.TabIndex = 10;
            this.lbl_ControllerType.Text = "Type";
            // 
            // deviceTypeCmd
            // 
            this.deviceTypeCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceTypeCmd.FormattingEnabled = true;
            this.deviceTypeCmd.Location = new System.Drawing.Point(211, 82);
            this.deviceTypeCmd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.deviceTypeCmd.Name = "deviceTypeCmd";
            this.deviceTypeCmd.Size = new System.Drawing.Size(172, 28);
            this.deviceTypeCmd.TabIndex = 11;
            this.deviceTypeCmd.SelectedIndexChanged += new System.EventHandler(this.OnDeviceTypeSelectedIndexChanged);
            // 
            // lbl_Screen_W
            // 
            this.lbl_Screen_W.AutoSize = true;
            this.lbl_Screen_W.Location = new System.Drawing.Point(8, 115);
            this.lbl_Screen_W.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Screen_W.Name = "lbl_Screen_W";
            this.lbl_Screen_W.Size = new System.Drawing.Size(53, 20);
            this.lbl_Screen_W.TabIndex = 6;
            this.lbl_Screen_W.Text = "Width";
            // 
            // numUpDown_Screen_W
            // 
            this.numUpDown_Screen_W.Location = new System.Drawing.Point(7, 138);
            this.numUpDown_Screen_W.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_Screen_W.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numUpDown_Screen_W.Name = "numUpDown_Screen_W";
            this.numUpDown_Screen_W.Size = new System.Drawing.Size(173, 27);
            this.numUpDown_Screen_W.TabIndex = 12;
            this.numUpDown_Screen_W.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numUpDown_Screen_W.ValueChanged += new System.EventHandler(this.OnWidthValueChange);
            this.numUpDown_Screen_W.Leave += new System.EventHandler(this.OnInputWidthLeave);
            // 
            // numUpDown_Screen_H
            // 
            this.numUpDown_Screen_H.Location = new System.Drawing.Point(211, 138);
            this.numUpDown_Screen_H.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numUpDown_Screen_H.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numUpDown_Screen_H.Name = "numUpDown_Screen_H";
            this.numUpDown_Screen_H.Size = new System.Drawing.Size(173, 27);
            this.numUpDown_Screen_H.TabIndex = 12;
            this.numUpDown_Screen_H.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numUpDown_Screen_H.ValueChanged += new System.EventHandler(this.OnHeightValueChange);
            this.numUpDown_Screen_H.Leave += new System.EventHandler(this.OnInputHeightLeave);
            // 
            // lbl_Screen_H
            // 
            this.lbl_Screen_H.AutoSize = true;
            this.lbl_Screen_H.Location = new System.Drawing.Point(207, 115);
            this.lbl_Screen_H.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_Screen_H.Name = "lbl_Screen_H";
            this.lbl_Screen_H.Size = new System.Drawing.Size(59, 20);
            this.lbl_Screen_H.TabIndex = 6;
            this.lbl_Screen_H.Text = "Height";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.controllerPictureBox);
            this.groupBox3.Location = new System.Drawing.Point(409, 5);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox3.Size = new System.Drawing.Size(323, 430);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            // 
            // controllerPictureBox
            // 
            this.controllerPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controllerPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.controllerPictureBox.Location = new System.Drawing.Point(9, 17);
            this.controllerPictureBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.controllerPictureBox.Name = "controllerPictureBox";
            this.controllerPictureBox.Size = new System.Drawing.Size(306, 403);
            this.controllerPictureBox.TabIndex = 22;
            this.controllerPictureBox.TabStop = false;
            // 
            // tabpg_CrossScreen
            // 
            this.tabpg_CrossScreen.Controls.Add(this.pnl_CrossScreen);
            this.tabpg_CrossScreen.Location = new System.Drawing.Point(4, 29);
            this.tabpg_CrossScreen.Name = "tabpg_CrossScreen";
            this.tabpg_CrossScreen.Size = new System.Drawing.Size(736, 561);
            this.tabpg_CrossScreen.TabIndex = 4;
            this.tabpg_CrossScreen.Text = "Cross configuration";
            this.tabpg_CrossScreen.UseVisualStyleBackColor = true;
            // 
            // pnl_CrossScreen
            // 
            this.pnl_CrossScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_CrossScreen.Location = new System.Drawing.Point(0, 0);
            this.pnl_CrossScreen.Name = "pnl_CrossScreen";
            this.pnl_CrossScreen.Size = new System.Drawing.Size(736, 561);
            this.pnl_CrossScreen.TabIndex = 0;
            // 
            // tabpg_Scan
            // 
            this.tabpg_Scan.Controls.Add(this.pnl_Scan);
            this.tabpg_Scan.Location = new System.Drawing.Point(4, 29);
            this.tabpg_Scan.Name = "tabpg_Scan";
            this.tabpg_Scan.Padding = new System.Windows.Forms.Padding(3);
            this.tabpg_Scan.Size = new System.Drawing.Size(736, 561);
            this.tabpg_Scan.TabIndex = 1;
            this.tabpg_Scan.Text = "Scan Configuration";
            this.tabpg_Scan.UseVisualStyleBackColor = true;
            // 
            // pnl_Scan
            // 
            this.pnl_Scan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Scan.Location = new System.Drawing.Point(3, 3);
            this.pnl_Scan.Name = "pnl_Scan";
            this.pnl_Scan.Size = new System.Drawing.Size(730, 555);
            this.pnl_Scan.TabIndex = 14;
            // 
            // tabpg_Connection
            // 
            this.tabpg_Connection.Controls.Add(this.pnl_Connection);
            this.tabpg_Connection.Location = new System.Drawing.Point(4, 29);
            this.tabpg_Connection.Name = "tabpg_Connection";
            this.tabpg_Connection.Padding = new System.Windows.Forms.Padding(3);
            this.tabpg_Connection.Size = new System.Drawing.Size(736, 561);
            this.tabpg_Connection.TabIndex = 2;
            this.tabpg_Connection.Text = "Connect Configuration";
            this.tabpg_Connection.UseVisualStyleBackColor = true;
            // 
            // pnl_Connection
            // 
            this.pnl_Connection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Connection.Location = new System.Drawing.Point(3, 3);
            this.pnl_Connection.Name = "pnl_Connection";
            this.pnl_Connection.Size = new System.Drawing.Size(730, 555);
            this.pnl_Connection.TabIndex = 15;
            // 
            // typeLevelLabel
            // 
            this.typeLevelLabel.AutoSize = true;
            this.typeLevelLabel.Location = new System.Drawing.Point(12, 279);
            this.typeLevelLabel.Name = "typeLevelLabel";
            this.typeLevelLabel.Size = new System.Drawing.Size(0, 20);
            this.typeLevelLabel.TabIndex = 97;
            // 
            // ScreenParamsSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 663);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnl_ScreenList);
            this.Controls.Add(this.pnl_Status);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimizeBox = false;
            this.Name = "ScreenParamsSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameters Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.pnl_Status.ResumeLayout(false);
            this.pnl_Status.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.pnl_ScreenList.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.screenParametersTab.ResumeLayout(false);
            this.screenParametersTab.PerformLayout();
            this.baseInfoGroupBox.ResumeLayout(false);
            this.baseInfoGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Screen_W)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Screen_H)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.controllerPictureBox)).EndInit();
            this.tabpg_CrossScreen.ResumeLayout(false);
            this.tabpg_Scan.ResumeLayout(false);
            this.tabpg_Connection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
