/*
 * Handles the program tree's drag-and-drop moves, paints its nodes by hand, loads the border
 * images, and builds the tree panel's controls. The tree has groups at level 0, screens at level
 * 1, program areas at level 2 and their content at level 3. Each move changes the model nodes kept
 * in each TreeNode's Tag and the TreeNode itself together, so both trees keep the same order.
 * After a move the main form is asked to refresh the area's order. Border images go into the
 * shared GobalData.BroderImages, and their names are returned in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using log4net;

using Alrerel.DynamicallyPre;

namespace LedshowYQ.UtilsView
{
    public partial class TreePanelView : UserControl
    {
        /// <summary>
        /// One logger shared by every instance; drag-drop and border loading report errors through
        /// it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(TreePanelView));
        delegate void LoadArea(Model.AbstractTreeNode node, Model.ProgramInfoNode pin, Model.ScreenNode screenSN);
        delegate void LoadPrintArea(Model.AbstractTreeNode node, Model.ProgramInfoNode pin, bool isCheckFileExist, TreeNode spnTN, bool copyFile);

        /// <summary>
        /// 传感器分区 physicalType 的取值
        /// </summary>
        enum SensorType
        {
            /// <summary>
            /// Members match the physicalType codes. Codes 3 and 4 have no member, so casting
            /// either one gives an unnamed enum value.
            /// </summary>
            Temperature = 0,
            Humidity = 1,
            Noise = 2,
            Water = 5,
            Liquid = 6,
            WindSpeed = 7,
            WindDirection = 8,
            AtmosphericPressure = 9,
            PM25 = 10,
            PM10 = 11,
            Illumination = 12,
            NegativeOxygenIons = 13,
            TSP = 14,
            Rainfall = 15,
            WindPower = 16,
            CarbonDioxide = 17
        }

        /// <summary>
        /// 双击树节点：发送当前屏的节目
        /// </summary>
        private void OnTreeDouble(object sender, EventArgs e)
        {
            // Passes the same sender and event args to the main form's upload handler, so a
            // double-click acts like its upload action.
            GobalData.MainForm.OnUploadDoubleClick(sender, e);
        }
        
        private void OnTreeViewDragDrop(object sender, DragEventArgs e)
        {
            try
            {

                // The drag event gives screen coordinates. They are turned into the tree's client
                // coordinates before looking up the node under the pointer.
                Point point = this.programTreeView.PointToClient(new Point(e.X, e.Y));
                TreeNode targetTreeNode = this.programTreeView.GetNodeAt(point);
                // Each TreeNode's Tag holds its model node. The steps below change both sides so
                // they stay in step.
                Model.AbstractTreeNode targetTreeItem = (Model.AbstractTreeNode)targetTreeNode.Tag;

                TreeNode draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                Model.AbstractTreeNode draggedTreeItem = (Model.AbstractTreeNode)draggedNode.Tag;

                // Groups and screens can never be dragged, and nothing can be dropped on a group.
                if (draggedNode.Level == 0 || draggedNode.Level == 1 || targetTreeNode.Level == 0)
                    return;

                // Dropping a node on itself or on one of its own descendants is ignored.
                // ContainsNode is true when the dragged node is an ancestor of the target.
                if (!draggedNode.Equals(targetTreeNode) && !ContainsNode(draggedNode, targetTreeNode))
                {
                    if (e.Effect == DragDropEffects.Move)
                    {
                        if (draggedTreeItem == null) return; //不能剪切节组和屏幕

                        // A level-2 node is an area; its Tag is read as a ProgramInfoNode.
                        if (draggedNode.Level == 2) //拖动是分区
                        {
                            if (targetTreeNode.Level == 1) //目标是 屏幕
                            {
                                Model.ScreenNode screenSN = (Model.ScreenNode)targetTreeNode.Tag;
                                Model.ProgramInfoNode pin = (Model.ProgramInfoNode)draggedNode.Tag;

                                // An area moved to another screen takes that screen's device type,
                                // written in decimal as a pasted program's is.
                                pin.Obj.DeviceType = screenSN.Obj.device_type.ToString();
                                // The program leaves its screen's programs and tree node for the
                                // target screen's, after their last program.
                                if (draggedTreeItem.Parent != null)
                                {
                                    draggedTreeItem.Parent.RemoveChildNode(draggedTreeItem);
                                }
                                pin.Parent = targetTreeItem;
                                targetTreeItem.Children.Add(pin);
                                draggedNode.Remove();
                                targetTreeNode.Nodes.Add(draggedNode);
                            }
                            else if (targetTreeNode.Level == 2) //目标是 分区
                            {
                                Model.ScreenNode screenSN = (Model.ScreenNode)targetTreeNode.Parent.Tag;
                                Model.ProgramInfoNode pin = (Model.ProgramInfoNode)draggedNode.Tag;

                                pin.Obj.DeviceType = screenSN.Obj.device_type.ToString();

                                // Dropping an area on another screen's area puts it under that
                                // area's screen, before it, so the two become siblings.
                                if (draggedTreeItem.Parent != null && draggedTreeItem.Parent != targetTreeItem.Parent)
                                {
                                    draggedTreeItem.Parent.RemoveChildNode(draggedTreeItem);
                                    draggedNode.Remove();
                                    targetTreeItem.Parent.Children.Insert(targetTreeItem.Parent.Children.IndexOf(targetTreeItem), pin);
                                    targetTreeNode.Parent.Nodes.Insert(targetTreeNode.Index, draggedNode);
                                }
                                // When both areas share a screen, nothing is moved and their order
                                // stays as it was. Parent is set to the value it already had.
                                pin.Parent = targetTreeItem.Parent;
                            }
                            else
                            {
                                return; //不允许其他操作
                            }
                        }
                        else if (draggedNode.Level == 3) //拖动是节目
                        {
                            // The source area and screen come from the dragged node's parent and
                            // grandparent, read before anything is moved.
                            Model.ProgramInfoNode srcpin = (Model.ProgramInfoNode)draggedNode.Parent.Tag;
                            Model.ScreenNode srcScreenSn = (Model.ScreenNode)draggedNode.Parent.Parent.Tag;

                            if (targetTreeNode.Level == 2) //目标是 分区
                            {
                                #region
                                Model.ProgramInfoNode pin = (Model.ProgramInfoNode)targetTreeNode.Tag;
                                // Content may only be dropped on the area that already holds it,
                                // checked by comparing unique_identifier. In effect this moves the
                                // content to the front of its own area.
                                if (!srcpin.Obj.unique_identifier.Equals(pin.Obj.unique_identifier))
                                {
                                    return; //不允许从一个节目的分区拖动到另一个节目的分区
                                }

                                if (draggedTreeItem.Parent != null)
                                {
                                    logger.InfoFormat("OnTreeViewDragDrop >>Group>{0:s} remove draggedTreeItem>{1:s}",
                                        draggedTreeItem.Parent, draggedTreeItem);
                                    draggedTreeItem.Parent.RemoveChildNode(draggedTreeItem);
                                    // The content's preview object on the source screen is dropped
                                    // here. For pictures, text and videos it is added again below
                                    // at the same geometry.
                                    LedScreen.DeleteActiveObj(srcScreenSn.DisplayKey);

                                }
                                draggedTreeItem.Parent = targetTreeItem;
                                if (targetTreeItem != null)
                                {
                                    // Content goes to index 0 of the model's children, matching
                                    // the tree insert at index 0 further down.
                                    targetTreeItem.Children.Insert(0, draggedTreeItem);
                                }

                                Model.ScreenNode screenSN = (Model.ScreenNode)targetTreeNode.Parent.Tag;
                                string uniqueId = "";
                                if (draggedNode.Tag is Model.PictureNode)
                                {
                                    Model.PictureNode pn = (Model.PictureNode)draggedNode.Tag;
                                    // window_type 1 is added back as a picture object and
                                    // window_type 3 as a text object; other window types are not
                                    // added back. Corners are (x, y) and (x+w, y+h), and
                                    // transparency is a percentage: x=10, w=100, y=20, h=40 and
                                    // transparency 80 give (10,20) to (110,60) at 0.8f.
                                    if (pn.Obj.window_type == 1)
                                    {
                                        LedScreen.AddPicObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pn.Obj.unique_identifier, pn.Obj.x, pn.Obj.y, pn.Obj.x + pn.Obj.w, pn.Obj.y + pn.Obj.h, (float)(pn.Obj.transparency / 100d), pn.Obj.z_order, pn.Obj.name);
                                        uniqueId = pn.Obj.unique_identifier;
                                    }
                                    else if (pn.Obj.window_type == 3)
                                    {
                                        LedScreen.AddTxtObj(screenSN.DisplayKey, pin.Obj.unique_identifier, pn.Obj.unique_identifier, pn.Obj.x, pn.Obj.y, pn.Obj.x + pn.Obj.w, pn.Obj.y + pn.Obj.h, (float)(pn.Obj.transparency / 100d), pn.Obj.z_order, pn.Obj.name);
                                        uniqueId = pn.Obj.unique_identifier;
                                    }
                                }
                                else if (draggedNode.Tag is Model.VideoNode)
                                {
                                    Model.VideoNode vn = (Model.VideoNode)draggedNode.Tag;
                                    LedScreen.AddVideoObj(screenSN.DisplayKey, pin.Obj.unique_identifier, vn.Obj.unique_identifier, vn.Obj.x, vn.Obj.y, vn.Obj.x + vn.Obj.w, vn.Obj.y + vn.Obj.h, (float)(vn.Obj.transparency / 100d), vn.Obj.z_order, vn.Obj.name, vn.Obj.rotation_mode, vn.Obj.volume_mode);
                                    uniqueId = vn.Obj.unique_identifier;
                                }
                                else if (draggedNode.Tag is Model.TimeNode)
                                {
                                    Model.TimeNode tn = (Model.TimeNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;
                                }
                                else if (draggedNode.Tag is Model.CountDownNode)
                                {
                                    Model.CountDownNode tn = (Model.CountDownNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;
                                }
                                else if (draggedNode.Tag is Model.ClockNode)
                                {
                                    Model.ClockNode tn = (Model.ClockNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;
                                }
                                else if (draggedNode.Tag is Model.SensorNode)
                                {
                                    Model.SensorNode tn = (Model.SensorNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;
                                }
                                else if (draggedNode.Tag is Model.AnimationNode)
                                {
                                    Model.AnimationNode tn = (Model.AnimationNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;

                                }
                                else if (draggedNode.Tag is Model.ColorTextNode)
                                {
                                    Model.ColorTextNode tn = (Model.ColorTextNode)draggedNode.Tag;
                                    uniqueId = tn.Obj.unique_identifier;
                                }

                                draggedNode.Remove();
                                targetTreeNode.Nodes.Insert(0, draggedNode);

                                // The main form re-reads the area's children to rebuild its
                                // layering order. This must come after both inserts.
                                GobalData.MainForm.OnRefreshAreaOrderByTreeNode(pin);

                                #endregion
                            }
                            else if (targetTreeNode.Level == 3) //目标是 节目
                            {
                                #region
                                if (draggedTreeItem.Parent != null)
                                {
                                    logger.InfoFormat("OnTreeViewDragDrop >>Group>{0:s} remove draggedTreeItem>{1:s}",
                                        draggedTreeItem.Parent, draggedTreeItem);
                                    // The item leaves its old parent first, so the count and
                                    // IndexOf below are taken on a list without it.
                                    draggedTreeItem.Parent.RemoveChildNode(draggedTreeItem);
                                }
                                draggedTreeItem.Parent = targetTreeItem.Parent;
                                if (targetTreeItem != null)
                                {
                                    // With two or fewer siblings, dragging down appends to the end
                                    // and dragging up inserts at the target's place, as does dropping
                                    // on a node at the same index.
                                    if (targetTreeItem.Parent.Children.Count <= 2)
                                    {
                                        // Indexes are compared before anything is removed. With
                                        // two siblings A at 0 and B at 1, dropping A on B appends
                                        // A to give B, A. Dropping B on A inserts B at 0, which
                                        // also gives B, A.
                                        if (draggedNode.Index < targetTreeNode.Index)
                                        {
                                            targetTreeItem.Parent.Children.Add(draggedTreeItem);
                                            draggedNode.Remove();
                                            targetTreeNode.Parent.Nodes.Add(draggedNode);

                                        }
                                        else if (draggedNode.Index > targetTreeNode.Index)
                                        {
                                            // The tree index of the target is used as the model
                                            // index, which works while the area's children line up
                                            // with its tree nodes.
                                            targetTreeItem.Parent.Children.Insert(targetTreeNode.Index, draggedTreeItem);
                                            draggedNode.Remove();
                                            targetTreeNode.Parent.Nodes.Insert(targetTreeNode.Index, draggedNode);

                                        }
                                        else
                                        {
                                            draggedNode.Remove();
                                            targetTreeItem.Parent.Children.Insert(targetTreeItem.Parent.Children.IndexOf(targetTreeItem), draggedTreeItem);
                                            targetTreeNode.Parent.Nodes.Insert(targetTreeNode.Index, draggedNode);
                                        }
                                    }
                                    else
                                    {
                                        // With more than two siblings the content lands beside the
                                        // target in the model (whose children also hold borders and
                                        // audio) and in the tree alike: after it when dragged down,
                                        // before it when dragged up.
                                        int after = draggedNode.Parent == targetTreeNode.Parent && draggedNode.Index < targetTreeNode.Index ? 1 : 0;
                                        // Worked example for a same-area move: dragged at 1 and
                                        // target at 3 give after = 1. Removing the dragged node
                                        // shifts the target to 2, so inserting at 3 lands right
                                        // behind it. Dragged at 3 and target at 1 give after = 0,
                                        // so it is inserted at 1, right before the target.
                                        draggedNode.Remove();
                                        targetTreeItem.Parent.Children.Insert(targetTreeItem.Parent.Children.IndexOf(targetTreeItem) + after, draggedTreeItem);
                                        targetTreeNode.Parent.Nodes.Insert(targetTreeNode.Index + after, draggedNode);
                                    }
                                }

                                //刷新界面
                                GobalData.MainForm.OnRefreshAreaOrderByTreeNode((Model.ProgramInfoNode)targetTreeNode.Parent.Tag);

                                #endregion
                            }
                            else
                            {
                                return; //不允许其他操作
                            }

                        }

                        // Logged only for moves that got through every check; the early returns
                        // above skip these lines.
                        logger.InfoFormat("OnTreeViewDragDrop >> draggedTreeItem>{0:s}", draggedTreeItem);
                        logger.InfoFormat("OnTreeViewDragDrop >> targetTreeItem>{0:s}", targetTreeItem);
                    }
                    else if (e.Effect == DragDropEffects.Copy)
                    {
                        // Copy clones only the tree node under the target. No model node is added
                        // and no refresh is asked for.
                        targetTreeNode.Nodes.Add((TreeNode)(draggedNode.Clone()));
                    }

                    // Selects the dragged node, which after a copy is the original rather than the
                    // clone. The target is expanded so the moved or copied node shows.
                    this.programTreeView.SelectedNode = draggedNode;
                    targetTreeNode.Expand();

                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while moving is logged by message only. Steps already done
                // before it stay done.
                logger.ErrorFormat("OnTreeViewDragDrop >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Returns true when node1 is an ancestor of node2 at any depth. It is false when they are
        /// the same node or node1 is below node2.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            // Reaching a root without meeting node1 ends the walk with false.
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;

            // Climbs one level per call. For content under an area under a screen, asking about
            // the screen takes two calls to find it.
            return ContainsNode(node1, node2.Parent);
        }

        /// <summary>
        /// Paints each node in place of the default drawing. Selected is tested before Focused, so
        /// a node that is both uses the selected colors.
        /// </summary>
        private void OnTreeViewDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Color ForeColor;
            Color BackColor;
            if ((e.State & TreeNodeStates.Selected) > 0)
            {
                ForeColor = Color.DarkOrange;
                BackColor = Color.DimGray; // 单击任意节点絵的背景色
            }
            else if ((e.State & TreeNodeStates.Focused) > 0)
            {
                ForeColor = Color.Lime;
                BackColor = Color.Gray; // 任意节点在单击处于焦点时的背景色
            }
            else
            {
                ForeColor = this.programTreeView.ForeColor;
                BackColor = this.programTreeView.BackColor;     // 没有焦点之后默认颜色
            }
            // The background runs from the node's left edge to the control's right edge (Width
            // minus X), so a highlight fills the rest of the row and not just the text.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), new Rectangle(e.Bounds.Location, new Size(this.programTreeView.Width - e.Bounds.X, e.Bounds.Height)));

            // The text is drawn 2 pixels below the row top in the tree's own font.
            e.Graphics.DrawString(e.Node.Text, this.programTreeView.Font, new SolidBrush(ForeColor), e.Bounds.X, e.Bounds.Y + 2);
        }

        /// <summary>
        /// 初始化 边框样式名称与图片
        /// </summary>
        /// <returns></returns>
        internal List<string> InitBorderStyle()
        {
            try
            {
                // On any error the method returns null, but images loaded before the failure stay
                // in GobalData.BroderImages.
                List<string> Borderlist = new List<string>();

                // libgdiplus opens the files itself and does not read '\' as a separator
                string path = (AppDomain.CurrentDomain.BaseDirectory + "image\\border\\").Replace('\\', Path.DirectorySeparatorChar);

                DirectoryInfo root = new DirectoryInfo(path);
                // Only the number of files is used. The images loaded below are named by index and
                // not taken from the file list.
                FileInfo[] files = root.GetFiles("*.*");

                Bitmap borderImg = new Bitmap(64, 8);
                string borderPath = "";

                for (int i = 0, j = files.Length; i < j; i++)
                {
                    // Looks for files named "M8_" plus the index with no extension. Three files in
                    // the folder load M8_0, M8_1 and M8_2, and a missing one throws and ends the
                    // load.
                    borderPath = path + "M8_" + i;
                    borderImg = (Bitmap)Bitmap.FromFile(borderPath);
                    // Each call appends to the shared list, so image i pairs with the name "8_" +
                    // i returned at the same position.
                    GobalData.BroderImages.Add(borderImg);
                    Borderlist.Add("8_" + i);
                }
                return Borderlist;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
                // Callers get null, not an empty list, when the folder or an image cannot be read.
                return null;
            }
        }

        /// <summary>
        /// Releases the components container, which owns the image list, then lets the base control
        /// dispose the rest.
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
        /// Creates the tree view and an image list read from the embedded resource stream. The 49
        /// images are named by index so nodes can choose them by key. It also wires the tree's
        /// select, double-click, key, click and mouse-down handlers, and sets the font, size and
        /// anchoring of the tree and the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreePanelView));
            this.programTreeView = new TreeView();
            this.areaImageList = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // programTreeView
            // 
            this.programTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.programTreeView.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.programTreeView.Location = new Point(6, 7);
            this.programTreeView.Margin = new Padding(4, 5, 4, 5);
            this.programTreeView.Name = "programTreeView";
            this.programTreeView.Size = new Size(328, 799);
            this.programTreeView.TabIndex = 0;
            this.programTreeView.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
            this.programTreeView.DoubleClick += new EventHandler(this.OnTreeDouble);
            this.programTreeView.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
            this.programTreeView.MouseClick += new MouseEventHandler(this.OnMouseClick);
            this.programTreeView.MouseDown += new MouseEventHandler(this.OnTreeViewMouseDown);
            // 
            // areaImageList
            // 
            this.areaImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("areaImageList.ImageStream")));
            this.areaImageList.TransparentColor = Color.Transparent;
            this.areaImageList.Images.SetKeyName(0, "group");
            this.areaImageList.Images.SetKeyName(1, "online_screen");
            this.areaImageList.Images.SetKeyName(2, "offline_screen");
            this.areaImageList.Images.SetKeyName(3, "unchecked");
            this.areaImageList.Images.SetKeyName(4, "checked");
            this.areaImageList.Images.SetKeyName(5, "program");
            this.areaImageList.Images.SetKeyName(6, "picture");
            this.areaImageList.Images.SetKeyName(7, "subtitle");
            this.areaImageList.Images.SetKeyName(8, "video");
            this.areaImageList.Images.SetKeyName(9, "time");
            this.areaImageList.Images.SetKeyName(10, "dial");
            this.areaImageList.Images.SetKeyName(11, "lunar");
            this.areaImageList.Images.SetKeyName(12, "timer");
            this.areaImageList.Images.SetKeyName(13, "Temperature");
            this.areaImageList.Images.SetKeyName(14, "humidity");
            this.areaImageList.Images.SetKeyName(15, "noise");
            this.areaImageList.Images.SetKeyName(16, "water");
            this.areaImageList.Images.SetKeyName(17, "liquid");
            this.areaImageList.Images.SetKeyName(18, "weather");
            this.areaImageList.Images.SetKeyName(19, "calendar");
            this.areaImageList.Images.SetKeyName(20, "sensor");
            this.areaImageList.Images.SetKeyName(21, "light.png");
            this.areaImageList.Images.SetKeyName(22, "Font.bmp");
            this.areaImageList.Images.SetKeyName(23, "db");
            this.areaImageList.Images.SetKeyName(24, "share.png");
            this.areaImageList.Images.SetKeyName(25, "hd_video");
            this.areaImageList.Images.SetKeyName(26, "camera");
            this.areaImageList.Images.SetKeyName(27, "colorful sub");
            this.areaImageList.Images.SetKeyName(28, "animation");
            this.areaImageList.Images.SetKeyName(29, "pm25");
            this.areaImageList.Images.SetKeyName(30, "pm10");
            this.areaImageList.Images.SetKeyName(31, "wind speed");
            this.areaImageList.Images.SetKeyName(32, "wind direction");
            this.areaImageList.Images.SetKeyName(33, "atmospPressure");
            this.areaImageList.Images.SetKeyName(34, "dynamic");
            this.areaImageList.Images.SetKeyName(35, "illumination");
            this.areaImageList.Images.SetKeyName(36, "offlineerror.png");
            this.areaImageList.Images.SetKeyName(37, "onlineerror.png");
            this.areaImageList.Images.SetKeyName(38, "voice");
            this.areaImageList.Images.SetKeyName(39, "资源 4.png");
            this.areaImageList.Images.SetKeyName(40, "cross.png");
            this.areaImageList.Images.SetKeyName(41, "notification");
            this.areaImageList.Images.SetKeyName(42, "fylz.png");
            this.areaImageList.Images.SetKeyName(43, "tsp.png");
            this.areaImageList.Images.SetKeyName(44, "json.png");
            this.areaImageList.Images.SetKeyName(45, "ppt.png");
            this.areaImageList.Images.SetKeyName(46, "rainfall.png");
            this.areaImageList.Images.SetKeyName(47, "windpower.png");
            this.areaImageList.Images.SetKeyName(48, "co2.png");
            // 
            // TreePanelView
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.programTreeView);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "TreePanelView";
            this.Size = new Size(315, 813);
            this.ResumeLayout(false);
        }
    }
}
