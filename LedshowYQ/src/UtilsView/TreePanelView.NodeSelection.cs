/*
 * Turns a click in the screen tree into three kinds of update: the property panel, the LedScreen
 * preview and the enabled state of MainForm's menus and tool buttons. Work runs in stages. First
 * the previous video panel's timer is stopped. Then the node's Tag (group, screen, program, notice
 * or program item) decides selectedSN and SelectedPropView. Next a device_type cascade runs,
 * followed by ordered per-type overrides. Last, the preview is built for a newly selected screen
 * when it has none, then MainForm.ScreenNode, the zoom controls and the communication buttons are
 * updated. State is shared through this panel's selectedSN, SelectedPropView and Old* fields and
 * through GobalData.MainForm, and later stages rely on the values earlier stages leave there.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using XSer;
using LedshowYQ;
using LedshowYQ.PopView;
using LedshowYQ.UtilsView;
using LedshowYQ.Model;
using LedshowYQ.BrireLix;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;

namespace LedshowYQ.UtilsView
{
    /// <summary>
    ///     显示屏列表面板的显示
    /// </summary>
    public partial class TreePanelView : UserControl
    {

        /// <summary>
        /// Handles a selection change in the screen tree. It stops the previous video panel's
        /// polling timer, then opens and configures the property panel that matches the selected
        /// node's Tag. It then previews that node through LedScreen and sets menu and tool buttons
        /// for the selected screen's device_type. Any exception is logged, not rethrown, so one
        /// failing step can leave the remaining buttons and the preview unchanged for this
        /// selection.
        /// </summary>
        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // When the selection becomes null, the handler returns before any field is
                // touched, so the Old* fields still describe the last real selection.
                if (programTreeView.SelectedNode == null)
                {
                    return;
                }
                // The as-cast gives null unless the panel shown before this click is a VideoView1
                // or derives from it, so the timer shutdown below runs only when leaving such a
                // panel.
                OldSelectedVideoPropView = SelectedPropView as VideoView1;

                // The previous panel and previous screen are captured before any branch overwrites
                // SelectedPropView or MainForm.ScreenNode. The screen comparison near the end of
                // the handler depends on OldSelectedScreenNode being read at this point.
                OldSelectedUserControl = SelectedPropView;
                OldSelectedScreenNode = GobalData.MainForm.ScreenNode;

                // Stopping the timer and detaching OnQueryRate keeps the old panel from polling
                // while another node is shown. A panel whose timer is null is skipped.
                if (OldSelectedVideoPropView != null)
                {
                    if (GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView.queryProgressTimer != null)
                    {
                        GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView.queryProgressTimer.Stop();
                        // A new EventHandler can remove the existing subscription because delegate
                        // equality compares both target and method. This detaches OnQueryRate
                        // bound to that same panel instance.
                        GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView.queryProgressTimer.Tick -=
                            new EventHandler(
                                GobalData.MainForm.LeftView.treePanelView.OldSelectedVideoPropView.OnQueryRate);
                    }
                }

                // BulletinType is not an AbstractTreeNode, so a notice Tag becomes null here
                // instead of throwing on the cast. Every other Tag is cast directly, so a Tag of
                // any other non-AbstractTreeNode type lands in the catch block.
                AbstractTreeNode obj = programTreeView.SelectedNode.Tag is BulletinType ? null : (AbstractTreeNode)programTreeView.SelectedNode.Tag;

                // A null obj, which happens only for a notice, keeps the previously selected tree
                // item.
                selectedTreeItem = obj == null ? selectedTreeItem : obj;

                // SelectedPropView is cleared before branching. A branch that matches no panel,
                // such as an unhandled window_type, leaves it null, and an exception inside a
                // branch leaves it null or set to whatever was assigned before the throw.
                SelectedPropView = null;
                // The branches test the Tag in a fixed order. The notice test has to use the Tag
                // rather than obj, because obj is null for a notice.
                if (programTreeView.SelectedNode.Tag is GroupNode)
                {
                    //点击的是"分组节点"
                    GroupNode groupNode = (GroupNode)obj;

                    // A non-empty group takes its first child as selectedSN, so the device_type
                    // rules further down use that screen. An empty group leaves selectedSN holding
                    // whichever screen was selected before.
                    if (groupNode.Children != null && groupNode.Children.Count > 0)
                    {
                        //获取其下面的一个显示屏
                        ScreenNode screenNode = (ScreenNode)groupNode.Children[0];
                        // The cast expects the group's first child to be a screen node. Any other
                        // child type throws InvalidCastException, which is caught and logged at
                        // the end.
                        selectedSN = screenNode;

                        // The object returned for the "Group" key is cast to GroupView, so that
                        // key must yield a GroupView or the cast throws. Both group cases
                        // configure the same panel from groupNode.Obj.
                        GroupView pv = (GroupView)GobalData.MainForm.GetPopView("Group");
                        pv.Config(groupNode.Obj);

                        // OnResetButtonStatus receives true only when the group contains at least
                        // one screen; the empty-group path passes false.
                        GobalData.MainForm.OnResetButtonStatus(true);

                        SelectedPropView = pv;
                    }
                    else
                    {
                        GroupView pv = (GroupView)GobalData.MainForm.GetPopView("Group");
                        pv.Config(groupNode.Obj);
                        GobalData.MainForm.OnResetButtonStatus(false);
                        SelectedPropView = pv;
                    }

                    // Groups pass false and a fixed 2 where the other branches pass the screen's
                    // potocol_version. The paste menu item is changed only in this branch and
                    // nowhere else in the handler.
                    GobalData.MainForm.OnToolButtonStatusAfterNodesClick(false, 2, false);
                    GobalData.MainForm.pasteToolStripMenuItem.Enabled = false;
                }
                else if (programTreeView.SelectedNode.Tag is ScreenNode)
                {
                    //点击的是"显示屏节点"
                    GobalData.MainForm.OnResetButtonStatus(true);
                    // obj is the same reference as the Tag here, so casting obj cannot fail once
                    // the is test on the Tag has matched.
                    ScreenNode screenNode = (ScreenNode)obj;
                    selectedSN = screenNode;

                    //当点击的时候，进行同步
                    selectedSN.AgainPlay = true;

                    ScreenView pv = (ScreenView)GobalData.MainForm.GetPopView("Screen");
                    pv.Config(screenNode.Obj);

                    // Screen selections pass false as the first argument, while program and item
                    // selections pass true.
                    GobalData.MainForm.OnToolButtonStatusAfterNodesClick(false, screenNode.Obj.potocol_version, true);

                    // Until LoadAreaFinish is set, a screen click only configures the panel and
                    // the buttons. The device lookup, RefreshScreenInfo and the preview are all
                    // skipped.
                    if (GobalData.MainForm.LoadAreaFinish)
                    {
                        //显示区域设置列表
                        int device_count, device_index;
                        // Both ref counters are seeded with -1 before the device list lookup fills
                        // or leaves them.
                        device_count = -1;
                        device_index = -1;

                        XmlElement element;
                        // A barcode longer than 12 characters whose characters 5 to 9
                        // (Substring(4, 5)) contain "B" selects the device list entry for type
                        // 11352 instead of the screen's own device_type. The Length check runs
                        // first, so Substring cannot throw on short barcodes. An empty or null
                        // barcode always takes the device_type path.
                        if (!string.IsNullOrEmpty(screenNode.Obj.barcode) && screenNode.Obj.barcode.Length > 12 && screenNode.Obj.barcode.Substring(4, 5).Contains("B"))
                        {
                            //动态标识出来的卡处理
                            element =  //动态标识出来的卡处理
                            DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                       11352,
                                                                                       ref device_count,
                                                                                       ref device_index);
                        }
                        else
                        {
                            element =
                             DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                        screenNode.Obj.device_type,
                                                                                        ref device_count,
                                                                                        ref device_index);
                        }
                        // These placeholders are overwritten at once by the reads below. Their
                        // real fallbacks are the third arguments to GetXMLNodeValue.
                        int device_Id = 0;
                        int controller_Id = 0;
                        int bUSBMode = 0;
                        int defScan_Mode = 0;
                        int defScan = 0;
                        int defConf_Num = 0;

                        // Each value read from the device list entry falls back to the default
                        // shown when the element or field is absent. The defaults are device 3928,
                        // controller 2692, USB mode 0, scan mode 1, scan 16 and configuration
                        // number 0. This keeps RefreshScreenInfo supplied even for a device_type
                        // missing from the list.
                        device_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                        controller_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                        bUSBMode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_bUSBMode, 0);
                        defScan_Mode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                        defScan = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan, 16);
                        defConf_Num = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefConf_Num, 0);
                        // A new srt_Object is created on every selection, so nothing from the
                        // previously shown screen carries into RefreshScreenInfo.
                        XSer_YQ.srt_Object srt_Object = new XSer_YQ.srt_Object();
                        // srt_Object must be filled from the screen node before RefreshScreenInfo
                        // reads it. Swapping these two calls would pass an empty structure.
                        GobalData.Refresh_Srt_Object(screenNode, ref srt_Object, false, 0);
                        // The width, height and fold_type come from the screen node, and the rest
                        // comes from the device list entry. The same argument list appears in the
                        // program branch and twice in the item branch, so a change here must be
                        // mirrored there.
                        XSer_YQ.RefreshScreenInfo(srt_Object, device_Id, controller_Id, screenNode.Obj.w, screenNode.Obj.h, bUSBMode, screenNode.Obj.fold_type, defScan_Mode, defScan, defConf_Num, 1);

                        // Empty program and item identifiers preview the whole screen rather than
                        // one program or window.
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, "", "");
                    }

                    // The screen panel is stored even when LoadAreaFinish is false, so it appears
                    // without a refreshed preview.
                    SelectedPropView = pv;
                }
                else if (programTreeView.SelectedNode.Tag is ProgramInfoNode)
                {
                    //如果点击的是"节目"
                    GobalData.MainForm.OnResetButtonStatus(true);
                    // The Tag is cast directly, and its Parent is cast to ScreenNode. A program
                    // node therefore has to sit directly under a screen node in the model, or the
                    // cast throws into the catch block.
                    ProgramInfoNode programInfoNode = (ProgramInfoNode)programTreeView.SelectedNode.Tag;
                    ScreenNode screenNode = (ScreenNode)programInfoNode.Parent;
                    selectedSN = screenNode;

                    // The previous program node is saved before MainForm.ProgramInfoNode is
                    // replaced, so it still refers to the old program.
                    OldSelectedProgramNode = GobalData.MainForm.ProgramInfoNode;
                    // AgainPlay is set to true only when a screen node itself is clicked.
                    // Programs, notices and items set it to false.
                    selectedSN.AgainPlay = false;
                    // From here on, MainForm.ProgramInfoNode names the clicked program. Item
                    // selections also set it, to their parent program.
                    GobalData.MainForm.ProgramInfoNode = programInfoNode;

                    ProgramView pv = (ProgramView)GobalData.MainForm.GetPopView("Program");
                    // Unlike the group and screen panels, which receive only Obj,
                    // ProgramView.Config also takes the protocol version and the screen node.
                    pv.Config(programInfoNode, screenNode.Obj.potocol_version, screenNode);

                    //显示区域设置列表
                    int device_count, device_index;
                    device_count = -1;
                    device_index = -1;

                    XmlElement element;
                   // This is the same barcode test as in the screen branch. Here the lookup runs
                   // even when LoadAreaFinish is false, although element is read only inside that
                   // check.
                   if (!string.IsNullOrEmpty(screenNode.Obj.barcode) && screenNode.Obj.barcode.Length > 12 && screenNode.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        //动态标识出来的卡处理
                        element =  //动态标识出来的卡处理
                        DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                   11352,
                                                                                   ref device_count,
                                                                                   ref device_index);
                    }
                    else
                    {
                        element =
                         DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                    screenNode.Obj.device_type,
                                                                                    ref device_count,
                                                                                    ref device_index);
                    }

                    // The database buttons set just below replace whatever value this call gave
                    // them, so they must stay after it.
                    GobalData.MainForm.OnToolButtonStatusAfterNodesClick(true, screenNode.Obj.potocol_version, true);

                    // Database zones are offered only from device_type 1880 upward. For example,
                    // 1879 disables both the button and the menu item, while 1880 enables them.
                    if (screenNode.Obj.device_type < 1880)
                    {
                        GobalData.MainForm.addDBToolStripBtn.Enabled = false;
                        GobalData.MainForm.addDatabaseZoneToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.addDBToolStripBtn.Enabled = true;
                        GobalData.MainForm.addDatabaseZoneToolStripMenuItem.Enabled = true;
                    }

                    // This branch only ever enables the colourful-subtitle button; it never
                    // disables it here. The device_type cascade further down turns it off for
                    // types outside 8280 to 42768.
                    if (screenNode.Obj.device_type >= 8280 && screenNode.Obj.device_type <= 42768)
                    {
                        GobalData.MainForm.addColorfulSubToolStripButton.Enabled = true;
                    }

                    if (GobalData.MainForm.LoadAreaFinish)
                    {
                        // In this branch the preview starts before RefreshScreenInfo. In the
                        // screen and item branches, RefreshScreenInfo runs first.
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, "");

                        // The device list values are read only once areas are loaded. They feed
                        // the RefreshScreenInfo call just after the preview starts.
                        int device_Id = 0;
                        int controller_Id = 0;
                        int bUSBMode = 0;
                        int defScan_Mode = 0;
                        int defScan = 0;
                        int defConf_Num = 0;

                        device_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                        controller_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                        bUSBMode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_bUSBMode, 0);
                        defScan_Mode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                        defScan = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan, 16);
                        defConf_Num = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefConf_Num, 0);
                        XSer_YQ.srt_Object srt_Object = new XSer_YQ.srt_Object();
                        GobalData.Refresh_Srt_Object(screenNode, ref srt_Object, false, 0);
                        XSer_YQ.RefreshScreenInfo(srt_Object, device_Id, controller_Id, screenNode.Obj.w, screenNode.Obj.h,
                                               bUSBMode, screenNode.Obj.fold_type, defScan_Mode, defScan, defConf_Num, 1);
                    }


                    // The program panel is stored after the preview and the screen refresh, so it
                    // is selected whether or not LoadAreaFinish allowed those steps.
                    SelectedPropView = pv;

                    // The first program cannot move up and the last cannot move down. A screen
                    // with a single program disables both buttons.
                    if (programTreeView.SelectedNode.Index == 0)
                    {
                        GobalData.MainForm.upProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.upProgramToolStripButton.Enabled = true;
                    }
                    // Parent is dereferenced here. A program node is expected to sit under a
                    // screen node, so Parent is not null for it.
                    if (programTreeView.SelectedNode.Index == programTreeView.SelectedNode.Parent.Nodes.Count - 1)
                    {
                        GobalData.MainForm.downProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.downProgramToolStripButton.Enabled = true;
                    }
                }
                else if (programTreeView.SelectedNode.Tag is BulletinType)
                {
                    //如果点击的是公告
                    GobalData.MainForm.OnResetButtonStatus(true);
                    // The cast cannot fail, because the is test just above matched the same Tag.
                    BulletinType bulletinType = (BulletinType)programTreeView.SelectedNode.Tag;

                    // A notice node sits directly under its screen node.
                    selectedSN = (ScreenNode)programTreeView.SelectedNode.Parent.Tag;
                    selectedSN.AgainPlay = false;
                    // An empty program identifier plus the notice identifier previews the notice
                    // on its own.
                    LedScreen.PlayObj(GobalData.ScreenHandle, selectedSN.DisplayKey, string.Empty,
                                           bulletinType.unique_identifier);
                    // The notice is passed by ref, so Config may replace the local bulletinType.
                    // The tree node's Tag is not updated from it afterwards.
                    BulletinView1 pv = (BulletinView1)GobalData.MainForm.GetPopView("Bulletin");
                    pv.Config(ref bulletinType, selectedSN);

                    // The first argument is false, as for groups and screens. The explicit
                    // settings that follow then override the program edit buttons for a notice.
                    GobalData.MainForm.OnToolButtonStatusAfterNodesClick(false, selectedSN.Obj.potocol_version, true);

                    // The program copy, paste and move buttons do not apply to a notice, but
                    // deleting it stays allowed.
                    GobalData.MainForm.editToolStrip.Enabled = true;
                    GobalData.MainForm.copyProgramToolStripButton.Enabled = false;
                    GobalData.MainForm.pasteProgramToolStripButton.Enabled = false;
                    GobalData.MainForm.toolStripSeparator38.Enabled = false;
                    GobalData.MainForm.upProgramToolStripButton.Enabled = false;
                    GobalData.MainForm.downProgramToolStripButton.Enabled = false;
                    GobalData.MainForm.deleteProgramToolBtn.Enabled = true;



                    SelectedPropView = pv;
                }
                else
                {
                    //如果是其它的，一定是节目子项
                    GobalData.MainForm.OnResetButtonStatus(true);
                    // Item nodes use the same rule as programs: the first child cannot move up and
                    // the last cannot move down within its parent.
                    if (programTreeView.SelectedNode.Index == 0)
                    {
                        GobalData.MainForm.upProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.upProgramToolStripButton.Enabled = true;
                    }
                    if (programTreeView.SelectedNode.Index == programTreeView.SelectedNode.Parent.Nodes.Count - 1)
                    {
                        GobalData.MainForm.downProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.downProgramToolStripButton.Enabled = true;
                    }

                    // Unlike the program branch, MainForm.ProgramInfoNode is replaced only after
                    // the device list lookup below.
                    OldSelectedProgramNode = GobalData.MainForm.ProgramInfoNode;
                    // For any other Tag, the node is taken to be a child of a program, so its
                    // parent's Tag must be a ProgramInfoNode. A different layout throws an
                    // InvalidCastException, which is caught and logged.
                    ProgramInfoNode programInfoNode = (ProgramInfoNode)programTreeView.SelectedNode.Parent.Tag;
                    // The program's Parent is cast to ScreenNode, so an item sits two levels below
                    // its screen.
                    ScreenNode screenNode = (ScreenNode)programInfoNode.Parent;
                    selectedSN = screenNode;
                    selectedSN.AgainPlay = false;

                    //显示区域设置列表
                    int device_count, device_index;
                    device_count = -1;
                    device_index = -1;

                    XmlElement element;
                    // Unlike the screen and program branches, an item selection does not wait for
                    // LoadAreaFinish before the lookup, RefreshScreenInfo or the preview calls.
                    if (!string.IsNullOrEmpty(screenNode.Obj.barcode) && screenNode.Obj.barcode.Length > 12 && screenNode.Obj.barcode.Substring(4, 5).Contains("B"))
                    {
                        //动态标识出来的卡处理
                        element =  //动态标识出来的卡处理
                        DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                   11352,
                                                                                   ref device_count,
                                                                                   ref device_index);
                    }
                    else
                    {
                        element =
                         DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml,
                                                                                    screenNode.Obj.device_type,
                                                                                    ref device_count,
                                                                                    ref device_index);
                    }

                    // This assignment comes before the item panels are configured, so
                    // MainForm.ProgramInfoNode already names the item's program while they are set
                    // up.
                    GobalData.MainForm.ProgramInfoNode = programInfoNode;

                    int device_Id = 0;
                    int controller_Id = 0;
                    int bUSBMode = 0;
                    int defScan_Mode = 0;
                    int defScan = 0;
                    int defConf_Num = 0;

                    // The same defaults as the screen branch apply when the entry or a field is
                    // missing. For example, a device_type absent from the list yields device 3928
                    // and controller 2692.
                    device_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_device_type, 3928);
                    controller_Id = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.YB_Soft_device_list_controller_type, 2692);
                    bUSBMode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_bUSBMode, 0);
                    defScan_Mode = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan_Mode, 1);
                    defScan = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefScan, 16);
                    defConf_Num = GobalData.GetXMLNodeValue(element, ProgramInfoXmlString.SO_DefConf_Num, 0);
                    XSer_YQ.srt_Object srt_Object = new XSer_YQ.srt_Object();
                    GobalData.Refresh_Srt_Object(screenNode, ref srt_Object, false, 0);
                    XSer_YQ.RefreshScreenInfo(srt_Object, device_Id, controller_Id, screenNode.Obj.w, screenNode.Obj.h,
                                           bUSBMode, screenNode.Obj.fold_type, defScan_Mode, defScan, defConf_Num, 1);

                    // A program with no child items has its tree children cleared. A selection at
                    // level 3 is then moved back to the program node, and obj is switched to the
                    // program, so none of the item-type branches below match. Setting SelectedNode
                    // here can raise AfterSelect again while this handler is still running.
                    if (programInfoNode.Children.Count <= 0)
                    {
                        // Clearing the parent's Nodes also removes the selected tree node, since
                        // it is one of those children. The Level check and Parent read that follow
                        // act on whatever node the TreeView reports as selected after that
                        // removal.
                        programTreeView.SelectedNode.Parent.Nodes.Clear();
                        if (programTreeView.SelectedNode.Level == 3)
                        {
                            programTreeView.SelectedNode = programTreeView.SelectedNode.Parent;
                        }
                        // obj now holds a ProgramInfoNode, so only the program panel is chosen and
                        // ProgramView.Config is not called on this path.
                        obj = programInfoNode;
                        ProgramView pv = (ProgramView)GobalData.MainForm.GetPopView("Program");
                        SelectedPropView = pv;
                    }

                    // The type tests use obj, the Tag cast at the start. In every item branch,
                    // PlayObj runs before the panel is configured. A node of any type not listed
                    // below gets neither a preview call nor a panel.
                    if (obj is PictureNode)
                    {
                        PictureNode pictureNode = (PictureNode)obj;

                        // The item preview names both the program and the window, unlike the
                        // screen preview, which passes two empty identifiers.
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, pictureNode.Obj.unique_identifier);

                        // A picture node opens different panels by window_type. Type 1 opens the
                        // picture panel and type 3 opens the subtitle panel. Type 5, or any
                        // non-empty data_source, opens the weather panel. Any other type leaves
                        // SelectedPropView null.
                        if (pictureNode.Obj.window_type == 1)
                        {
                            // The picture and subtitle panels receive the node and the current
                            // screen, and focus moves to the first entry only after Config has
                            // run.
                            PictureView1 pv = (PictureView1)GobalData.MainForm.GetPopView("Picture");
                            pv.Config(pictureNode, selectedSN);

                            // Focus goes to the first entry only when the window has at least one
                            // item. SetFocusItem is never called with index 0 on an empty list.
                            if (pictureNode.Obj.Items.Count > 0)
                            {
                                LedScreen.SetFocusItem(selectedSN.DisplayKey, 0);
                            }

                            SelectedPropView = pv;
                        }
                        else if (pictureNode.Obj.window_type == 3)
                        {
                            SubtitleView pv = (SubtitleView)GobalData.MainForm.GetPopView("Subtitle");
                            pv.Config(pictureNode, selectedSN);

                            if (pictureNode.Obj.Items.Count > 0)
                            {
                                LedScreen.SetFocusItem(selectedSN.DisplayKey, 0);
                            }

                            SelectedPropView = pv;
                        }
                        else if (pictureNode.Obj.window_type == 5 || !string.IsNullOrEmpty(pictureNode.Obj.data_source))
                        {
                            WeatherView pv = (WeatherView)GobalData.MainForm.GetPopView("Weather");
                            pv.Config(pictureNode, selectedSN);

                            if (pictureNode.Obj.Items.Count > 0)
                            {
                                LedScreen.SetFocusItem(selectedSN.DisplayKey, 0);
                            }

                            SelectedPropView = pv;
                        }
                    }
                    else if (obj is WeatherNode)
                    {
                        // A WeatherNode uses the same "Weather" panel as a picture node of
                        // window_type 5. Unlike the picture path, it does not set the focus item.
                        WeatherNode weatherNode = (WeatherNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, weatherNode.Obj.unique_identifier);

                        //天气窗口
                        WeatherView pv = (WeatherView)GobalData.MainForm.GetPopView("Weather");
                        pv.Config(weatherNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is VideoNode)
                    {
                        VideoNode videoNode = (VideoNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, videoNode.Obj.unique_identifier);

                        // Video types 0 and 2 share the video panel and type 1 uses the
                        // input-video panel. Any other type leaves SelectedPropView null.
                        if (videoNode.Obj.video_type == 0 || videoNode.Obj.video_type == 2)
                        {
                            // For types 0 and 2 the same VideoView1 instance comes back from the
                            // "Video" key, and its timer is the one stopped at the start of the
                            // next selection.
                            VideoView1 pv = (VideoView1)GobalData.MainForm.GetPopView("Video");
                            SelectedPropView = pv;
                            // The video panel is remembered so that the next selection can stop
                            // its queryProgressTimer before switching away.
                            OldSelectedVideoPropView = pv;
                            // SelectedPropView and OldSelectedVideoPropView are assigned before
                            // Config. If Config throws, both still point at this panel.
                            pv.Config(videoNode, selectedSN);
                        }
                        else if (videoNode.Obj.video_type == 1)
                        {
                            // The input-video panel is stored before Config, in the same order as
                            // the video panel, so a throwing Config still leaves it selected.
                            InputVideoView pv = (InputVideoView)GobalData.MainForm.GetPopView("InputVideo");
                            SelectedPropView = pv;
                            pv.Config(videoNode, selectedSN);
                        }
                    }
                    else if (obj is ClockNode)
                    {
                        ClockNode clockNode = (ClockNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                               clockNode.Obj.unique_identifier);

                        // Clock nodes open the panel registered under "Dial". Unlike the picture
                        // path, the focus item is not set here.
                        DialView pv = (DialView)GobalData.MainForm.GetPopView("Dial");
                        pv.Config(clockNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is TimeNode)
                    {
                        TimeNode timeNode = (TimeNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                               timeNode.Obj.unique_identifier);

                        // Time windows of type 0 use the clock-text panel and type 1 uses the
                        // lunar panel. Other values leave SelectedPropView null.
                        if (timeNode.Obj.window_type == 0)
                        {
                            TimeView pv = (TimeView)GobalData.MainForm.GetPopView("Time");
                            pv.Config(timeNode, selectedSN);

                            SelectedPropView = pv;
                        }
                        else if (timeNode.Obj.window_type == 1)
                        {
                            LunarView pv = (LunarView)GobalData.MainForm.GetPopView("Lunar");
                            pv.Config(timeNode, selectedSN);

                            SelectedPropView = pv;
                        }
                    }
                    else if (obj is CountDownNode)
                    {
                        CountDownNode cdNode = (CountDownNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                               cdNode.Obj.unique_identifier);

                        // Countdown nodes are looked up under the "Timer" key, not a name matching
                        // the node class.
                        CountDownView pv = (CountDownView)GobalData.MainForm.GetPopView("Timer");
                        pv.Config(cdNode, selectedSN);
                        SelectedPropView = pv;
                    }
                    else if (obj is SensorNode)
                    {
                        // The preview starts before physicalType is examined, so even a sensor
                        // with an unlisted type is previewed, and it then gets the generic panel.
                        SensorNode sensorNode = (SensorNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier,
                                               sensorNode.Obj.unique_identifier);

                        // Each SensorType value maps to its own panel, looked up by the display
                        // name passed to GetPopView. Those names must match the keys GetPopView
                        // knows, or the cast below fails. An unlisted physicalType falls through
                        // to the generic sensor panel.
                        if (sensorNode.Obj.physicalType == (int)SensorType.Temperature)
                        {
                            TemperatureSensorView pv = (TemperatureSensorView)GobalData.MainForm.GetPopView("Temperature");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Humidity)
                        {
                            HumiditySensorView pv = (HumiditySensorView)GobalData.MainForm.GetPopView("Humidity");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Noise)
                        {
                            NoiseSensorView pv = (NoiseSensorView)GobalData.MainForm.GetPopView("Noise");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Water)
                        {
                            WaterSensorView pv = (WaterSensorView)GobalData.MainForm.GetPopView("Water");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Liquid)
                        {
                            LiquidSensorView pv = (LiquidSensorView)GobalData.MainForm.GetPopView("Liquid");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.WindSpeed)
                        {
                            WindSpeedSensorView pv = (WindSpeedSensorView)GobalData.MainForm.GetPopView("Wind speed");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.WindDirection)
                        {
                            WindDirectionSensorView pv = (WindDirectionSensorView)GobalData.MainForm.GetPopView("Wind direction");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.AtmosphericPressure)
                        {
                            AtmosphericPressureSensorView pv = (AtmosphericPressureSensorView)GobalData.MainForm.GetPopView("Atmospheric pressure");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.PM25)
                        {
                            PM25SensorView pv = (PM25SensorView)GobalData.MainForm.GetPopView("PM 2.5");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.PM10)
                        {
                            PM10SensorView pv = (PM10SensorView)GobalData.MainForm.GetPopView("PM 10");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Illumination)
                        {
                            IlluminationSensorView pv = (IlluminationSensorView)GobalData.MainForm.GetPopView("Illumination");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.NegativeOxygenIons)
                        {
                            NegativeOxygenIonsSensorView pv = (NegativeOxygenIonsSensorView)GobalData.MainForm.GetPopView("Negative ions");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.TSP)
                        {
                            TSPSensorView pv = (TSPSensorView)GobalData.MainForm.GetPopView("TSP");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.Rainfall)
                        {
                            RainfallSensorView pv = (RainfallSensorView)GobalData.MainForm.GetPopView("Rainfall");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.WindPower)
                        {
                            WindPowerSensorView pv = (WindPowerSensorView)GobalData.MainForm.GetPopView("Wind power");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else if (sensorNode.Obj.physicalType == (int)SensorType.CarbonDioxide)
                        {
                            CarbonDioxideSensorView pv = (CarbonDioxideSensorView)GobalData.MainForm.GetPopView("Carbon dioxide");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                        else
                        {
                            // This fallback also takes any SensorType value added later without a
                            // case of its own.
                            SensorView pv = (SensorView)GobalData.MainForm.GetPopView("Sensor");
                            pv.Config(sensorNode, selectedSN);
                            SelectedPropView = pv;
                        }
                    }
                    else if (obj is DatabaseNode)
                    {
                        DatabaseNode dbObj = (DatabaseNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, dbObj.Obj.unique_identifier);

                        DatabaseView pv = (DatabaseView)GobalData.MainForm.GetPopView("Database");
                        pv.Config(dbObj, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is AnimationNode)
                    {
                        AnimationNode atNode = (AnimationNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, atNode.Obj.unique_identifier);

                        // The key "Animation BG" differs from the node class name. GetPopView has
                        // to return an AnimationView for exactly this string, or the cast throws.
                        AnimationView pv = (AnimationView)GobalData.MainForm.GetPopView("Animation BG");
                        pv.Config(atNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is ColorTextNode)
                    {
                        ColorTextNode ctNode = (ColorTextNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, ctNode.Obj.unique_identifier);

                        // ColorTextNode opens the panel registered as "Colorful words", and
                        // JsonNode further down uses "Network data". Both are literal keys that
                        // must match what GetPopView accepts.
                        ColorfulSubtitleView pv = (ColorfulSubtitleView)GobalData.MainForm.GetPopView("Colorful words");
                        pv.Config(ctNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is DynamicNode)
                    {
                        DynamicNode dNode = (DynamicNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, dNode.Obj.unique_identifier);

                        DynamicView pv = (DynamicView)GobalData.MainForm.GetPopView("Dynamic");
                        pv.Config(dNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is TTSNode)
                    {
                        TTSNode ttsNode = (TTSNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, ttsNode.Obj.unique_identifier);

                        TTSView pv = (TTSView)GobalData.MainForm.GetPopView("TTS");
                        pv.Config(ttsNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is JsonNode)
                    {
                        JsonNode jsonNode = (JsonNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, jsonNode.Obj.unique_identifier);

                        JsonView pv = (JsonView)GobalData.MainForm.GetPopView("Network data");
                        pv.Config(jsonNode, selectedSN);

                        SelectedPropView = pv;
                    }
                    else if (obj is NvrNode)
                    {
                        NvrNode nvrNode = (NvrNode)obj;
                        LedScreen.PlayObj(GobalData.ScreenHandle, screenNode.DisplayKey, programInfoNode.Obj.unique_identifier, nvrNode.Obj.unique_identifier);

                        NvrView pv = (NvrView)GobalData.MainForm.GetPopView("NVR");
                        pv.Config(nvrNode, selectedSN);

                        SelectedPropView = pv;
                    }

                    // The toolbar state is set again after the item panel has been configured and
                    // drawn. Per the existing comment, drawing runs callbacks that change these
                    // buttons.
                    GobalData.MainForm.OnToolButtonStatusAfterNodesClick(true, screenNode.Obj.potocol_version, true);

                    //当绘制的时候，回调函数中的功能就执行过了，所以需要再点击一遍
                    if (selectedSN.Obj.device_type < 1880)
                    {
                        // This is the same 1880 threshold as in the program branch. It is repeated
                        // here because the item panels were configured in between.
                        GobalData.MainForm.addDBToolStripBtn.Enabled = false;
                        GobalData.MainForm.addDatabaseZoneToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        GobalData.MainForm.addDBToolStripBtn.Enabled = true;
                        GobalData.MainForm.addDatabaseZoneToolStripMenuItem.Enabled = true;
                    }

                    // Only this range also enables the animation, dynamic, NVR and voice buttons.
                    // For example, device_type 8280 enables them and 8279 does not, before the
                    // cascade below adjusts them further.
                    if (selectedSN.Obj.device_type >= 8280 && selectedSN.Obj.device_type <= 42768)
                    {
                        GobalData.MainForm.addColorfulSubToolStripButton.Enabled = true;
                        GobalData.MainForm.animationBGToolStripButton.Enabled = true;
                        GobalData.MainForm.dynamicToolStripButton.Enabled = true;
                        GobalData.MainForm.nvrToolStripButton.Enabled = true;
                        GobalData.MainForm.voiceToolStripButton.Enabled = true;

                    }

                    // RefreshScreenInfo is called a second time with the values already gathered
                    // above, after the panels and toolbar have been updated.
                    XSer_YQ.RefreshScreenInfo(srt_Object, device_Id, controller_Id, screenNode.Obj.w, screenNode.Obj.h,
                                           bUSBMode, screenNode.Obj.fold_type, defScan_Mode, defScan, defConf_Num, 1);
                }

                //低版本的LED卡启用 视频和高清视频
                if (selectedSN.Obj.device_type < 1880 && selectedSN.Obj.device_type > 856)
                {
                    // The device_type cascade tries its branches in order: 857 to 1879, then 856
                    // or below, then 3160 or 3928, then 33624, then 8280 to 42768, then everything
                    // else. Exactly one branch runs. For example, 1000 lands here, 856 in the next
                    // branch, 9000 in the range branch and 2000 in the final else.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.addColorfulSubToolStripButton.Enabled = false;
                    GobalData.MainForm.animationBGToolStripButton.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }
                else if (selectedSN.Obj.device_type <= 856)
                {
                    // Any value up to 856, including zero or a negative value, lands here: plain
                    // video on and high-definition video off.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.addColorfulSubToolStripButton.Enabled = false;
                    GobalData.MainForm.animationBGToolStripButton.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }
                else if (selectedSN.Obj.device_type == 3160 || selectedSN.Obj.device_type == 3928)         //特殊处理
                {
                    // 3160 and 3928 lie above 1879 and below 8280, so neither range branch can
                    // take them, and their settings match the low branch except that both video
                    // items are on.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.addColorfulSubToolStripButton.Enabled = false;
                    GobalData.MainForm.animationBGToolStripButton.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }
                else if (selectedSN.Obj.device_type == 33624)            //特殊处理
                {
                    // 33624 also falls inside 8280 to 42768. This branch must stay ahead of the
                    // range branch, or the range settings would apply to it instead.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.addColorfulSubToolStripButton.Enabled = false;
                    GobalData.MainForm.animationBGToolStripButton.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }
                else if (selectedSN.Obj.device_type >= 8280 && selectedSN.Obj.device_type <= 42768)
                {
                    // Of the cascade branches, only this one turns on capture, server
                    // configuration, multi-screen sync, the extended sensors, card settings and
                    // audio. It leaves the colourful-subtitle, animation, dynamic, NVR and voice
                    // buttons as the earlier toolbar calls set them.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.liquidToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.rainfallToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.waterToolStripMenuItem.Enabled = false;
                    // Font management is set only by this branch and the final else. The other
                    // branches leave it as the previous selection left it.
                    GobalData.MainForm.fontManageToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = true;

                    //最高版本
                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    //特殊卡判断 不包含温湿度
                    if (selectedSN.Obj.device_type == 8536 || selectedSN.Obj.device_type == 8280)
                    {
                        GobalData.MainForm.temperatureToolStripMenuItem.Enabled = false;
                        GobalData.MainForm.humidityToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        //默认
                    }
                    GobalData.MainForm.temperatureToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.humidityToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = true;

                    // The card password item enabled here is cleared again for every type except
                    // 9816 by the password block further down.
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = true;
                    // The JSON button is enabled only at tree level 2 or deeper, meaning a program
                    // or an item, and never for a group or screen node.
                    GobalData.MainForm.jsonToolStripButton.Enabled = (programTreeView.SelectedNode.Level < 2 ? false : true);
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = true;

                }
                else
                {
                    // Types outside every earlier test, such as 2000 or 50000, end here. Video,
                    // input video, output type and work mode are on, and the range-only features
                    // are off.
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.highVideoToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.multiScreenSyncDisplayToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.fontManageToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.addColorfulSubToolStripButton.Enabled = false;
                    GobalData.MainForm.animationBGToolStripButton.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }

                // MAC and IP configuration are enabled for every card here. Only type 9816 turns
                // them off again below.
                GobalData.MainForm.mACAddressConfigurationToolStripMenuItem.Enabled = true;
                GobalData.MainForm.controllerIPConfigurationToolStripMenuItem.Enabled = true;
                //WiFi设置
                if (selectedSN.Obj.device_type == 1112 || selectedSN.Obj.device_type == 1368 ||
                    selectedSN.Obj.device_type == 1624)
                {
                    // 1112, 1368 and 1624 all fall in the 857 to 1879 branch, which already gave
                    // every item below except Wi-Fi the same value. Wi-Fi is the item this block
                    // adds.
                    GobalData.MainForm.wifiConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.captureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.serverConfigToolStripMenuItem.Enabled = false;


                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.dynamicToolStripButton.Enabled = false;
                    GobalData.MainForm.nvrToolStripButton.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setCardLanguageToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.cardLogToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.jsonToolStripButton.Enabled = false;
                    GobalData.MainForm.audioToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // Every other type gets Wi-Fi enabled, including 9816 until the next block
                    // turns it off.
                    GobalData.MainForm.wifiConfigToolStripMenuItem.Enabled = true;
                }

                //修改控制卡密码
                if (selectedSN.Obj.device_type == 9816)
                {
                    // 9816 lies in 8280 to 42768, so the range branch already enabled the password
                    // item. This block keeps it on and removes Wi-Fi, MAC, IP, sensor
                    // configuration and work mode.
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.wifiConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.mACAddressConfigurationToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.controllerIPConfigurationToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = false;
                }
                else
                {
                    // For every type except 9816, the password item ends disabled, overriding the
                    // range branch that enabled it.
                    GobalData.MainForm.changeCardPwdToolStripMenuItem.Enabled = false;
                }
                // The communication password item follows the same inclusive range as the range
                // branch, so 8280 and 42768 themselves enable it.
                if (selectedSN.Obj.device_type >= 8280 && selectedSN.Obj.device_type <= 42768)
                {
                    GobalData.MainForm.communicationPwdConfigToolStripMenuItem.Enabled = true;
                }
                else
                {
                    GobalData.MainForm.communicationPwdConfigToolStripMenuItem.Enabled = false;
                }

                // The overrides from here on run after the cascade and the Wi-Fi and password
                // blocks. Each one overwrites only the items it names, so their order matters. A
                // later block, such as the 11864 block, wins over an earlier one for the same
                // item.
                if (selectedSN.Obj.device_type == 10584)            //特殊处理
                {
                    // 10584 lies inside 8280 to 42768. This block re-enables output type, work
                    // mode and input video, which the range branch turned off for it.
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.logoConfigurationToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.negativeOxygenIonsToolStripMenuItem.Enabled = true;
                }


                if (selectedSN.Obj.device_type == 10840)            //特殊处理
                {
                    // 10840 lies in the range branch. It keeps the range sensors, adds noise and
                    // loses sensor configuration and four extra sensor items.
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.noiseToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.negativeOxygenIonsToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.tSPToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.liquidToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.rainfallToolStripMenuItem.Enabled = false;
                }

                if (selectedSN.Obj.device_type == 10328)            //特殊处理
                {
                    // 10328 gets input video and work mode here. The IO block below also names it,
                    // so it gains IO, JTC and the extra sensors as well.
                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = true;
                }

                // IO and JTC configuration are reset to disabled, then re-enabled only by the
                // card-specific checks below.
                GobalData.MainForm.ioConfigToolStripMenuItem.Enabled = false;
                GobalData.MainForm.setJtcToolStripMenuItem.Enabled = false;
                // 9560, 10072, 8536 and 8280 lose the extended sensors and voice. This runs after
                // the range block that enabled them for 8280 and 8536.
                if (selectedSN.Obj.device_type == 9560 || selectedSN.Obj.device_type == 10072 || selectedSN.Obj.device_type == 8536 || selectedSN.Obj.device_type == 8280)
                {
                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = false;

                    GobalData.MainForm.noiseToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.voiceToolStripButton.Enabled = false;
                }

                if (selectedSN.Obj.device_type == 11608 || selectedSN.Obj.device_type == 10328 || selectedSN.Obj.device_type == 11352 || selectedSN.Obj.device_type == 11864)
                {
                    // Types 11608, 10328, 11352 and 11864 get IO, JTC and the extra sensor items.
                    // 11352 is also the device list type used for barcodes containing "B", but
                    // this test reads device_type, not the barcode.
                    GobalData.MainForm.ioConfigToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.setJtcToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.negativeOxygenIonsToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.tSPToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.liquidToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.rainfallToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.windPowerToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.carbonDioxideToolStripMenuItem.Enabled = true;
                }
                else
                {
                    GobalData.MainForm.ioConfigToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.setJtcToolStripMenuItem.Enabled = false;
                    // Outside the listed types, negative oxygen ions stays available only for
                    // 10584. This restores the value set earlier for that type, which the else
                    // branch would otherwise clear.
                    GobalData.MainForm.negativeOxygenIonsToolStripMenuItem.Enabled = (selectedSN.Obj.device_type == 10584 ? true : false);
                    GobalData.MainForm.tSPToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windPowerToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.carbonDioxideToolStripMenuItem.Enabled = false;
                }


                //雷达卡 10584（OB） license判断 支持IO配置
                if ((selectedSN.Obj.device_type == 10584 && !string.IsNullOrEmpty(selectedSN.Obj.barcode) && selectedSN.Obj.barcode.Substring(1, 5).Equals("PY5E0")) || selectedSN.Obj.device_name.Equals("OVP-Y5E"))
                {
                    // IO is enabled again for type 10584 when characters 2 to 6 of the barcode
                    // equal the listed code, or for any type whose device_name equals the listed
                    // name.
                    GobalData.MainForm.ioConfigToolStripMenuItem.Enabled = true;
                }

                // The liquid crystal configuration item starts disabled and is enabled only for
                // the matching barcode or name below, under the same Substring and null
                // conditions.
                GobalData.MainForm.liquidConfigurationToolStripMenuItem.Enabled = false;
                //11608 (OF) license判断 支持液晶屏配置
                if ((selectedSN.Obj.device_type == 11608 && !string.IsNullOrEmpty(selectedSN.Obj.barcode) && selectedSN.Obj.barcode.Substring(1, 5).Equals("0Y1SW")) || selectedSN.Obj.device_name.Equals("BX-Y1SW"))
                {
                    // The device_name match enables the liquid crystal item for any type. The
                    // barcode match applies only to 11608.
                    GobalData.MainForm.liquidConfigurationToolStripMenuItem.Enabled = true;
                }

                if (selectedSN.Obj.device_type == 8792)
                {
                    // 8792 lies in the range branch but is not in the IO list, so only JTC is
                    // turned back on after the reset, not IO.
                    GobalData.MainForm.setJtcToolStripMenuItem.Enabled = true;
                }

                if (selectedSN.Obj.device_type == 8280 || selectedSN.Obj.device_type == 8536)
                {
                    // The range branch enabled sensor configuration for these two types, and this
                    // block turns it off again.
                    GobalData.MainForm.sensorConfigToolStripMenuItem.Enabled = false;
                }

                if (selectedSN.Obj.device_type == 11096)
                {
                    GobalData.MainForm.setOutputTypeToolStripMenuItem.Enabled = true;
                    // 11096 lies in 8280 to 42768. Like 10584, it regains output type, work mode
                    // and input video after the range branch disabled them.
                    GobalData.MainForm.setWorkModeToolStripMenuItem.Enabled = true;

                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;
                }

                // The switch-disk item depends only on the application setting, not on the card
                // type.
                if (GobalData.AppSoftConfigInfo.MaterialCertificate)
                {
                    GobalData.MainForm.switchDiskToolStripMenuItem.Enabled = false;
                }
                else
                {
                    GobalData.MainForm.switchDiskToolStripMenuItem.Enabled = true;
                }

                // 32768 re-enables video and input video after the range branch has disabled them.
                if (selectedSN.Obj.device_type == 32768)
                {
                    GobalData.MainForm.videoToolStripMenuItem.Enabled = true;
                    GobalData.MainForm.inputVideoToolStripMenuItem.Enabled = true;
                }

                // 11864 is listed among the IO-capable types above but has most sensors turned off
                // here, after that block ran.
                if (selectedSN.Obj.device_type == 11864)         //特殊处理
                {
                    // IO and JTC from the block above stay enabled for 11864. Only the sensor
                    // items listed here are withdrawn, together with the water item the range
                    // branch had left off.
                    GobalData.MainForm.noiseToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.liquidToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.waterToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm25ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.pm10ToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windDirectionToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.windSpeedToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.atmospPressureToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.negativeOxygenIonsToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.illuminationToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.tSPToolStripMenuItem.Enabled = false;
                    GobalData.MainForm.rainfallToolStripMenuItem.Enabled = false;
                }

                //比较两个区域大小是否相同，如果相同则不变
                if (OldSelectedScreenNode != null)
                {
                    // The screen counts as changed only when its unique_identifier differs.
                    // Picking a program or item of the current screen keeps MainForm.ScreenNode
                    // and skips the preview rebuild.
                    if (!OldSelectedScreenNode.Obj.unique_identifier.Equals(selectedSN.Obj.unique_identifier))
                    {
                        // A DisplayKey of 0 means this screen has no preview yet. OnInitDesignForm
                        // assigns one, and every program is then registered with its play mode.
                        if (selectedSN.DisplayKey == 0)
                        {
                            // OnInitDesignForm runs before the loop, because every LedScreen call
                            // below reads selectedSN.DisplayKey.
                            GobalData.MainForm.TopView.OnInitDesignForm(selectedSN);
                            foreach (AbstractTreeNode atn in selectedSN.Children)
                            {
                                // Children that are not ProgramInfoNode are skipped. Programs are
                                // registered in Children order, each followed at once by its play
                                // mode.
                                if (atn is ProgramInfoNode)
                                {
                                    ProgramInfoNode pInfo = (ProgramInfoNode)atn;
                                    LedScreen.AddProgram(selectedSN.DisplayKey, pInfo.Obj.unique_identifier);
                                    LedScreen.SetProgramPlayMode(selectedSN.DisplayKey, pInfo.Obj.unique_identifier, pInfo.Obj.play_mode, pInfo.Obj.play_time, pInfo.Obj.play_second);

                                    // Border objects are rebuilt only when cross_flag is 1, and
                                    // only for border nodes whose association_panel equals the
                                    // program's own identifier.
                                    if (selectedSN.Obj.cross_flag == 1)
                                    {
                                        // Only BroderNode children of the program are examined, by
                                        // index rather than foreach.
                                        for (int i = 0; i < pInfo.Children.Count; i++)
                                        {
                                            if (pInfo.Children[i] is BroderNode)
                                            {
                                                BroderNode bn = (BroderNode)pInfo.Children[i];
                                                if (bn.Obj.association_panel.Equals(pInfo.Obj.unique_identifier))
                                                {
                                                    foreach (BroderUnitType unit in bn.Obj.broder_unit)
                                                    {
                                                        // The converted border file name is the source file
                                                        // name plus "_" plus the border width, placed under
                                                        // image\border\convert. For example, a source
                                                        // "a.png" with border_w 8 becomes "a_8".
                                                        string fileName = Path.GetFileNameWithoutExtension(unit.file_path);
                                                        fileName = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + fileName + "_" + unit.border_w;
                                                        string file_path = unit.file_path;
                                                        file_path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + Path.GetFileNameWithoutExtension(unit.file_path) + "_" + unit.border_w;

                                                        // A converted border is generated only once and
                                                        // reused from disk afterwards. A conversion of size
                                                        // 64 by border_w is written only when the file is
                                                        // missing.
                                                        if (!File.Exists(file_path))
                                                        {
                                                            Bitmap bitMap;
                                                            bitMap = FormPublicMethod.OnConvertPicture(unit.file_path, new Size(64, unit.border_w), 0);
                                                            // Backslashes are replaced with the platform
                                                            // separator before saving; on Windows this changes
                                                            // nothing. The bitmap is disposed straight after
                                                            // saving, so no image handle stays open per border
                                                            // unit.
                                                            bitMap.Save(file_path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                                            bitMap.Dispose(); bitMap = null;
                                                        }

                                                        // display_speed is passed with an offset of 8, so
                                                        // speed 0 is sent to the preview as 8.
                                                        LedScreen.AddBolderObj(selectedSN.DisplayKey, pInfo.Obj.unique_identifier, "", file_path, "", unit.display_effects, unit.display_speed + 8, 4, pInfo.Obj.broder_enable);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // MainForm.ScreenNode changes only after the new screen's preview is
                        // built. OldSelectedScreenNode was captured before this, so the comparison
                        // above is against the screen shown before this click.
                        GobalData.MainForm.ScreenNode = selectedSN;
                    }
                }
                else
                {
                    // With no previous screen, the preview is built only when area loading has
                    // finished. MainForm.ScreenNode is assigned either way.
                    if (selectedSN.DisplayKey <= 0)
                    {
                        // This branch tests DisplayKey <= 0, while the branch above tests == 0, so
                        // here a negative key also triggers the build.
                        if (GobalData.MainForm.LoadAreaFinish)
                        {
                            GobalData.MainForm.TopView.OnInitDesignForm(selectedSN);
                            // This registration loop repeats the one above line for line. A change
                            // to program or border registration has to be made in both places.
                            foreach (AbstractTreeNode atn in selectedSN.Children)
                            {
                                if (atn is ProgramInfoNode)
                                {
                                    ProgramInfoNode pInfo = (ProgramInfoNode)atn;
                                    LedScreen.AddProgram(selectedSN.DisplayKey, pInfo.Obj.unique_identifier);
                                    LedScreen.SetProgramPlayMode(selectedSN.DisplayKey, pInfo.Obj.unique_identifier, pInfo.Obj.play_mode, pInfo.Obj.play_time, pInfo.Obj.play_second);

                                    if (selectedSN.Obj.cross_flag == 1)
                                    {
                                        for (int i = 0; i < pInfo.Children.Count; i++)
                                        {
                                            if (pInfo.Children[i] is BroderNode)
                                            {
                                                BroderNode bn = (BroderNode)pInfo.Children[i];
                                                if (bn.Obj.association_panel.Equals(pInfo.Obj.unique_identifier))
                                                {
                                                    foreach (BroderUnitType unit in bn.Obj.broder_unit)
                                                    {
                                                        string fileName = Path.GetFileNameWithoutExtension(unit.file_path);
                                                        fileName = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + fileName + "_" + unit.border_w;
                                                        string file_path = unit.file_path;
                                                        file_path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\" + Path.GetFileNameWithoutExtension(unit.file_path) + "_" + unit.border_w;

                                                        if (!File.Exists(file_path))
                                                        {
                                                            Bitmap bitMap;
                                                            bitMap = FormPublicMethod.OnConvertPicture(unit.file_path, new Size(64, unit.border_w), 0);
                                                            bitMap.Save(file_path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                                            bitMap.Dispose(); bitMap = null;
                                                        }

                                                        LedScreen.AddBolderObj(selectedSN.DisplayKey, pInfo.Obj.unique_identifier, "", file_path, "", unit.display_effects, unit.display_speed + 8, 4, pInfo.Obj.broder_enable);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The assignment runs even when the preview was not built because areas were
                    // still loading.
                    GobalData.MainForm.ScreenNode = selectedSN;
                }

                // MainForm.ScreenNode equals selectedSN unless the previous screen had the same
                // identifier. In that case it is the node object already stored there.
                GobalData.MainForm.TopView.OnIsShowScreen(GobalData.MainForm.ScreenNode);

                // The zoom factor is truncated to an int percentage. It must lie within the track
                // bar's Minimum and Maximum, or setting Value throws and the rest of this handler
                // is skipped.
                GobalData.MainForm.MiddleView.zoomTrackBar.Value = (int)selectedSN.Obj.zoom_times;
                // The label shows the truncated value, so zoom_times 150.7 puts the bar at 150 and
                // the label reads "150%".
                GobalData.MainForm.MiddleView.zoomLabel.Text = GobalData.MainForm.MiddleView.zoomTrackBar.Value + "%";

                // Screens in the connection-bound state have their communication buttons disabled
                // after everything above has set them.
                if (GobalData.MainForm.ScreenNode.Obj.binding_status == (int)ControllerBindState.ConnectionBindState)
                {
                    // binding_status and potocol_version are read from MainForm.ScreenNode, the
                    // node just shown, not from selectedSN.
                    GobalData.MainForm.OnResetComButtonEnable(false, GobalData.MainForm.ScreenNode.Obj.potocol_version);//绑定卡 禁用通讯按钮
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message goes into the log, so the stack trace is not recorded. The tree
                // keeps the new selection while panels and buttons stay in their partly updated
                // state.
                logger.ErrorFormat("OnAfterSelect >> ERROR>{0:s}", ex.Message);
            }
        }
    }
}
