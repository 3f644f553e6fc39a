/*
 * Event handlers of the PictureView1 user control that add text and table items to a picture area,
 * delete them, move them up or down, and load a clicked item's settings into the editing controls.
 * Each change is applied in step to four parallel sequences (pictureType.Items,
 * pictureNode.Children, pictruePanel.Controls and picListBox.Items) and mirrored to the LedScreen
 * preview through screenInfo.DisplayKey, so one index names the same item everywhere. The shared
 * updating flag is set while handlers rewrite controls, so OnListBoxClick ignores clicks during
 * those changes. Speed levels are 1-based in the model and are converted per protocol before
 * reaching LedScreen. Every handler catches exceptions, logs them and clears updating.
 */
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Alrerel.Xml;
using Alrerel.Utils.Helper;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Alrerel.DynamicallyPre;
using Ledshow.Controller;
namespace LedshowYQ.PopView
{
    public partial class PictureView1 : UserControl
    {
        //底部编辑界面区调用=滚动字幕了
        void OnCreateRText(object sender, EventArgs e)
        {
            // Creates one rtxt-backed item, adds it to the model, the tree node, the panel and the
            // preview, makes it the selected item, and posts an edit request to the main form. On
            // any exception the error is logged and the button and the updating flag are restored,
            // so the view is not left locked.
            try
            {
                // The button stays disabled until this handler ends, so repeated clicks cannot
                // start a second creation while this one runs; both the success and the catch path
                // enable it again.
                rtxtToolStripButton.Enabled = false;
                string ProjectPath = GobalData.ProjectPath + GobalData.projectResourcePicPath;

                // pathName is relative to the project root: GetTxfName receives the absolute
                // resource folder, and later steps prepend GobalData.ProjectPath again when they
                // need a full path for the preview or the edit form.
                string pathName = GobalData.projectResourcePicPath + GetTxfName(ProjectPath, "rtxt");
                updating = true;
                PictureUnitType item = new PictureUnitType();

                item.unique_identifier = GlobalHelper.OnCreateGuid();
                // order is 1-based: a picture area that already holds 3 items gives the new item
                // order 4.
                item.order = pictureType.Items.Count() + 1;
                string extName = Path.GetExtension(pathName);
                // file is the name used under /share/, built from the new guid plus the extension
                // of the local file, while file_path keeps the local relative path.
                item.file = "/share/" + item.unique_identifier + extName;
                item.file_path = pathName;
                item.file_type = 101;
                item.bg_transparency = 1; //0为透明,1为不透明  //更改小屏问题所在
                
                checkBoxBackground.Enabled = true;
                checkBoxBackground.Checked = (item.bg_transparency == 1);
                this.InitDisplayEffects(!checkBoxBackground.Checked,screenInfo.Obj.device_type);

                item.stay_time = (int)this.numUpDownStayTime.Value;
                item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                // The combo index is 0-based and display_speed is 1-based, so index 0 is stored as
                // level 1.
                item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                PictureUnitNode itemNode = new PictureUnitNode(item);
                // The node is linked both ways, with Parent set and the node appended to Children,
                // so the tree stays in step with pictureType.Items.
                itemNode.Parent = pictureNode;
                pictureNode.Children.Add(itemNode);

                // Items is appended before OnAddDisplayControl runs, so the new control takes
                // position Count-1 in the panel, matching the item's index in the list.
                pictureType.Items.Add(item);
                OnAddDisplayControl(item, true, null);//比如背景 ,没传hand
                // The last panel control is the one just added, so focus moves to the new item.
                pictruePanel.SelectNextControl(pictruePanel.Controls[pictruePanel.Controls.Count - 1], true, true, true, true);
                GobalData.MainForm.programSaved = false;

                int itemIndex = 0;
                updating = true;
                // On the second protocol, scrolling effects 3–6 and 44–47 get a 4-level speed list
                // preset to level 2, and every other effect gets a 16-level list preset to level
                // 16. Example: effect 4 gives InitDisplaySpeed(4), index 1, display_speed 2.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if ((item.display_effects >= 3 && item.display_effects <= 6) ||
                        (item.display_effects >= 44 && item.display_effects <= 47))
                    {
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                    }
                    else
                    {
                        this.InitDisplaySpeed(16);
                        this.numUpDownDisplaySpeed.SelectedIndex = 15;
                    }
                    item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    // Other protocols always get the 16-level list at index 0, so display_speed
                    // becomes 1.
                    this.InitDisplaySpeed(16);
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                updating = true;
                // Protocols other than the second pass 15 plus the 1-based level to the preview.
                // At index 0 that is 15 + 0 + 1 = 16.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                       pin.Obj.unique_identifier,
                       this.pictureNode.Obj.unique_identifier,
                      GobalData.ProjectPath + pathName,
                     item.display_effects,
                    (15 + this.numUpDownDisplaySpeed.SelectedIndex + 1),
                  (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                }
                else
                {
                    // On the second protocol the preview speed begins as the 1-based level. For
                    // .txf and .rtxt files with a scrolling effect, levels 1–4 are replaced by
                    // 14–17. Example: effect 45 and level 2 give 15. Non-scrolling effects pass
                    // the level unchanged, such as 16.
                    int speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                    if (extName == ".txf" || extName == ".rtxt")
                    {
                        if ((item.display_effects >= 3 && item.display_effects <= 6) ||
                            (item.display_effects >= 44 && item.display_effects <= 47))
                        {
                            this.InitDisplaySpeed(4);
                            this.numUpDownDisplaySpeed.SelectedIndex = 1;
                            if (item.display_speed == 1)
                            {
                                speed = 14;
                            }
                            else if (item.display_speed == 2)
                            {
                                speed = 15;
                            }
                            else if (item.display_speed == 3)
                            {
                                speed = 16;

                            }
                            else if (item.display_speed == 4)
                            {
                                speed = 17;
                            }
                        }
                    }
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                       pin.Obj.unique_identifier,
                       this.pictureNode.Obj.unique_identifier,
                      GobalData.ProjectPath + pathName,
                     item.display_effects,
                    speed,
                  (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                }

                // selectedIndex still points at the previously selected control, which is
                // unchecked first. The new item is then checked at itemIndex.
                LedshowYQ.UtilsView.PreviewTableUserControl pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[this.selectedIndex]);
                pictureControl.OnDisableCheckState(false);
                // The index returned by AddTxtItem is used directly to index pictruePanel.Controls
                // and picListBox, so the preview's item order must match the panel's order.
                LedScreen.SetFocusItem(this.screenInfo.DisplayKey, itemIndex);
                pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[itemIndex]);
                pictureControl.OnDisableCheckState(true);
                this.picListBox.SelectedIndex = itemIndex;
                //新版动态预览控件用这个功能
                EditFormInfo info;
                // NewLayout 0 and ColorSize 4 distinguish this request from the ones posted by
                // OnCreateRText1 and OnCreateRText3.
                info = new EditFormInfo();
                info.AreaW = pictureType.w;
                info.AreaH = pictureType.h;
                info.FilePath = GobalData.ProjectPath + pathName;
                info.Muti = 1;
                info.ItemIndex = itemIndex;
                info.NewLayout = 0;
                info.ColorSize = 4;//字库最大的色彩子串深度，目前最大深度为4，
                // The struct is copied into unmanaged memory because a window message can carry
                // only integers and pointers. PostMessage returns without waiting, so this buffer
                // must stay valid until the main form handles message 1273; it is not released in
                // this method.
                int infoSize = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr infoPtr = Marshal.AllocHGlobal(infoSize);
                Marshal.StructureToPtr(info, infoPtr, false);
                Win32API.PostMessage(GobalData.MainForm.formhand, 1273, 0, infoPtr);

                //确定
                item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);//为了下面将滚动方式值设置回去准备工作

                // On success the button is enabled again and updating is cleared, which lets list
                // clicks be handled again.
                this.rtxtToolStripButton.Enabled = true;
                updating = false;
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including a null selected effect or an index outside
                // the panel controls, end here. The handler does not roll back the items already
                // added.
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.rtxtToolStripButton.Enabled = true;
                updating = false;
            }
        }

             

            /// <summary>
            /// Variant of OnCreateRText. It passes false to OnAddDisplayControl, does not move
            /// focus or the list selection, always resets the speed list to 16 levels at index 0,
            /// and posts message 1271 with NewLayout 1 and no ColorSize.
            /// </summary>
            void OnCreateRText1(object sender, EventArgs e)
            {
                try
                {
                    rtxtToolStripButton.Enabled = false;
                    string ProjectPath = GobalData.ProjectPath + GobalData.projectResourcePicPath;

                    // pathName is built the same way as in OnCreateRText: relative to the project
                    // root, with GobalData.ProjectPath added whenever a full path is needed.
                    string pathName = GobalData.projectResourcePicPath + GetTxfName(ProjectPath, "rtxt");
                    checkBoxBackground.Enabled = true;
                    PictureUnitType item = new PictureUnitType();

                    item.unique_identifier = GlobalHelper.OnCreateGuid();
                    item.order = pictureType.Items.Count() + 1;
                    string extName = Path.GetExtension(pathName);
                    item.file = "/share/" + item.unique_identifier + extName;
                    item.file_path = pathName;
                    item.stay_time = (int)this.numUpDownStayTime.Value;
                    item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                    item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                    item.file_type = 101;
                    item.bg_transparency = 1; //0为透明,1为不透明  //更改小屏问题所在
                    PictureUnitNode itemNode = new PictureUnitNode(item);
                    itemNode.Parent = pictureNode;
                    pictureNode.Children.Add(itemNode);

                    pictureType.Items.Add(item);
                    OnAddDisplayControl(item, false, null);//比如背景 ,没传hand
                    GobalData.MainForm.programSaved = false;

                    int itemIndex = 0;
                    // updating is held only around the speed list rebuild and is cleared before
                    // the preview calls.
                    updating = true;
                    this.InitDisplaySpeed(16);
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    updating = false;
                    // Protocols other than the second receive 15 plus the level. After the reset
                    // that is 15 + 0 + 1 = 16.
                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        //文本类型类 txf文件的文件格式为1
                        itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                           pin.Obj.unique_identifier,
                           this.pictureNode.Obj.unique_identifier,
                          GobalData.ProjectPath + pathName,
                         UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0),
                        (15 + this.numUpDownDisplaySpeed.SelectedIndex + 1),
                      (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                    }
                    else
                    {
                        // speed starts at 1 because the index was reset to 0. On the second
                        // protocol, with a scrolling effect and a .txf or .rtxt file, a captured
                        // level of 1–4 becomes 14–17; for example, 3 gives 16. A captured level
                        // above 4 leaves speed at 1.
                        int speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                        if (extName == ".txf" || extName == ".rtxt")
                        {

                            if ((item.display_effects >= 3 && item.display_effects <= 6) ||
                                (item.display_effects >= 44 && item.display_effects <= 47))
                            {
                                this.InitDisplaySpeed(4);
                                this.numUpDownDisplaySpeed.SelectedIndex = 1;
                                if (item.display_speed == 1)
                                {
                                    speed = 14;
                                }
                                else if (item.display_speed == 2)
                                {
                                    speed = 15;
                                }
                                else if (item.display_speed == 3)
                                {
                                    speed = 16;

                                }
                                else if (item.display_speed == 4)
                                {
                                    speed = 17;
                                }
                            }
                        }
                        //文本类型类 txf文件的文件格式为1
                        itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                       pin.Obj.unique_identifier,
                       this.pictureNode.Obj.unique_identifier,
                      GobalData.ProjectPath + pathName,
                     UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0),
                     speed,
                     (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                    }
                    EditFormInfo info;
                    info = new EditFormInfo();
                    info.AreaW = pictureType.w;
                    info.AreaH = pictureType.h;
                    info.FilePath = GobalData.ProjectPath + pathName;
                    info.Muti = 1;
                    info.ItemIndex = itemIndex;
                    // NewLayout 1 is the only field value, together with the message number, that
                    // separates this request from OnCreateRText3.
                    info.NewLayout = 1;
                    // As in OnCreateRText, the marshalled buffer goes to the main form through
                    // PostMessage and must outlive this call, because the message is handled
                    // later.
                    int infoSize = Marshal.SizeOf(typeof(EditFormInfo));
                    IntPtr infoPtr = Marshal.AllocHGlobal(infoSize);
                    Marshal.StructureToPtr(info, infoPtr, false);
                    Win32API.PostMessage(GobalData.MainForm.formhand, 1271, 0, infoPtr);
                    //确定
                    item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);//为了下面将滚动方式值设置回去准备工作

                    this.rtxtToolStripButton.Enabled = true;
                }
                catch (Exception ex)
                {
                    // On failure the button is re-enabled and updating is cleared, but items
                    // already appended stay in the lists.
                    logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                    this.rtxtToolStripButton.Enabled = true;
                    updating = false;
                }
            }


        /// <summary>
        /// Same steps as OnCreateRText1, except that the posted request carries NewLayout 3. Both
        /// post message 1271.
        /// </summary>
        void OnCreateRText3(object sender, EventArgs e)
        {
            try
            {
                rtxtToolStripButton.Enabled = false;
                string ProjectPath = GobalData.ProjectPath + GobalData.projectResourcePicPath;

                string pathName = GobalData.projectResourcePicPath + GetTxfName(ProjectPath, "rtxt");
                // The background checkbox is enabled without its checked state changing, unlike
                // OnCreateRText, which also rebuilds the effect list.
                checkBoxBackground.Enabled = true;
                PictureUnitType item = new PictureUnitType();

                item.unique_identifier = GlobalHelper.OnCreateGuid();
                item.order = pictureType.Items.Count() + 1;
                string extName = Path.GetExtension(pathName);
                item.file = "/share/" + item.unique_identifier + extName;
                item.file_path = pathName;
                item.stay_time = (int)this.numUpDownStayTime.Value;
                item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                // Level captured before the speed list is reset below, and used later for the
                // 14–17 mapping.
                item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                item.file_type = 101;
                item.bg_transparency = 1; //0为透明,1为不透明  //更改小屏问题所在
                PictureUnitNode itemNode = new PictureUnitNode(item);
                itemNode.Parent = pictureNode;
                pictureNode.Children.Add(itemNode);

                pictureType.Items.Add(item);
                OnAddDisplayControl(item, false, null);//比如背景 ,没传hand
                GobalData.MainForm.programSaved = false;

                int itemIndex = 0;
                // The speed list is reset to 16 levels at index 0 under updating, and the flag is
                // then cleared before the preview calls.
                updating = true;
                this.InitDisplaySpeed(16);
                this.numUpDownDisplaySpeed.SelectedIndex = 0;
                updating = false;
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                       pin.Obj.unique_identifier,
                       this.pictureNode.Obj.unique_identifier,
                      GobalData.ProjectPath + pathName,
                     (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0),
                    (15 + this.numUpDownDisplaySpeed.SelectedIndex + 1),
                  (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                }
                else
                {
                    // The speed mapping matches OnCreateRText1: the base is 1 after the reset, and
                    // levels 1–4 become 14–17 only for scrolling effects on .txf or .rtxt files.
                    int speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                    if (extName == ".txf" || extName == ".rtxt")
                    {
                        if ((item.display_effects >= 3 && item.display_effects <= 6) ||
                            (item.display_effects >= 44 && item.display_effects <= 47))
                        {
                            this.InitDisplaySpeed(4);
                            this.numUpDownDisplaySpeed.SelectedIndex = 1;
                            if (item.display_speed == 1)
                            {
                                speed = 14;
                            }
                            else if (item.display_speed == 2)
                            {
                                speed = 15;
                            }
                            else if (item.display_speed == 3)
                            {
                                speed = 16;

                            }
                            else if (item.display_speed == 4)
                            {
                                speed = 17;
                            }
                        }
                    }
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                   pin.Obj.unique_identifier,
                   this.pictureNode.Obj.unique_identifier,
                  GobalData.ProjectPath + pathName,
                 (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0),
                 speed,
                 (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                }
                EditFormInfo info;
                info = new EditFormInfo();
                info.AreaW = pictureType.w;
                info.AreaH = pictureType.h;
                info.FilePath = GobalData.ProjectPath + pathName;
                info.Muti = 1;
                info.ItemIndex = itemIndex;
                // NewLayout 3 tells this request apart from the NewLayout 1 request of
                // OnCreateRText1.
                info.NewLayout = 3;
                int infoSize = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr infoPtr = Marshal.AllocHGlobal(infoSize);
                Marshal.StructureToPtr(info, infoPtr, false);
                // As in the other creators, the buffer is read by the main form after this method
                // returns.
                Win32API.PostMessage(GobalData.MainForm.formhand, 1271, 0, infoPtr);
                
                //确定
                item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);//为了下面将滚动方式值设置回去准备工作

                this.rtxtToolStripButton.Enabled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.rtxtToolStripButton.Enabled = true;
                updating = false;
            }
        }




       /// <summary>
       /// Creates a table item from a new grid file name, sets its effect and speed the same way as
       /// OnCreateRText, selects it, and opens the text preview panel instead of posting a window
       /// message. The preview is refreshed at the end.
       /// </summary>
       void OnCreateTable(object sender, EventArgs e)
        {
            try
            {
                string ProjectPath = GobalData.ProjectPath + GobalData.projectResourcePicPath;

                // GetGridName returns the file name; it is prefixed with the resource folder so
                // that pathName is relative to the project root.
                string pathName = GobalData.projectResourcePicPath + GetGridName(ProjectPath);
                checkBoxBackground.Enabled = true;
                    PictureUnitType item = new PictureUnitType();

                    item.unique_identifier = GlobalHelper.OnCreateGuid();
                    item.order = pictureType.Items.Count() + 1;
                    // pixel_speed is set here and in no other creator in this file.
                    item.pixel_speed = 1;
                    // The suffix from GetSuffixName is joined with an added dot, whereas the rtxt
                    // creators take Path.GetExtension, which already includes the dot.
                    item.file = "/share/" + item.unique_identifier + "." + PopViewHelper.GetSuffixName(pathName);
                    item.file_path = pathName;
                    item.stay_time = (int)this.numUpDownStayTime.Value;
                    item.bg_transparency = 1; //0为透明,1为不透明  //更改小屏问题所在
                                              //2018-2-8 - 新增需求，有背景区域文字和无背景文字下拉菜单显示不一致问题
                    checkBoxBackground.Checked = (item.bg_transparency == 1);
                    this.InitDisplayEffects(!checkBoxBackground.Checked, screenInfo.Obj.device_type);

                    item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                updating = true;

                // Same speed-list choice as OnCreateRText: on the second protocol, a 4-level list
                // at level 2 for scrolling effects 3–6 and 44–47, otherwise 16 levels at level 16.
                // Other protocols get 16 levels at level 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        //20181209-增加判断横向流动和竖向流动，如果不是流动则速度给到16级
                        if (item.display_effects >= 3 && item.display_effects <= 6
                            || (item.display_effects >= 44 && item.display_effects <= 47))
                        {

                            this.InitDisplaySpeed(4);
                            this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        }

                        else
                        {
                            this.InitDisplaySpeed(16);
                            this.numUpDownDisplaySpeed.SelectedIndex = 15;
                        }
                    }
                    else
                    {
                        this.InitDisplaySpeed(16);
                        this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    }
                    // display_speed is assigned after the branch, so it always reflects the list
                    // just chosen.
                    item.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                                      
                    PictureUnitNode itemNode = new PictureUnitNode(item);
                    itemNode.Parent = pictureNode;
                    pictureNode.Children.Add(itemNode);

                    pictureType.Items.Add(item);
                // Items was appended first, so the new control lands at the last panel position.
                OnAddDisplayControl(item, true, null);//比如背景 ,没传hand


                GobalData.MainForm.programSaved = false;
                int itemIndex = 0;
                // speed starts from the stored level. Protocols other than the second add 15, so
                // level 1 becomes 16.
                int speed = item.display_speed;
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                             pin.Obj.unique_identifier,
                             this.pictureNode.Obj.unique_identifier,
                             GobalData.ProjectPath + pathName,
                             item.display_effects,
                             15 + speed,
                             (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度
                }
                else
                {
                    // Unlike the rtxt creators, this branch has no effect-range or extension
                    // check: on the second protocol, levels 1–4 always become 14–17, and level 16
                    // from the 16-level list passes unchanged.
                    if (item.display_speed == 1)
                    {
                        speed = 14;
                    }
                    else if (item.display_speed == 2)
                    {
                        speed = 15;
                    }
                    else if (item.display_speed == 3)
                    {
                        speed = 16;

                    }
                    else if (item.display_speed == 4)
                    {
                        speed = 17;
                    }
                    //文本类型类 txf文件的文件格式为1
                    itemIndex = LedScreen.AddTxtItem(screenInfo.DisplayKey,
                             pin.Obj.unique_identifier,
                             this.pictureNode.Obj.unique_identifier,
                             GobalData.ProjectPath + pathName,
                             item.display_effects,
                             speed,
                             (int)this.numUpDownStayTime.Value, 1, item.bg_transparency); //居中,显示的是透明度

                }

                // The previous selection is unchecked and the new item, at the index returned by
                // AddTxtItem, is checked and selected in the list.
                LedshowYQ.UtilsView.PreviewTableUserControl pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[this.selectedIndex]);
                pictureControl.OnDisableCheckState(false);
                LedScreen.SetFocusItem(this.screenInfo.DisplayKey, itemIndex);
                pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[itemIndex]);
                pictureControl.OnDisableCheckState(true);
                this.picListBox.SelectedIndex = itemIndex;
                // The text preview panel opens at the saved editor position, with the area's width
                // and height. The first argument is 2, where the other handlers post window
                // messages instead.
                GobalData.PreviewMethod.OnPreviewTextPanel(2, 0, (int)GobalData.languageTypeEnum, GobalData.ProjectPath + pathName,
                    GobalData.AppSoftConfigInfo.SubtitleShowEditFormX,
                    GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, pictureType.w, pictureType.h, GobalData.MainForm);

                //确定
                item.display_effects = (int)UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);

                // The preview item is refreshed after all settings have been applied.
                LedScreen.RefreshItem(this.screenInfo.DisplayKey);

                updating = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and updating is cleared; items added before the failure
                // stay in the lists.
                logger.ErrorFormat("OnCreateTable >> ERROR>{0:s}", ex.Message);
                updating = false;
            }

        }
        void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                // selectedIndex is -1 when nothing is selected, and then nothing is deleted.
                if (this.selectedIndex < 0)
                {
                    return;
                }
                //删除资源图片
                updating = true;
                // The item is read before removal so that its preview file can be deleted.
                PictureUnitType item = this.pictureType.Items[this.selectedIndex];

                GobalData.MainForm.OnDeletePicturePreviewFile(this.pictureNode, item);

                // The same index is removed from all four parallel sequences; leaving one out
                // would shift every later index out of step.
                this.pictureNode.Children.RemoveAt(this.selectedIndex);

                this.pictureType.Items.RemoveAt(this.selectedIndex);
                this.pictruePanel.Controls.RemoveAt(this.selectedIndex);

                this.picListBox.Items.RemoveAt(this.selectedIndex);
                // RemoveActiveItem takes no index; it acts on the preview's active item, which is
                // expected to be the selected one that SetFocusItem set.
                LedScreen.RemoveActiveItem(this.screenInfo.DisplayKey);
                // Selection moves to the previous item and is clamped at 0. Deleting index 2
                // selects 1, and deleting index 0 selects the new first item.
                this.selectedIndex--;
                if (this.selectedIndex < 0)
                {
                    this.selectedIndex = 0;
                }

                this.OnRefreshOrder();
                // ToList takes a snapshot because disposing a WinForms control removes it from its
                // parent's Controls collection, so looping over the live collection would skip
                // controls.
                foreach (LedshowYQ.UtilsView.PreviewTableUserControl my in this.pictruePanel.Controls.Cast<Control>().ToList())
                {
                    my.Dispose();
                }
                this.pictruePanel.Controls.Clear();
                this.picListBox.Items.Clear();
                // Panel and list are rebuilt from Items. The indexing below relies on
                // OnAddDisplayControl refilling both picListBox and pictruePanel in list order.
                foreach (PictureUnitType type in this.pictureType.Items)
                {
                    OnAddDisplayControl(type, false, null);//比如背景 ,没传hand
                }
                GobalData.MainForm.programSaved = false;
                // With the last item gone there is nothing to select, so the preview window is
                // only renamed after the picture node and the handler returns.
                bool hasItems = this.pictureType.Items.Count > 0;
                if (!hasItems)
                {
                    //动态从编辑区域转成为主界面区域
                    LedScreen.SetObjName(this.screenInfo.DisplayKey, this.pictureNode.Obj.name);//修改窗口
                    updating = false;
                    return;
                }

                // The clamped index is valid here because at least one item remains.
                LedshowYQ.UtilsView.PreviewTableUserControl pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[this.selectedIndex]);
                pictureControl.OnDisableCheckState(true);
                this.picListBox.SelectedIndex = this.selectedIndex;


                // The selected unit is read from pictureNode.Obj.Items at the same index and
                // passed by its guid to OnSelectedChange.
                PictureUnitType selectedUnit = this.pictureNode.Obj.Items[this.selectedIndex];
                this.OnSelectedChange(selectedUnit.unique_identifier, true);
                updating = false;
                //设置动态预览中焦点问题
                LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectedIndex);

                GobalData.MainForm.programSaved = false;
                updating = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        void OnBtnDown(object sender, EventArgs e)
        {
            try
            {
                updating = true;

                PictureUnitType item;
                // Moving down needs a following item: the index must be between 0 and Count-2.
                // With 3 items, index 1 swaps with 2, and index 2 returns without changes.
                if ((this.selectedIndex >= 0) && (this.selectedIndex < (this.pictureType.Items.Count - 1)))
                {
                    item = this.pictureType.Items[this.selectedIndex];
                    this.pictureType.Items[this.selectedIndex] = this.pictureType.Items[this.selectedIndex + 1];
                    this.pictureType.Items[this.selectedIndex + 1] = item;
                    // The tree children are swapped in the same way as Items, so both orders stay
                    // in step.
                    var itemNode = this.pictureNode.Children[this.selectedIndex];
                    this.pictureNode.Children[this.selectedIndex] = this.pictureNode.Children[this.selectedIndex + 1];
                    this.pictureNode.Children[this.selectedIndex + 1] = itemNode;
                    GobalData.MainForm.programSaved = false;

                    // PushItemDown acts on the preview's active item, so it relies on that item
                    // being the selected one.
                    LedScreen.PushItemDown(this.screenInfo.DisplayKey);
                }
                else
                {
                    updating = false;
                    return;
                }

                // Orders are renumbered before the panel and list are rebuilt from the swapped
                // list.
                this.OnRefreshOrder();
                foreach (LedshowYQ.UtilsView.PreviewTableUserControl my in this.pictruePanel.Controls.Cast<Control>().ToList())
                {
                    my.Dispose();
                }
                this.pictruePanel.Controls.Clear();
                this.picListBox.Items.Clear();
                foreach (PictureUnitType unit in this.pictureType.Items)
                {
                    OnAddDisplayControl(unit, false, null);//比如背景 ,没传hand
                }

                // The selection follows the moved item to its new index, which is one higher.
                this.selectedIndex++;
                LedshowYQ.UtilsView.PreviewTableUserControl pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[this.selectedIndex]);
                pictureControl.OnDisableCheckState(true);
                this.picListBox.SelectedIndex = this.selectedIndex;

                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        void OnBtnUpClick(object sender, EventArgs e)
        {
            try
            {
                updating = true;
                PictureUnitType item;
                // Moving up needs a previous item, so index 0 and -1 return without changes.
                if (this.selectedIndex > 0)
                {
                    item = this.pictureType.Items[this.selectedIndex];
                    this.pictureType.Items[this.selectedIndex] = this.pictureType.Items[this.selectedIndex - 1];
                    this.pictureType.Items[this.selectedIndex - 1] = item;
                    var itemNode = this.pictureNode.Children[this.selectedIndex];
                    this.pictureNode.Children[this.selectedIndex] = this.pictureNode.Children[this.selectedIndex - 1];
                    this.pictureNode.Children[this.selectedIndex - 1] = itemNode;
                    GobalData.MainForm.programSaved = false;

                    // The preview moves its active item up to match the swap in Items and
                    // Children.
                    LedScreen.PushItemUp(this.screenInfo.DisplayKey);
                }
                else
                {
                    updating = false;
                    return;
                }
                // Same rebuild as in OnBtnDown: orders are renumbered, old controls disposed from
                // a snapshot, and controls re-added in list order.
                this.OnRefreshOrder();
                foreach (LedshowYQ.UtilsView.PreviewTableUserControl my in this.pictruePanel.Controls.Cast<Control>().ToList())
                {
                    my.Dispose();
                }
                this.pictruePanel.Controls.Clear();
                this.picListBox.Items.Clear();
                foreach (PictureUnitType unit in this.pictureType.Items)
                {
                    OnAddDisplayControl(unit, false, null);//比如背景 ,没传hand
                }

                // The selection follows the moved item to its new index, which is one lower.
                this.selectedIndex--;
                LedshowYQ.UtilsView.PreviewTableUserControl pictureControl = (LedshowYQ.UtilsView.PreviewTableUserControl)(this.pictruePanel.Controls[this.selectedIndex]);
                pictureControl.OnDisableCheckState(true);
                this.picListBox.SelectedIndex = this.selectedIndex;

                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        void OnListBoxClick(object sender, EventArgs e)
        {
            try
            {
                // The handler returns while updating is set, so clicks that arrive while another
                // handler is rewriting the controls are ignored.
                if ((this.picListBox.Items.Count <= 0) || updating)
                {
                    return;
                }
                updating = true;
                this.selectedIndex = this.picListBox.SelectedIndex;
                // The item is looked up by the list index, which relies on picListBox matching
                // pictureType.Items.
                PictureUnitType item = this.pictureType.Items[this.picListBox.SelectedIndex];
                //20181228-设置滚动方式容器不透明下拉菜单内容，-目前PC软件没有判断容器的滚动方式，相比小屏C语言的滚动方式-[横向滚动0，反转0]
                checkBoxBackground.Checked = (item.bg_transparency == 1);
                this.InitDisplayEffects(!checkBoxBackground.Checked, screenInfo.Obj.device_type);


                updating = true;
                colorToolStripButton.Visible = false;
                // The stored effect index is turned into a name, localised through allcatalog, and
                // selected by that name.
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(item.display_effects, 0));
                var suffix = Path.GetExtension(item.file_path);
                // GIF items get a 500-level speed list, effect combo index 1, a stored effect of 0
                // and a locked effect combo. The second protocol allows editing stay time but not
                // speed, and other protocols the reverse.
                if (suffix.Equals(".gif"))
                {
                    this.InitDisplaySpeed(500);
                    this.cmbDisplayEffects.SelectedIndex = 1;
                    item.display_effects = 0;
                    this.cmbDisplayEffects.Enabled = false;
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        this.numUpDownStayTime.Enabled = true;
                        this.numUpDownDisplaySpeed.Enabled = false;
                    }
                    else
                    {
                        this.numUpDownStayTime.Enabled = false;
                        this.numUpDownDisplaySpeed.Enabled = true;
                    }
                }
                else
                {
                    // Other files get the speed list their effect needs: 4 levels for scrolling
                    // effects 3–6 and 44–47 on the second protocol, otherwise 16.
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        //20181209-增加判断横向流动和竖向流动，如果不是流动则速度给到16级
                        if (item.display_effects >= 3 && item.display_effects <= 6
                            || (item.display_effects >= 44 && item.display_effects <= 47))
                        {

                            this.InitDisplaySpeed(4);
                        }

                        else
                        {
                            this.InitDisplaySpeed(16);
                        }
                    }
                    else
                    {
                        this.InitDisplaySpeed(16);
                    }
                    this.cmbDisplayEffects.Enabled = true;
                    this.numUpDownStayTime.Enabled = true;
                }
                // The background option is available only for these four extensions. This
                // comparison is case-sensitive, unlike the spreadsheet check below.
                if (suffix.Equals(".txf") || suffix.Equals(".txs") || suffix.Equals(".rtfx") || suffix.Equals(".rtxt"))
                {
                    checkBoxBackground.Enabled = true;
                }
                else
                {
                    checkBoxBackground.Enabled = false;
                }
                if (suffix.ToLower().Equals(".xlsx") || suffix.ToLower().Equals(".xls"))
                {
                    this.colorToolStripButton.Visible = true;
                }
                updating = true;
                // The 1-based level is turned back into a 0-based index, so level 1 selects index
                // 0.
                this.numUpDownDisplaySpeed.SelectedIndex = item.display_speed - 1;
                this.numUpDownStayTime.Value = item.stay_time;
                // Stay time is disabled for effects 44–47, and speed is disabled for effect 2.
                numUpDownStayTime.Enabled = (item.display_effects < 44 ||
                  item.display_effects > 47);
                numUpDownDisplaySpeed.Enabled = !(item.display_effects == 2);
                
                updating = false;
                //改变pictrue模式
                LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, this.picListBox.SelectedIndex);
                LedScreen.ChangePicMode(GobalData.MainForm.ScreenNode.DisplayKey, item.display_effects);

                if (suffix.Equals(".gif"))
                {
                    this.cmbDisplayEffects.Enabled = false;
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        this.numUpDownStayTime.Enabled = true;
                        this.numUpDownDisplaySpeed.Enabled = false;
                    }
                    else
                    {
                        this.numUpDownStayTime.Enabled = false;
                        this.numUpDownDisplaySpeed.Enabled = true;
                    }
                }
                // Other protocols send level + 15, so level 1 becomes 16.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    LedScreen.ChangePicSpeed(GobalData.MainForm.ScreenNode.DisplayKey, (item.display_speed + 15));
                }
                else
                {
                    // On the second protocol, scrolling effects map levels 1–4 to 14–17, for
                    // example level 4 to 17. All other effects send the level unchanged.
                    int speed = item.display_speed;
                    //20181209-增加判断横向流动和竖向流动，如果不是流动则速度给到16级
                    if (item.display_effects >= 3 && item.display_effects <= 6
                        || (item.display_effects >= 44 && item.display_effects <= 47))
                    {
                        if (item.display_speed == 1)
                        {
                            speed = 14;
                        }
                        else if (item.display_speed == 2)
                        {
                            speed = 15;
                        }
                        else if (item.display_speed == 3)
                        {
                            speed = 16;

                        }
                        else if (item.display_speed == 4)
                        {
                            speed = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(GobalData.MainForm.ScreenNode.DisplayKey, speed);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnListBoxClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Makes the list selection current and passes the item's guid to OnDoubleClick.
        /// </summary>
        void OnListBoxDoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.selectedIndex = this.picListBox.SelectedIndex;
                // With no selection, SelectedIndex is -1 and this lookup throws, which the catch
                // below logs.
                PictureUnitType item = this.pictureType.Items[this.picListBox.SelectedIndex];
                this.OnDoubleClick(item.unique_identifier);
            }
            catch (Exception ex)
            {
                // Clears updating even though this handler never sets it.
                logger.ErrorFormat("OnListBoxDoubleClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
    }
}
