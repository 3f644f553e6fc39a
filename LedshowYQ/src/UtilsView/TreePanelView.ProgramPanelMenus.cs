/*
 * Builds the right-click menus of the program tree, keeps the is_checked flags of its group,
 * screen and program entries, and handles drag gestures on the tree. Each of the three menu
 * builders creates a new ContextMenuStrip. The button texts come from GobalData.allcatalog and the
 * Click handlers are methods on GobalData.MainForm. The builder then replaces
 * programTreeView.ContextMenuStrip, so whichever builder ran last decides the menu the user sees.
 * Paste and Clone entries get their Enabled state while the menu is built, from MainForm clipboard
 * queries and node data. OnSetProgramChecked reads the model object from a TreeNode's Tag and
 * copies the flag to programs that share a unique_identifier. Every method catches its exceptions
 * and logs only the message through logger.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Alrerel.Xml;
using log4net;
using System.Xml.Linq;
using System.ServiceModel;
using LedshowCommand;
using Ledshow.Controller;

using Alrerel.Utils;
using LedshowYQ.Model;
using LedshowYQ.Language;



namespace LedshowYQ.UtilsView
{
    public partial class TreePanelView : UserControl
    {
        #region TreeView

        /// <summary>
        /// 公告右键菜单
        /// </summary>
        private void OnTreeViewSetBulletinRightMenu() 
        {
            // Any exception while building lands in the catch below. A null GobalData.MainForm
            // throws when its handler is bound, and the tree then keeps its old menu.
            try
            {
                // Non-Chinese labels get a wider button (140 instead of 80) because translated
                // texts are longer; the first assignment already covers the Chinese case.
                int size = 80;
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    size = 80;
                }
                else
                {
                    size = 140;
                }

                // The single Delete button is bound to the same MainForm handler as Delete Program
                // in the program menu, so deletes from both menus go through one method.
                ToolStripItem[] toolStripItems = new ToolStripItem[1];
                toolStripItems[0] = new ToolStripButton();
                toolStripItems[0].Width = size;
                // The label is looked up in GobalData.allcatalog by this English key string.
                // Editing the key changes which catalog entry is fetched, not just the displayed
                // text.
                toolStripItems[0].Text = GobalData.allcatalog.GetString("Delete");
                // The handler is attached to a newly created button, so rebuilding the menu never
                // stacks a second subscription onto an old button.
                toolStripItems[0].Click += new EventHandler(GobalData.MainForm.OnDeleteProgramtoolStripButtonClick);


               
                // The strip is created fresh on each call, which means earlier strips are simply
                // no longer referenced by the tree.
                ContextMenuStrip programContextMenuStrip = new ContextMenuStrip();//右键菜单Strip

                // A new ContextMenuStrip replaces the tree's previous one on every call, so only
                // the menu built last is shown.
                programContextMenuStrip.Items.AddRange(toolStripItems);

                //给每个面板加上相应的右键菜单
                this.programTreeView.ContextMenuStrip = programContextMenuStrip;

            }
            catch (Exception ex)
            {
                // Only the message is logged; the stack trace is dropped, and the tree keeps
                // whatever context menu it had before.
                logger.ErrorFormat("OnTreeViewSetBulletinRightMenu >> ERROR>{0:s}", ex.Message);
            }
        
        }

        /// <summary>
        /// 节目 右键菜单 公共
        /// </summary>
        private void OnTreeViewSetProgramRightMenuVer3() 
        {
            // As in the bulletin menu, a failure at any step leaves programTreeView with its
            // previous context menu, because the assignment at the end is never reached.
            try
            {
                // This menu sets the 80/140 width on every button except Send. The separators have
                // no width set.
                int size = 80;
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    size = 80;
                }
                else
                {
                    size = 140;
                }

                // Sixteen slots, all filled below. Changing the count or order means keeping the
                // Enabled assignment on index 14 pointing at the Paste button.
                ToolStripItem[] toolStripItems = new ToolStripItem[16];
            
                //锁定节目
                toolStripItems[0] = new ToolStripButton();
                toolStripItems[0].Width = size; 
                // Lock and Unlock are both added and left enabled whatever the program's current
                // lock state is. Nothing in this method reads that state.
                toolStripItems[0].Text = GobalData.allcatalog.GetString("Lock the current program");
                toolStripItems[0].Click += new EventHandler(GobalData.MainForm.OnLockProgram);

                //解锁节目
                toolStripItems[1] = new ToolStripButton();
                toolStripItems[1].Width = size; 
                toolStripItems[1].Text = GobalData.allcatalog.GetString("Unlock the current program");
                // The unlock handler is OnUnLockProgram on MainForm, paired with OnLockProgram
                // above. Both act on whatever MainForm considers the current program.
                toolStripItems[1].Click += new EventHandler(GobalData.MainForm.OnUnLockProgram);

                //分割线
                toolStripItems[2] = new ToolStripSeparator();


                //取消共享节目
                toolStripItems[3] = new ToolStripButton();
                toolStripItems[3].Width = size;
                // Cancel Share and Delete Share are likewise always enabled. Whether the selected
                // program is actually shared is not checked here.
                toolStripItems[3].Text = GobalData.allcatalog.GetString("Cancel Share Program");
                toolStripItems[3].Click += new EventHandler(GobalData.MainForm.OnCancelShareProgramClick);
                
                //删除共享节目
                toolStripItems[4] = new ToolStripButton();
                toolStripItems[4].Width = size;
                // Delete Share goes to its own handler, OnDeleteShareProgramClick, and does not
                // share one with Delete Program at index 6.
                toolStripItems[4].Text = GobalData.allcatalog.GetString("Delete Share Program");
                toolStripItems[4].Click += new EventHandler(GobalData.MainForm.OnDeleteShareProgramClick);


                //分割线
                toolStripItems[5] = new ToolStripSeparator();


                //删除节目
                toolStripItems[6] = new ToolStripButton();
                toolStripItems[6].Width = size; 
                toolStripItems[6].Text = GobalData.allcatalog.GetString("Delete Program");
                // Delete Program uses OnDeleteProgramtoolStripButtonClick, the same handler as the
                // bulletin menu's Delete.
                toolStripItems[6].Click += new EventHandler(GobalData.MainForm.OnDeleteProgramtoolStripButtonClick);

                //分割线
                toolStripItems[7] = new ToolStripSeparator();


                //拷贝节目
                toolStripItems[8] = new ToolStripButton();
                toolStripItems[8].Width = size; 
                toolStripItems[8].Text = GobalData.allcatalog.GetString("Copy program to ...");
                // "Copy program to ..." is a separate action from plain Copy at index 12. It calls
                // OnCopyProgramPasteToNClick, while Copy calls OnCopyProgramClick.
                toolStripItems[8].Click += new EventHandler(GobalData.MainForm.OnCopyProgramPasteToNClick);


                //分割线
                toolStripItems[9] = new ToolStripSeparator();

              

                //重命名
                toolStripItems[10] = new ToolStripButton();
                toolStripItems[10].Width = size; 
                toolStripItems[10].Text = GobalData.allcatalog.GetString("ReName");
                // Rename goes to OnRenameProgramClick. Panel nodes use their own per-type rename
                // handlers in the selected-panel menu.
                toolStripItems[10].Click += new EventHandler(GobalData.MainForm.OnRenameProgramClick);


                //分割线
                toolStripItems[11] = new ToolStripSeparator();

                //复制
                toolStripItems[12] = new ToolStripButton();
                toolStripItems[12].Width = size; 
                toolStripItems[12].Text = GobalData.allcatalog.GetString("Copy");
                // Copy only binds OnCopyProgramClick. It is always enabled, and the Paste state
                // below is computed once now, not updated after a later Copy.
                toolStripItems[12].Click += new EventHandler(GobalData.MainForm.OnCopyProgramClick);

                //分割线
                toolStripItems[13] = new ToolStripSeparator();

                //粘贴
                toolStripItems[14] = new ToolStripButton();
                // Paste is disabled only when MainForm finds no program on the clipboard and
                // MainForm.CopyType is also null. For example, an empty clipboard with CopyType
                // set still enables Paste.
                toolStripItems[14].Width = size;
                toolStripItems[14].Text = GobalData.allcatalog.GetString("Paste");
                toolStripItems[14].Click += new EventHandler(GobalData.MainForm.OnPasterProgramClick);

                //粘贴
                if (GobalData.MainForm.OnGetProgramFromClipboard() == null && GobalData.MainForm.CopyType == null)
                {
                    toolStripItems[14].Enabled = false;
                }
                else
                {
                    toolStripItems[14].Enabled = true;
                }



                //发布
                toolStripItems[15] = new ToolStripButton();
                // Unlike the other buttons, Send gets no explicit width and keeps the default
                // size.
                toolStripItems[15].Text = GobalData.allcatalog.GetString("Send");
                // Send calls OnUploadDoubleClick, the same handler as the Send entry in the
                // selected-panel menu.
                toolStripItems[15].Click += new EventHandler(GobalData.MainForm.OnUploadDoubleClick);


                ContextMenuStrip programContextMenuStrip = new ContextMenuStrip();//右键菜单Strip
                // AddRange keeps the array order, so the menu reads top to bottom exactly as
                // indices 0 to 15.
                programContextMenuStrip.Items.AddRange(toolStripItems);

                //给每个面板加上相应的右键菜单
                this.programTreeView.ContextMenuStrip = programContextMenuStrip;
            }
            catch (Exception ex)
            {
                // Only the message is recorded. The program menu is then whatever the tree had
                // before this call.
                logger.ErrorFormat("OnTreeViewSetProgramRightMenuVer3 >> ERROR>{0:s}", ex.Message);
            }
        
        }

        /// <summary>
        /// 选中的面板节点右键菜单
        /// </summary>
        /// <param name="temp_panel"></param>
        private void OnTreeViewSetSelectedPanelRightMenu(object temp_panel)
        {
            // A failed cast or a null MainForm, TopView or clipboard query result dereference
            // inside this block ends in the catch, and the previous menu stays on the tree.
            try
            {
                // Only Delete and Max use this width. The per-type entries in slots 2 to 7 and
                // Send keep their default size.
                int size = 80;
                if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
                {
                    size = 80;
                }
                else
                {
                    size = 140;
                }

                // Eleven slots are shared by every panel type: 0-1 delete and a separator, 2-7
                // per-type rename/copy/paste/clone, 8-9 a separator and Max, and 10 Send. For
                // AudioNode or any unlisted type, slots 2-7 stay null and are skipped when the
                // items are added.
                ToolStripItem[] items = new ToolStripItem[11];

                //删除
                items[0] = new ToolStripButton();
                items[0].Width = size;
                items[0].Text = GobalData.allcatalog.GetString("Delete");
                // Panel deletion calls OnNodeDeleteToolStripButtonClick, a different handler from
                // program deletion in the program menu.
                items[0].Click += new EventHandler(GobalData.MainForm.OnNodeDeleteToolStripButtonClick);

                //分割线
                items[1] = new ToolStripSeparator();


                //分割线
                items[8] = new ToolStripSeparator();

                //最大化功能
                items[9] = new ToolStripButton();
                items[9].Width = size;
                items[9].Text = GobalData.allcatalog.GetString("Max");
                // Max is bound to MainForm.TopView, not to MainForm itself. It appears for every
                // panel type, including AudioNode and unlisted types.
                items[9].Click += new EventHandler(GobalData.MainForm.TopView.OnMaxsizeArea);

                // Each branch must fill the same slots 2 through 7 in the same order, because the
                // enabled flags below index them by position.
                if (temp_panel is PictureNode)//图片面板节点的特殊菜单
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Picture rename calls OnRenamePictureClick. Each panel type below binds its
                    // own rename, copy and paste handlers in the same slot positions.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenamePictureClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyPictureClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterPictureClick);
                    
                    // Paste is enabled exactly when OnGetPictureFromClipboard returns something.
                    // Unlike the program menu, there is no CopyType fallback here.
                    if (GobalData.MainForm.OnGetPictureFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();


                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");

                    // The separator is disabled together with Clone so the whole clone group reads
                    // as unavailable; this Clone button has no Click handler attached.
                    items[6].Enabled = false;
                    items[7].Enabled = false;




                }
                else if (temp_panel is VideoNode)//视频面板节点的特殊菜单
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // The video branch follows the picture layout. It is the only branch whose
                    // Clone button receives a Click handler and can stay enabled.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameVideoClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyVideoClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterVideoClick);

                    // Video paste depends only on OnGetVideoFromClipboard returning a non-null
                    // value.
                    if (GobalData.MainForm.OnGetVideoFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();


                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");
                    // OnCloneVideoClick is the only clone handler bound anywhere in this method.
                    items[7].Click += new EventHandler(GobalData.MainForm.OnCloneVideoClick);


                    // The cast assumes a video node sits two levels below its screen node; if the
                    // tree gains or loses a level between them, this cast throws and the menu is
                    // never assigned.
                    VideoNode videoNode = (VideoNode)temp_panel;
                    ScreenNode screenNode = (ScreenNode)videoNode.Parent.Parent;

                    // Clone and its separator stay enabled only when the screen's potocol_version
                    // is 2 and the video's clone_mode is not 2; every other panel type disables
                    // them unconditionally.
                    if (screenNode.Obj.potocol_version != (int)Protocol_G2.Protocol_Second || videoNode.Obj.clone_mode == 2)
                    {
                        // Example: with potocol_version equal to Protocol_Second and clone_mode 0,
                        // both tests are false, so Clone keeps the ToolStripItem default Enabled =
                        // true. With any other potocol_version, it is disabled whatever clone_mode
                        // holds.
                        items[6].Enabled = false;
                        items[7].Enabled = false;
                    }
                }
                else if (temp_panel is AudioNode)
                {

                }
                else if (temp_panel is ClockNode)// 时钟
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Clock, time, countdown, sensor, database, animation and color-text branches
                    // all repeat the picture pattern. Clone is created without a handler and is
                    // then disabled together with its separator.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameClockClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyClockClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterClockClick);

                    // Clock paste is enabled only when OnGetClockPanelFromClipboard returns
                    // non-null.
                    if (GobalData.MainForm.OnGetClockPanelFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();





                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");


                    items[6].Enabled = false;
                    items[7].Enabled = false;


                }
                else if (temp_panel is TimeNode)
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Time panels use OnRenameTimeClick, OnCopyTimeClick and OnPasterTimeClick in
                    // slots 2, 4 and 5.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameTimeClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyTimeClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterTimeClick);

                    // The clipboard is queried once during the build. A later copy will not enable
                    // this Paste until the menu is rebuilt.
                    if (GobalData.MainForm.OnGetTimePanelFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();


                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");


                    items[6].Enabled = false;
                    items[7].Enabled = false;


                }
                else if (temp_panel is CountDownNode)
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Countdown panels bind their own rename, copy and paste handlers in the
                    // shared slot layout.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameCountDownClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyCountDownClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterCountDownClick);

                    // Countdown paste is enabled only when OnGetCountDownPanelFromClipboard
                    // returns non-null.
                    if (GobalData.MainForm.OnGetCountDownPanelFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();


                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");


                    items[6].Enabled = false;
                    items[7].Enabled = false;


                }
                else if (temp_panel is SensorNode)
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Sensor panels follow the same slot layout with sensor-specific handlers.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameSensorClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopySensorClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterSensorClick);

                    // Sensor paste is enabled only when OnGetSensorPanelFromClipboard returns
                    // non-null.
                    if (GobalData.MainForm.OnGetSensorPanelFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();


                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");


                    items[6].Enabled = false;
                    items[7].Enabled = false;


                }
                else if (temp_panel is DatabaseNode)
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Database panels follow the same slot layout with database-specific handlers.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameDatabaseClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyDatabaseClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterDatabaseClick);
                    
                    // Database paste is enabled only when OnGetDatabaseFromClipboard returns
                    // non-null.
                    if(GobalData.MainForm.OnGetDatabaseFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();

                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");

                    items[6].Enabled = false;
                    items[7].Enabled = false;
                }
                else if (temp_panel is AnimationNode)
                {
                    //重命名
                    items[2] = new ToolStripButton();
                    // Animation panels follow the same slot layout with animation-specific
                    // handlers.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameAnimationClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyAnimationClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterAnimationClick);

                    // Animation paste depends on GetAnimationFromClipboard returning non-null.
                    if (GobalData.MainForm.GetAnimationFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();

                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");

                    items[6].Enabled = false;
                    items[7].Enabled = false;
                }
                else if (temp_panel is ColorTextNode)
                {

                    //重命名
                    items[2] = new ToolStripButton();
                    // Color text panels bind the ColorfulSubtitle handlers for rename, copy and
                    // paste.
                    items[2].Text = GobalData.allcatalog.GetString("ReName");
                    items[2].Click += new EventHandler(GobalData.MainForm.OnRenameColorfulSubtitleClick);

                    //分割线
                    items[3] = new ToolStripSeparator();
                    //复制
                    items[4] = new ToolStripButton();
                    items[4].Text = GobalData.allcatalog.GetString("Copy");
                    items[4].Click += new EventHandler(GobalData.MainForm.OnCopyColorfulSubtitleClick);
                    //粘贴
                    items[5] = new ToolStripButton();
                    items[5].Text = GobalData.allcatalog.GetString("Paste");
                    items[5].Click += new EventHandler(GobalData.MainForm.OnPasterColorfulSubtitleClick);

                    // Color text paste depends on GetColorfulSubtitleFromClipboard returning
                    // non-null.
                    if (GobalData.MainForm.GetColorfulSubtitleFromClipboard() == null)
                    {
                        items[5].Enabled = false;
                    }
                    else
                    {
                        items[5].Enabled = true;
                    }

                    //分割线
                    items[6] = new ToolStripSeparator();

                    //克隆
                    items[7] = new ToolStripButton();
                    items[7].Text = GobalData.allcatalog.GetString("Clone");

                    items[6].Enabled = false;
                    items[7].Enabled = false;
                }
                
        

                //发布
                items[10] = new ToolStripButton();
                // Send is appended last for every panel type, after the Max entry.
                items[10].Text = GobalData.allcatalog.GetString("Send");
                items[10].Click += new EventHandler(GobalData.MainForm.OnUploadDoubleClick);

                ContextMenuStrip programContextMenuStrip = new ContextMenuStrip();//右键菜单Strip
                // Slots left null are skipped, so the menu has no gaps. Example: for an AudioNode,
                // only slots 0, 1, 8, 9 and 10 are filled, giving Delete, separator, separator,
                // Max, Send.
                foreach (ToolStripItem item in items)
                {
                    if (item != null)
                    {
                        programContextMenuStrip.Items.Add(item);
                    }
                }
                //给每个面板加上相应的右键菜单

                this.programTreeView.ContextMenuStrip = programContextMenuStrip;
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the tree keeps the menu it had before this call.
                logger.ErrorFormat("OnTreeViewSetSelectedPanelRightMenu >> ERROR>{0:s}", ex.Message);
            }

           
        }


        /// <summary>
        /// 设置节目是否选中
        /// 1是选中
        /// 0是不选中
        /// </summary>
        /// <param name="node"></param>
        /// <param name="statImageKey"></param>
        private void OnSetProgramChecked(TreeNode node, int statImageKey) 
        {
            // Tree level picks the model type: 0 is read as a GroupNode, 1 as a ScreenNode and 2
            // as a ProgramInfoNode from node.Tag. Deeper levels match no branch and change
            // nothing. A Tag of another type throws InvalidCastException, which is caught and
            // logged.
            try
            {
                //服务器文件夹
                if (node.Level == 0)
                {
                    // The group flag is set directly and is not copied to any other group.
                    GroupNode groupNode = (GroupNode)node.Tag;
                    // Image key 3 stands for unchecked and stores 0; every other key stores 1.
                    // This runs against the 1/0 note in the summary, so the stored value comes
                    // from this key and not from the parameter directly.
                    if (statImageKey == 3)
                    {
                        groupNode.Obj.is_checked = 0;
                    }
                    else 
                    {
                        groupNode.Obj.is_checked = 1;
                    }
                }
                //屏文件夹
                else if (node.Level == 1)
                {
                    // A screen node with no children keeps its stored check state unchanged.
                    if (node.Nodes.Count > 0)
                    {
                        // The cast happens only when the screen has children, so a childless
                        // screen node is never read or written.
                        ScreenNode screenNode = (ScreenNode)node.Tag;
                        if (statImageKey == 3)
                        {
                            screenNode.Obj.is_checked = 0;
                        }
                        else
                        {
                            screenNode.Obj.is_checked = 1;
                        }
                    }
                }
                //节目
                else if (node.Level == 2)
                {
                    // The program flag is written first. The loops below then copy this value, not
                    // statImageKey, to other programs.
                    ProgramInfoNode programInfoNode = (ProgramInfoNode)node.Tag;
                    if (statImageKey == 3)
                    {
                        programInfoNode.Obj.is_checked = 0;
                    }
                    else
                    {
                        programInfoNode.Obj.is_checked = 1;
                    }

                    // Programs with the same unique_identifier under the current selection are
                    // given the same check value, so each copy of the program shows one state.
                    if (SelectNode is ScreenNode)
                    {
                        // When a screen is selected, every matching child is updated, and several
                        // children may match.
                        foreach (AbstractTreeNode psnode in SelectNode.Children)
                        {
                            if (psnode is ProgramInfoNode)
                            {
                                ProgramInfoNode program = (ProgramInfoNode)psnode;
                                // If a scanned program's unique_identifier is null, Equals throws.
                                // The catch then stops the loop, and the programs already updated
                                // keep their new value.
                                if (program.Obj.unique_identifier.Equals(programInfoNode.Obj.unique_identifier))
                                {
                                    // The clicked program itself may be among these children.
                                    // Assigning its own value back to it changes nothing.
                                    program.Obj.is_checked = programInfoNode.Obj.is_checked;//把所有屏可以指定为是否选中
                                }
                            }
                        }
                    }
                    else if (SelectNode is ProgramInfoNode)
                    {
                        // When a program is selected, only its siblings are scanned, and the loop
                        // stops at the first match, so any later duplicates keep their old value.
                        foreach (AbstractTreeNode psnode in SelectNode.Parent.Children)
                        {
                            // SelectNode.Parent is used without a null check, so a selected
                            // program with no parent throws here and the copying step is skipped.
                            if (psnode is ProgramInfoNode)
                            {
                                ProgramInfoNode program = (ProgramInfoNode)psnode;
                                if (program.Obj.unique_identifier.Equals(programInfoNode.Obj.unique_identifier))
                                {
                                    program.Obj.is_checked = programInfoNode.Obj.is_checked;//把所有屏可以指定为是否选中
                                    // The break makes this path update at most one matching
                                    // sibling.
                                    break;
                                }
                            }
                        }     
                    }
                }
            }
            catch (Exception ex)
            {
                // Values written before the failure are not rolled back. Only the message is
                // logged.
                logger.ErrorFormat("OnSetProgramChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion




        #region 拖动 节点 

        /// <summary>
        /// 拖动节点开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            // A left-button drag moves the node and a right-button drag copies it. Any other
            // button starts no drag at all.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //移动
                this.DoDragDrop(e.Item, DragDropEffects.Move);// 开始拖拽，拖拽的内容是被拖拽的节点
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                //拷贝
                this.DoDragDrop(e.Item, DragDropEffects.Copy);// 开始拖拽，拖拽的内容是被拖拽的节点
            }
           
        }

        /// <summary>
        /// No check is made on the dragged data's type here, so any drag entering the tree shows
        /// the effect its source allowed.
        /// </summary>
        private void OnTreeViewDragEnter(object sender, DragEventArgs e)
        {
            // The drop target accepts whatever effect the source allowed, which keeps the
            // move/copy choice made in ItemDrag.
            e.Effect = e.AllowedEffect;
        }

        /// <summary> 
        /// 拖动节点到目标节点
        /// </summary> 
        private void OnTreeViewDragOver(object sender, DragEventArgs e)
        {
            // The drag coordinates arrive in screen space and have to be converted to tree-client
            // space before GetNodeAt can hit-test them.
            Point point = programTreeView.PointToClient(new Point(e.X, e.Y));
            // The node under the cursor becomes selected while dragging, and the selection is
            // cleared (set to null) when the cursor is over empty space.
            programTreeView.SelectedNode = programTreeView.GetNodeAt(point);
        }


        #endregion
          
    }
}
