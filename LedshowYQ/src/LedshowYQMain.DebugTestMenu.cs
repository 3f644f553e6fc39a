/*
 * Event handlers on the main form that reorder items in the program tree and run device commands
 * from the menus. OnMoveDown moves the selected tree node one place down and applies the same move
 * to the list of model children behind it. It then refreshes the area order, the selection and the
 * state of the down button. Most other handlers wrap the form's ScreenNode in a ScreenSendInfo and
 * check its protocol version. They then call a second-generation network function using the
 * configured login user and password, and report or print the return code. Every handler catches
 * exceptions and logs only the message text.
 */
using LedshowCommand;
using LedshowYQ.GlobalView;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.BrireLix;
using Alrerel.DynamicallyPre;
using Alrerel.Xml;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UIA.Utils;
using Alrerel.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ledshow.Controller;
using Control = System.Windows.Forms.Control;
using Screen = System.Windows.Forms.Screen;
using Ledshow.CRC;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using FontFamily = System.Drawing.FontFamily;
using MessageBox = System.Windows.Forms.MessageBox;

namespace LedshowYQ
{
    /// <summary>
    /// 主界面
    /// </summary>
    public partial class LedshowYQMain : Form, IMessageFilter
    {
        #region Function

        /// <summary>
        /// 向下移动节目/单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoveDown(Object sender, MouseEventArgs e)
        {
            // Any exception goes to the catch below, which logs it and enables the form again.
            try
            {
                // Keeps the form disabled while the tree and model are being changed, so clicks
                // made during the move are not handled halfway through. It is enabled again at the
                // end of the try block or in the catch.
                this.Enabled = false;
                logger.Info("down: " + DateTime.Now.ToString());

                // 获取当前选中节点
                TreeNode currentNode = this.LeftView.treePanelView.programTreeView.SelectedNode;
                // Read before any node is removed. The level-2 branch uses it to detach the
                // selected model node from its parent.
                AbstractTreeNode SelectNodeCopy = this.LeftView.treePanelView.SelectNode;
                if (null != currentNode)
                {
                    // Starts as an empty placeholder. It is only replaced by a real clone when a
                    // move happens; otherwise currentNode still points at the original node.
                    TreeNode cloneNode = new TreeNode();
                    // 判断当前节点是否为节目节点,如果是节目节点需要比较一下节目节点是不是最后一个节点
                    if (0 == currentNode.Level)
                    {

                        // A top-level node that is already last stays where it is. For example,
                        // with three top-level nodes, index 2 does not move.
                        if (currentNode.Index == this.LeftView.treePanelView.programTreeView.Nodes.Count - 1)
                        {//节目节点是最后一个节点          
                        }
                        else
                        {// 不是最后一个节目节点， 将该节点下移一个节点
                            // A move is done by inserting a clone after the next sibling and then
                            // removing the original. For example, with A, B, C and A moving: B has
                            // index 1, the clone goes to index 2 (A, B, A', C), and removing A
                            // leaves B, A', C.
                            cloneNode = (TreeNode)currentNode.Clone();
                            this.LeftView.treePanelView.programTreeView.Nodes.Insert(currentNode.NextNode.Index + 1, cloneNode);

                            currentNode.Remove();
                            // From here on currentNode is the clone, so the selection, the area
                            // refresh and the button state below all refer to the node at its new
                            // place.
                            currentNode = cloneNode;
                        }
                    }
                    else if (0 != currentNode.Level)
                    {// 单元节点 将该节点下移一个节点
                        // The clone is made before the last-child check. It is only inserted when
                        // the node has a next sibling.
                        cloneNode = (TreeNode)currentNode.Clone();
                        // Holds the tree index for now. In the item branch it is replaced by the
                        // index found in the model list, when the search finds a match.
                        int OrgIndex = currentNode.Index;

                        // A child that is already last among its siblings is not moved.
                        if (currentNode.Index == currentNode.Parent.Nodes.Count - 1)
                        {//单元节点是最后一个节点                      
                        }
                        else
                        {
                            // The clone is inserted after the next sibling while the original is
                            // still present. Because of this, NextNode on the next line is still
                            // the original neighbour at its old index.
                            currentNode.Parent.Nodes.Insert(currentNode.NextNode.Index + 1, cloneNode);
                            // For children X, Y, Z with X moving, Y has index 1, so insertIndex is
                            // 2. Only the item branch below uses this value, and only when its
                            // search finds no match.
                            int insertIndex = currentNode.NextNode.Index + 1;
                            // A level-2 node has a ProgramInfoNode as its Tag, and its parent's
                            // Tag is read as the ScreenNode that owns it.
                            if (2 == currentNode.Level)
                            {
                                ScreenNode screenNode = (ScreenNode)currentNode.Parent.Tag;
                                ProgramInfoNode programCurrentNode = (ProgramInfoNode)currentNode.Tag;
                                // Both variables read currentNode.Tag, so the Remove below takes
                                // the selected program itself out of the screen's list.
                                ProgramInfoNode programNextNode = (ProgramInfoNode)currentNode.Tag;

                                {
                                    // After the original is removed, the clone's index drops by
                                    // one. X, Y, X', Z becomes Y, X', Z, so the clone is now at
                                    // index 1.
                                    currentNode.Remove();// 删除原来的节点
                                    currentNode = cloneNode;

                                    screenNode.Children.Remove(programNextNode);
                                    // Also detaches the selected model node through its parent,
                                    // using the reference captured before the tree changed.
                                    SelectNodeCopy.Parent.RemoveChildNode(SelectNodeCopy);

                                    // Puts the program back into the screen's list at the clone's
                                    // new tree index, so the model order follows the tree. In the
                                    // example above it goes in at index 1.
                                    screenNode.Children.Insert(cloneNode.Index, programCurrentNode);
                                }


                            }
                            else
                            {
                                #region code logic
                                // Covers every other non-root level. The parent's Tag is read as
                                // the ProgramInfoNode whose Children list holds the item being
                                // moved.
                                ProgramInfoNode programCurrentNode = (ProgramInfoNode)currentNode.Parent.Tag;

                                AbstractTreeNode lastCurrentNode = (AbstractTreeNode)currentNode.Tag;
                                AbstractTreeNode nextNode = (AbstractTreeNode)currentNode.NextNode.Tag;

                                // Finds the selected item in the model list. An entry matches only
                                // when it has the same node type and an equal
                                // Obj.unique_identifier. On a match, OrgIndex becomes i and
                                // insertIndex becomes i + 1. With no match, both keep the values
                                // taken from the tree.
                                for (int i = 0; i < programCurrentNode.Children.Count; i++)
                                {
                                    AbstractTreeNode node = programCurrentNode.Children[i];

                                    // Every branch repeats the same test for one node type. A node
                                    // type without a branch here never matches, so it is moved
                                    // using the tree-derived indices.
                                    if ((node is PictureNode) && (lastCurrentNode is PictureNode))
                                    {
                                        PictureNode lastnode = (PictureNode)node;
                                        PictureNode currenNode = (PictureNode)lastCurrentNode;

                                        // For example, with model children [P1, V1, P2] and V1
                                        // selected, the match is at i = 1. That gives OrgIndex 1
                                        // and insertIndex 2.
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i+0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is VideoNode) && (lastCurrentNode is VideoNode))
                                    {
                                        VideoNode lastnode = (VideoNode)node;
                                        VideoNode currenNode = (VideoNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i+0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is TimeNode) && (lastCurrentNode is TimeNode))
                                    {

                                        TimeNode lastnode = (TimeNode)node;
                                        TimeNode currenNode = (TimeNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i+0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is ClockNode) && (lastCurrentNode is ClockNode))
                                    {
                                        ClockNode lastnode = (ClockNode)node;
                                        ClockNode currenNode = (ClockNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i+0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is CountDownNode) && (lastCurrentNode is CountDownNode))
                                    {
                                        CountDownNode lastnode = (CountDownNode)node;
                                        CountDownNode currenNode = (CountDownNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is SensorNode) && (lastCurrentNode is SensorNode))
                                    {

                                        SensorNode lastnode = (SensorNode)node;
                                        SensorNode currenNode = (SensorNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is DatabaseNode) && (lastCurrentNode is DatabaseNode))
                                    {

                                        DatabaseNode lastnode = (DatabaseNode)node;
                                        DatabaseNode currenNode = (DatabaseNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is ColorTextNode) && (lastCurrentNode is ColorTextNode))
                                    {

                                        ColorTextNode lastnode = (ColorTextNode)node;
                                        ColorTextNode currenNode = (ColorTextNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is DynamicNode) && (lastCurrentNode is DynamicNode))
                                    {
                                        DynamicNode lastnode = (DynamicNode)node;
                                        DynamicNode currenNode = (DynamicNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                    else if ((node is AnimationNode) && (lastCurrentNode is AnimationNode))
                                    {
                                        AnimationNode lastnode = (AnimationNode)node;
                                        AnimationNode currenNode = (AnimationNode)lastCurrentNode;
                                        if (lastnode.Obj.unique_identifier.Equals(currenNode.Obj.unique_identifier))
                                        {
                                            OrgIndex = i + 0;
                                            insertIndex = i + 1;
                                            break;
                                        }
                                    }
                                }
                                // Removing shifts later entries left by one, so inserting at i + 1
                                // afterwards lands just after the entry that used to follow. For
                                // example, [A, B, C] with A moving: removing index 0 gives [B, C],
                                // and inserting at 1 gives [B, A, C].
                                programCurrentNode.Children.RemoveAt(OrgIndex);
                                // The selection still points at the original node at this point,
                                // so its parent's Nodes list is the one that holds it.
                                this.LeftView.treePanelView.programTreeView.SelectedNode.Parent.Nodes.Remove(currentNode);// 删除原来的节点
                                currentNode = cloneNode;
                                // The same object taken out at OrgIndex is put back, so only its
                                // position changes.
                                programCurrentNode.Children.Insert(insertIndex, lastCurrentNode);

                                logger.Info("insertIndex >> down >>" + insertIndex);
                                // Called with the main form's screen DisplayKey once the item list
                                // has been reordered.
                                LedScreen.ObjNext(GobalData.MainForm.ScreenNode.DisplayKey);

                                #endregion
                            }
                        }
                    }
                    // Selects the moved clone. If nothing moved, the original node stays selected.
                    this.LeftView.treePanelView.programTreeView.SelectedNode = currentNode;

                    // A level-2 node carries its own ProgramInfoNode in Tag, while deeper nodes
                    // take it from their parent. A top-level node has no parent, so no area
                    // refresh is done for it.
                    if(currentNode.Level == 2)
                    {
                        ProgramInfoNode programInfoNode  = (ProgramInfoNode)currentNode.Tag;
                        this.OnRefreshAreaOrderByTreeNode(programInfoNode);
                    }
                    else if (null != currentNode.Parent)
                    {
                        ProgramInfoNode programInfoNode = (ProgramInfoNode)currentNode.Parent.Tag;
                        this.OnRefreshAreaOrderByTreeNode(programInfoNode);
                    }

                    // Top-level nodes are counted against the tree's root collection and others
                    // against their parent's children. The down button is disabled exactly when
                    // the node is now last.
                    if (currentNode.Index == (null == currentNode.Parent ? this.LeftView.treePanelView.programTreeView.Nodes : currentNode.Parent.Nodes).Count - 1)
                    {
                        this.downProgramToolStripButton.Enabled = false;
                    }
                    else
                    {
                        this.downProgramToolStripButton.Enabled = true;
                    }
                }
                logger.Info("down: " + DateTime.Now.ToString());
                // The program is marked unsaved even when nothing was moved.
                this.programSaved = false;
                logger.Info("down: " + DateTime.Now.ToString());
                // Blocks the handler's thread for 1000 ms while the form is still disabled. The
                // form only becomes usable again after this pause.
                Thread.Sleep(1000);
                logger.Info("down: " + DateTime.Now.ToString());
                this.Enabled = true;
                logger.Info("down: " + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMoveDown >> ERROR>{0:s}", ex.Message);
                // Enables the form again so that a failed move does not leave it disabled.
                this.Enabled = true;
            }
        }


        /// <summary>
        /// 强制转码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnForceVideoCodecChecked(object sender, System.EventArgs e)
        {
            // Flips the check mark on the clicked menu item, then stores the new state in the
            // application config.
            try
            {
                (sender as System.Windows.Forms.ToolStripMenuItem).Checked = !(sender as System.Windows.Forms.ToolStripMenuItem).Checked;
                    
                // The stored value is read from forceVideoTranscodingToolStripMenuItem, not from
                // sender. It therefore matches the toggle only when that item raised the event.
                GobalData.AppSoftConfigInfo.ForceVideoTranscoding = forceVideoTranscodingToolStripMenuItem.Checked;
                // Turning forced transcoding off shows the localized warning, then calls
                // GobalData.Poem.RemoveAllFile. Turning it on runs GobalData.OnCheckVideoConvert
                // instead.
                if (!forceVideoTranscodingToolStripMenuItem.Checked)
                {
                    MessageBox.Show(this, GobalData.allcatalog.GetString("Screen may be black cause some video formats are not supported by media player, so, suggest you to check it."), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    GobalData.Poem.RemoveAllFile();
                }
                else
                {
                   GobalData.OnCheckVideoConvert();
                }

                // Either choice marks the program as unsaved.
                this.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnForceVideoCodecChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 黑屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearM(object sender, EventArgs e)
        {
            // Logs in, clears the material on the device, then logs out. Only a non-zero return
            // from the clear call shows the localized "fail" message.
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = this.ScreenNode;
                // Uses the configured second-generation user and password directly, with a final
                // argument of 0. Some handlers below prefer GobalData.communicationPwd and choose
                // this argument by device type.
                IntPtr TcpHandle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, 0);
                int nRet = LeshowSecondCommand.NetCommSecondGeneration.only_clear_material_dwhand(TcpHandle);
                // Logout runs before the result is checked, so the session is closed even when the
                // clear call reports failure.
                LeshowSecondCommand.NetCommSecondGeneration.net_logout(TcpHandle);

                if (nRet != 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("fail"));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClearM >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 帮助菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens test.chm from the application's start-up folder. Any exception thrown while
            // opening it is only logged.
            try
            {
                // 打开帮助文件
                Help.ShowHelp(this, Application.StartupPath + "\\test.chm");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("helpToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 修改字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads Dengb.ttf from the settings folder into a private font collection. It then
                // builds a 7.8-point regular font from the collection's first family.
                System.Drawing.Text.PrivateFontCollection myFontCollection = new System.Drawing.Text.PrivateFontCollection();
                myFontCollection.AddFontFile(GobalData.gdata_yb_appsoft_settings_path + "/Dengb.ttf");
                System.Drawing.Font font = new System.Drawing.Font(myFontCollection.Families[0].Name, 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
                // Only the main menu strip and toolStrip1 get the new font; other controls keep
                // their current font.
                this.MainMenuStrip.Font = font;
                this.toolStrip1.Font = font;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("setFontToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// guest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changePwdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The password change is sent in one of two ways depending on the protocol version.
            // nRet stays -1 unless a call reports success, and any value other than 0 shows the
            // localized "fail" message.
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // Second-generation devices get one change_password call carrying the fixed text
                // "guest" and a mode value of 1.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.change_password(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "guest", 1);
                }
                else
                {
                    uint TcpHandle = 0;
                    LedshowCommand.return_type ret = new LedshowCommand.return_type();
                    string Error = "";
                    // Other devices first open a TCP session through cmdUtils.OnTCPAndLogin. If
                    // that fails, nRet stays -1 and the failure message is shown.
                    if (GobalData.cmdUtils.OnTCPAndLogin(ref screenSendInfo, ref TcpHandle, ref ret, true, ref Error))
                    {
                        // Passes "guest" as ASCII bytes with its length in two argument pairs. The
                        // bool result is turned into 0 for true or -1 for false so it fits the
                        // shared check below.
                        nRet = LedNetServerLibAPI.UserChangePassword(TcpHandle, 3, ref ret, 0, Encoding.ASCII.GetBytes("guest"), "guest".Length, Encoding.ASCII.GetBytes("guest"), "guest".Length) ? 0 : -1;
                    }
                }

                if (nRet != 0)
                {
                    MessageBox.Show(GobalData.allcatalog.GetString("fail"));
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("changePwdToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 恢复默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetPwdToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only second-generation devices are handled; for other protocols nothing is sent.
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // The return value of reset_password is stored but not shown to the user.
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.reset_password(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd);
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("resetPwdToolStripMenuItem1_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void tTSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // Activation is sent only when the protocol is second generation and the device
                // type equals 11608. Any other device does nothing.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && ScreenNode.Obj.device_type == 11608)
                {
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.active_tts(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd);
                    // Shows "active ok" for a return of 0 and "active fail" for anything else.
                    MessageBox.Show("active " + (nRet == 0 ? "ok" : "fail"));
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("tTSToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }


        private void tTSTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Sends the same fixed text seven times, changing only the sixth and seventh
                    // arguments between calls. Each call overwrites nRet, so only the last result
                    // is kept, and it is not shown.
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 0, 0, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 1, 0, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 1, 2, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 0, 2, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 0, 2, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 0, 3, 50, 50, 50, 1, 1);

                    nRet = LeshowSecondCommand.NetCommSecondGeneration.add_tts_voice(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "是西亚阿拉伯地区及部分穆斯林国家和穆斯林教徒使用的文字", 1, 0, 4, 50, 50, 50, 1, 1);
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("tTSTestToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void deleteDynamicTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Prefers GobalData.communicationPwd when it is set and falls back to the
                    // configured password otherwise. The final login argument is 2 for device type
                    // 9816 and 0 for all others.
                    IntPtr nTcpHandle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screenSendInfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    // The handle from the login above is passed straight to
                    // delete_save_dynamic_dwhand.
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.delete_save_dynamic_dwhand(nTcpHandle);
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("deleteDynamicTestToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnTLSToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    // Logs in the same way as the handler above: communicationPwd if set,
                    // otherwise the configured password, and mode 2 only for device type 9816.
                    IntPtr nTcpHandle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screenSendInfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                    // The device writes the TLS parameters into this 64-byte buffer.
                    byte[] bParam = new byte[64];
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.get_tls_param_dwhand(nTcpHandle, bParam);
                    // Logs out before decoding, so the handle is no longer needed for the display
                    // step.
                    LeshowSecondCommand.NetCommSecondGeneration.net_logout(nTcpHandle);

                    // Decodes the bytes with the system default encoding and strips every NUL, so
                    // unused buffer space does not show up in the message box.
                    var x = System.Text.Encoding.Default.GetString(bParam).Replace("\0", "");
                    MessageBox.Show(x);
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTLSToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSensorTest(Object sender, EventArgs e)
        {
            // The try block is empty, so this handler has no effect.
            try
            {
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSensorTest >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnGetPlayFileTest(Object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // Asks the device what it is playing: file information and the current play file
                // name. Both are written to the console, not shown in the form.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {// 获取屏卡播放情况
                    // Each buffer is 128 bytes, which holds at most 64 UTF-16 characters after
                    // decoding.
                    byte[] bFileInfo = new byte[128];
                    byte[] bPlayFileName = new byte[128];
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.get_screen_player_file(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, bFileInfo, bPlayFileName);

                    // Decoded as UTF-16. Only the text before the first '\0' is kept, then the
                    // literal text "&#x0;" and one other character are removed.
                    string sFileInfo = Encoding.Unicode.GetString(bFileInfo);
                    var sFileInfoStrArr = sFileInfo.Split('\0');
                    string sFileInfo1 = sFileInfoStrArr[0];
                    sFileInfo1 = sFileInfo1.Replace("&#x0;", "");
                    sFileInfo1 = sFileInfo1.Replace("쳌", "");

                    // The play file name goes through the same decode, cut and clean-up steps as
                    // the file information above.
                    string sPlayFileName = Encoding.Unicode.GetString(bPlayFileName);
                    var sPlayFileNameStrArr = sPlayFileName.Split('\0');
                    string sPlayFileName1 = sPlayFileNameStrArr[0];
                    sPlayFileName1 = sPlayFileName1.Replace("&#x0;", "");
                    sPlayFileName1 = sPlayFileName1.Replace("쳌", "");


                    Console.WriteLine(sFileInfo1);
                    Console.WriteLine(sPlayFileName1);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetPlayFileTest >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnPPT2PicTest(Object sender, EventArgs e)
        {
            try
            {
                // Converts a fixed .ppt path into pictures in the project's resource picture
                // folder, sized to the screen's width and height.
                UtiltsHelper.OnPPT2Pic(@"C:\Users\User01\Desktop\test.ppt", GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\", ScreenNode.Obj.w, ScreenNode.Obj.h);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnPPT2PicTest >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSerialTest(Object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // The first call takes no IP or login. It fills a buffer that is then cleaned up
                // the same way as in OnGetPlayFileTest and sent out through a serial port.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    byte[] bParm = new byte[1024];
                    // Writes the result into the 1024-byte buffer; the return code in nRet is not
                    // checked.
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.serial_screenonoff(0, bParm);
                    string sPlayFileName = Encoding.Unicode.GetString(bParm);
                    var sPlayFileNameStrArr = sPlayFileName.Split('\0');
                    string sPlayFileName1 = sPlayFileNameStrArr[0];
                    sPlayFileName1 = sPlayFileName1.Replace("&#x0;", "");
                    sPlayFileName1 = sPlayFileName1.Replace("쳌", "");

                    Console.WriteLine(sPlayFileName1);

                    // Opens COM6, sends the cleaned string and prints the reply. If Open itself
                    // throws, the outer catch logs the error.
                    LedshowYQ.Utils.DeviceRemoter devcieCom = new LedshowYQ.Utils.DeviceRemoter("COM6");
                    devcieCom.Open();
                    try
                    {
                        string s = devcieCom.Send(sPlayFileName1);
                        Console.WriteLine(s + "  OK");
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnSerialTest >>Send ERROR>{0:s}", ex.Message);
                        // Closes the port when Send throws. Execution then continues to the Close
                        // call after the catch.
                        devcieCom.Close();
                    }
                    devcieCom.Close();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSerialTest >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnSetSerialTest(Object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // Sets serial settings on second-generation devices using the fixed values
                // "serial1", "9600", 5 and an empty string. The return code is only printed to the
                // console.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    byte[] bParm = new byte[1024];
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.set_serial(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "serial1", "9600", 5, "");
                    Console.WriteLine(nRet);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetSerialTest >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 群设IP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupSetIPToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Clears the communication password first. Later logins that check it with
                // IsNullOrEmpty then fall back to the configured password unless something sets it
                // again.
                GobalData.communicationPwd = "";
                LedshowYQ.GlobalView.PasswordForm passwordform = new LedshowYQ.GlobalView.PasswordForm();
                passwordform.Icon = this.Icon;
                passwordform.Config("");
                passwordform.ShowDialog();
                // If the password dialog did not set m_bModalClose, the handler stops before
                // opening the group IP form.
                if (!passwordform.m_bModalClose)
                {
                    return;
                }

                GroupManageView.GroupSetIPConfigForm broadCastConfigForm = new GroupManageView.GroupSetIPConfigForm();
                broadCastConfigForm.Icon = this.Icon;
                // The group form is given the main form's broadcast list and the current screen.
                // The dialog result is not acted on here.
                broadCastConfigForm.OnConfig(GobalData.MainForm.BroadCastList, this.ScreenNode);
                if (broadCastConfigForm.ShowDialog() == DialogResult.OK)
                {
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGroupSetIPToolStripMenuItemClick >> ERROR>{0:s}", ex.Message);
            }
        }

        private void setSerialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                int nRet = -1;

                // Same call as OnSetSerialTest but with the values "s1", "9600" and 1000.
                if (ScreenNode.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    nRet = LeshowSecondCommand.NetCommSecondGeneration.set_serial(Encoding.ASCII.GetBytes(screenSendInfo.ScreenInfo.Obj.ip), (ushort)screenSendInfo.ScreenInfo.Obj.tcp_port, GobalData.AppSoftConfigInfo.SecondLoginUser, GobalData.AppSoftConfigInfo.SecondLoginPwd, "s1", "9600", 1000, "");
                    Console.WriteLine(nRet);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("setSerialToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void setServerIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenSendInfo screenSendInfo = new ScreenSendInfo();
                screenSendInfo.ScreenInfo = ScreenNode;
                bool bRet = false;
                int nRet = -1;
                string sScreenIp = "";
                int nLineNumber = 0;
                // Gets the screen's main IP and port. The value written to nLineNumber is used as
                // the TCP port in the login below.
                bRet = FormPublicMethod.OnGetMainIPPort(screenSendInfo.ScreenInfo.Obj, out sScreenIp, out nLineNumber,false,false,false);

                // There is no protocol-version check here; it always uses second-generation login.
                // The password and mode rules match deleteDynamicTestToolStripMenuItem_Click.
                IntPtr TcpHandle = LeshowSecondCommand.NetCommSecondGeneration.net_login(Encoding.ASCII.GetBytes(sScreenIp), (ushort)nLineNumber, GobalData.AppSoftConfigInfo.SecondLoginUser, string.IsNullOrEmpty(GobalData.communicationPwd) ? GobalData.AppSoftConfigInfo.SecondLoginPwd : GobalData.communicationPwd, screenSendInfo.ScreenInfo.Obj.device_type == 9816 ? 2 : 0);
                // Sends the server IP and port stored on ScreenNode.Obj, with the port passed as a
                // string. The raw return code is shown in a message box.
                nRet = LeshowSecondCommand.NetCommSecondGeneration.set_screen_server_info_dwhand(TcpHandle, ScreenNode.Obj.server_ip, ScreenNode.Obj.server_port.ToString());

                MessageBox.Show(nRet.ToString());
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("setServerIPToolStripMenuItem_Click >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnCheckDB(Object sender, EventArgs e)
        {
            try
            {
                PasswordForm passwordform = new PasswordForm();
                passwordform.Icon = this.Icon;
                passwordform.Config("");
                passwordform.ShowDialog();
                // Like the group IP handler, the database query form opens only after the password
                // dialog sets m_bModalClose.
                if (!passwordform.m_bModalClose)
                {
                    return;
                }

                // The form is built for the current ScreenNode, and Config is called before it is
                // shown. Its dialog result is not used.
                GlobalView.DatabaseQueryForm form = new GlobalView.DatabaseQueryForm(ScreenNode);
                form.Icon = this.Icon;
                form.Config();
                if (form.ShowDialog() == DialogResult.OK)
                {
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCheckDB >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 执行呼应回复自定义代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTestCustomServerCode(Object sender, EventArgs e)
        {
            try
            {
                // Any exception from StartServer is caught and logged here.
                StartServer();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTestCustomServerCode >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion
    }
}
