/*
 * Event handlers for a colourful-subtitle editor panel that keep three structures in step: the
 * pictureType.Items list, the children of pictureNode in the program tree, and the list boxes that
 * show the units. Each change is also pushed to the LED preview through LedScreen. Add handlers
 * append the same new object to both pictureNode.Children and pictureType.Items, so delete
 * handlers can remove from both at one computed position, then rebuild the list box and renumber
 * the order fields. The shared updating flag makes handlers that check it return early while code
 * changes controls itself. New text units are handed to the main form as an EditFormInfo block,
 * and existing ones are opened with LedPadLib.OpenPad.
 */
using System;
using System.IO;
using CCWin;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.TextEdit;
using Alrerel.Xml;
using Alrerel.Utils;
using log4net;
using System.Resources;
using LedshowYQ;
using LedshowYQ.Utils;
using LedshowYQ.Model;
using System.Drawing;
using Alrerel.Utils.Helper;
using XPTable.Models;
using System.Runtime.InteropServices;
using LedshowYQ.UtilsView;

namespace LedshowYQ.PopView
{
    /// <summary>
    ///  彩色文字
    /// </summary>
    public partial class ColorfulSubtitleView : UserControl
    {
        #region 彩色文字事件处理

        /// <summary>
        ///  彩色文字图片:删除
        /// </summary>
        private void OnColorfulDeleteClick(object sender, EventArgs e)
        {
            try
            {
                // The hollowListBox position is matched against the order field of
                // PictureColorfulStyleUnitType items, since the list box shows only those items
                // while pictureType.Items also holds other unit types.
                int index = hollowListBox.SelectedIndex;
                if (index < 0)
                {
                    return;
                }
                // id ends as the position in pictureType.Items of the matching style unit, because
                // it counts every item passed, of any type, until the break. For Items [text,
                // style order 0, style order 1] and index 1, id becomes 2. If nothing matches, id
                // equals Items.Count and the RemoveAt calls below throw, which the catch logs.
                int id = 0;
                string fileName = "";
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulStyleUnitType)
                    {
                        PictureColorfulStyleUnitType Pct = (PictureColorfulStyleUnitType)pictureType.Items[i];
                        if (Pct.order == index)
                        {
                            fileName = Pct.unique_identifier;
                            break;
                        }
                    }
                    id++;
                }
                // The same position is removed from the tree children and from Items, relying on
                // the add handlers appending to both together so the two lists stay aligned
                // position for position.
                pictureNode.Children.RemoveAt(id);
                pictureType.Items.RemoveAt(id);
                hollowListBox.Items.RemoveAt(index);
                // The picture file is named after the unit's unique_identifier inside the
                // project's resource picture folder; it is deleted only when present, so a missing
                // file does not stop the removal.
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath + fileName + ".png";
                LedScreen.RemoveActiveColor(screenInfo.DisplayKey);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                // The list box is rebuilt from Items and each remaining style unit gets order 0,
                // 1, 2 and so on in list order, so order again equals list position for the next
                // delete. Deleting order 1 from 0, 1, 2 leaves orders 0 and 1.
                hollowListBox.Items.Clear();
                int n = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulStyleUnitType)
                    {
                        PictureColorfulStyleUnitType Pct = (PictureColorfulStyleUnitType)pictureType.Items[i];
                        Pct.order = n;
                        hollowListBox.Items.Add(Pct);
                        ++n;
                    }
                }
                // Selection moves to the previous entry; removing the first entry selects the new
                // first entry, and an empty list keeps -1, which clears the selection.
                index--;
                if (index < 0 && hollowListBox.Items.Count > 0)
                {
                    index = 0;
                }
                hollowListBox.SelectedIndex = index;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorfulDeleteClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///  彩色文字图片:设置当前状态
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            try
            {
                // Acts only when the second tab is shown. After confirmation, the display effect,
                // speed and stay time of the selected style unit are copied onto every style unit
                // after it in Items.
                int count = 0;
                int index = 0;
                if (this.tabControl.SelectedIndex == 1)
                {
                    count = this.hollowListBox.Items.Count;
                    index = this.hollowListBox.SelectedIndex;
                    if (count > 0)
                    {
                        if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // With the last item selected there is nothing after it to update, so
                            // nothing changes.
                            if (index + 1 == pictureType.Items.Count)
                            {
                                return;
                            }
                            // The hollowListBox position is used directly as a position in
                            // pictureType.Items here, whereas the delete handler searches by
                            // order.
                            if (pictureType.Items[index] is PictureColorfulStyleUnitType)
                            {
                                PictureColorfulStyleUnitType pcType = (PictureColorfulStyleUnitType)pictureType.Items[index];
                                for (int i = index + 1; i < pictureType.Items.Count; i++)
                                {
                                    if (pictureType.Items[i] is PictureColorfulStyleUnitType)
                                    {
                                        PictureColorfulStyleUnitType Pct = (PictureColorfulStyleUnitType)pictureType.Items[i];
                                        Pct.display_effects = pcType.display_effects;
                                        Pct.display_speed = pcType.display_speed;
                                        Pct.stay_time = pcType.stay_time;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///  彩色文字图片:名称
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            try
            {
                // Changes made by code while updating is set are skipped, and an empty box is
                // ignored so the name is never cleared.
                if (updating)
                {
                    return;
                }
                if (string.IsNullOrEmpty(txtBoxName.Text))
                {
                    return;
                }
                // The new name goes to the model, to the currently selected node of the program
                // tree and to the preview screen.
                pictureType.name = txtBoxName.Text;
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = pictureType.name;
                LedScreen.SetObjName(screenInfo.DisplayKey, pictureType.name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNameTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///  彩色文字图片:增加
        /// </summary>
        private void OnAddUnitPicClick(object sender, EventArgs e)
        {
            try
            {
                // Each chosen file becomes its own PictureColorfulUnitType; several files can be
                // picked at once.
                string[] files = new string[0];
                OpenFileDialog dg = new OpenFileDialog();
                dg.Filter = "图像文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
                dg.Multiselect = true;
                if (dg.ShowDialog() == DialogResult.OK)
                {
                    files = dg.FileNames;
                    for (int i = 0; i < files.Length; i++)
                    {
                        // updating is raised while each unit is built and cleared after it is
                        // appended; the catch also clears it so a failed file does not leave
                        // checking handlers blocked.
                        updating = true;
                        PictureColorfulUnitType pimg = new PictureColorfulUnitType();
                        pimg.unique_identifier = GlobalHelper.OnCreateGuid();
                        string extension = Path.GetExtension(dg.FileNames[i]);
                        pimg.file = dg.FileNames[i];
                        // Counting from 0 gives the number of existing units. With three units
                        // present, the new one gets order 3.
                        int maxIndex = 0;
                        for (int j = 0; j < pictureType.Items.Count; j++)
                        {
                            if (pictureType.Items[j] is PictureColorfulUnitType)
                            {
                                maxIndex++;
                            }
                        }
                        pimg.order = maxIndex < 0 ? 0 : maxIndex;
                        // Stay time and display effect come from the current controls; the effect
                        // name is turned into an index with category 0, the category used for
                        // display effects throughout this file.
                        pimg.stay_time = (int)numUpDownStayTime.Value;
                        pimg.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0);
                        // Image.FromFile keeps the file open until the image is disposed, which
                        // happens after any resized copy has been saved.
                        Image image = System.Drawing.Image.FromFile(pimg.file);
                        // An image wider or taller than 8000 pixels is zoomed to the configured
                        // maximum size on a fully transparent background and saved as a new file,
                        // and pimg.file is pointed at that copy instead of the original.
                        if (image.Width > 8000 || image.Height > 8000) //图片是否大于8000
                        {
                            Color backColor = Color.FromArgb(0, 255, 255, 255);
                            Image newPic = GobalData.ImgUtils.ZoomPicture(image, GobalData.AppSoftConfigInfo.MaxPicWidth, GobalData.AppSoftConfigInfo.MaxPicHeight, backColor);
                            string resourcePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pictureType.unique_identifier + "\\";
                            if (!Directory.Exists(resourcePath))
                            {
                                Directory.CreateDirectory(resourcePath);
                            }
                            // The copy goes into a folder named after the subtitle's
                            // unique_identifier, and the ticks suffix keeps names apart: photo.png
                            // becomes photo_<ticks>.png.
                            pimg.file = resourcePath + Path.GetFileNameWithoutExtension(pimg.file) + "_" + DateTime.Now.Ticks + Path.GetExtension(pimg.file);
                            logger.DebugFormat("OnOpenFile >> Convert To FilePath>{0:s}", pimg.file);
                            if (newPic != null)
                            {
                                // Backslashes are converted to the platform separator before
                                // saving.
                                newPic.Save(pimg.file.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                newPic.Dispose();
                                newPic = null;
                            }
                        }
                        if (image != null)
                        {
                            image.Dispose();
                            image = null;
                        }
                        cmbDisplayEffects.Enabled = true;
                        numUpDownStayTime.Enabled = true;
                        // Speed is stored 1-based: combo index 0 is saved as 1.
                        pimg.display_speed = unitDisplaySpeedCmb.SelectedIndex + 1;
                        // Picture units get fixed wave settings rather than the values shown in
                        // the wave controls.
                        pimg.wave_effects = 59;
                        pimg.wave_speed = 3;
                        pimg.wave_count = 5;
                        pimg.wave_amplitude = 250;
                        // The unit is appended to the tree node children and to Items in the same
                        // step, keeping the two aligned position for position.
                        ColorTextUnitNode colorTextUnitNode = new ColorTextUnitNode(pimg);
                        colorTextUnitNode.Parent = pictureNode;
                        pictureNode.Children.Add(colorTextUnitNode);
                        pictureType.Items.Add(pimg);
                        updating = false;
                        GobalData.MainForm.programSaved = false;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddUnitPicClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        ///  彩色文字图片:增加文字
        /// </summary>
        private void OnAddTextOpenEditForm(object sender, EventArgs e)
        {
            try
            {
                // The toolbar button is disabled for the duration of the add and re-enabled both
                // on success and in the catch.
                toolStpBtnTxf.Enabled = false;
                string directory = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                // The new text file's path is the resource picture directory combined with a name
                // from GetTxfName; the same path is stored on the unit and sent to the screen and
                // to the edit form.
                string fileName = Path.Combine(directory, GetTxfName(directory));
                int index = 0;
                PictureColorfulUnitType pimg = new PictureColorfulUnitType();
                pimg.unique_identifier = GlobalHelper.OnCreateGuid();
                pimg.display_speed = unitDisplaySpeedCmb.SelectedIndex + 1;
                // maxIndex counts the existing PictureColorfulUnitType items, so the new unit's
                // order equals that count: with two units present it gets order 2.
                int maxIndex = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType pi = (PictureColorfulUnitType)pictureType.Items[i];
                        maxIndex++;
                    }
                }
                pimg.order = maxIndex <= 0 ? 0 : maxIndex;
                pimg.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                // An unselected wave combo is forced to its first entry so SelectedItem is not
                // null when read; the wave effect name is converted with category 2.
                if (this.waveStuntCmb.SelectedIndex < 0)
                {
                    this.waveStuntCmb.SelectedIndex = 0;
                }
                pimg.wave_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.waveStuntCmb.SelectedItem.ToString(), 2);
                // waveSpeedCmb and waveCountCmb hold boxed int items, which the casts unbox
                // directly.
                pimg.wave_speed = (int)this.waveSpeedCmb.SelectedItem;
                if (this.waveCountCmb.SelectedIndex < 0)
                {
                    this.waveCountCmb.SelectedIndex = 0;
                }
                pimg.wave_count = (int)this.waveCountCmb.SelectedItem;
                // The wave amplitude is the track bar value stored as is; scaling happens only
                // when it is sent to the screen.
                pimg.wave_amplitude = alphaProgressTrackBar.Value;
                pimg.file = fileName;
                ColorTextUnitNode colorTextUnitNode = new ColorTextUnitNode(pimg);
                colorTextUnitNode.Parent = pictureNode;
                pictureNode.Children.Add(colorTextUnitNode);
                pictureType.Items.Add(pimg);
                // For a new text unit the list box entry is the file path string.
                this.unitListBox.Items.Add(pimg.file);
                // For effects 2 to 6 and 44 to 47 the 1-based speeds 1 to 4 are sent to the screen
                // as 14 to 17, so speed 2 becomes 15; other effects, and speeds above 4, pass
                // through unchanged. pimg keeps the unmapped value.
                int displayEffectsIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0);
                int display_speed = pimg.display_speed;
                if ((displayEffectsIndex >= 2 && displayEffectsIndex <= 6) || (displayEffectsIndex >= 44 && displayEffectsIndex <= 47))
                {
                    if (pimg.display_speed == 1)
                    {
                        display_speed = 14;
                    }
                    else if (pimg.display_speed == 2)
                    {
                        display_speed = 15;
                    }
                    else if (pimg.display_speed == 3)
                    {
                        display_speed = 16;
                    }
                    else if (pimg.display_speed == 4)
                    {
                        display_speed = 17;
                    }
                }
                // updating is raised around the programmatic selection so handlers that check it
                // return early, and selectUnit is set directly to the new unit instead.
                updating = true;
                selectUnit = pimg;
                this.unitListBox.SelectedIndex = this.unitListBox.Items.Count - 1;
                updating = false;
                // The screen receives the amplitude scaled by 2.5 and divided by 1000, except a
                // stored value of 1, which stays 1 before division: 200 becomes 500 and then 0.5,
                // while 1 becomes 0.001.
                int wave_amplitude = pimg.wave_amplitude == 1 ? 1 : (int)(pimg.wave_amplitude * 2.5);
                // AddTxtItem returns the screen's item index, which is focused, kept in
                // selectedIndex and passed to the edit form as ItemIndex.
                index = LedScreen.AddTxtItem(screenInfo.DisplayKey, pin.Obj.unique_identifier, pictureNode.Obj.unique_identifier, fileName, displayEffectsIndex, display_speed, (int)numUpDownStayTime.Value, pictureType.layout, pictureType.bg_transparency, pimg.wave_effects, pimg.wave_count, pimg.wave_speed, (float)wave_amplitude / 1000);
                LedScreen.SetFocusItem(screenInfo.DisplayKey, index);
                this.selectedIndex = index;
                GobalData.MainForm.programSaved = false;
                if (this.unitListBox.Items.Count <= 0)
                {
                    this.groupBoxDisplayEffects.Enabled = false;
                }
                else
                {
                    updating = true;
                    this.groupBoxDisplayEffects.Enabled = true;
                    // Effects 44 to 47 force stay time 0 and lock the box, effects 3 to 6 reset it
                    // to 5, and others keep the current value; the resulting value is then written
                    // to stay_time.
                    if (displayEffectsIndex >= 44 && displayEffectsIndex <= 47)
                    {
                        this.numUpDownStayTime.Value = 0;
                        this.numUpDownStayTime.Enabled = false;
                    }
                    else
                    {
                        if (displayEffectsIndex > 2 && displayEffectsIndex <= 6)
                        {
                            this.numUpDownStayTime.Value = 5;
                            this.numUpDownStayTime.Enabled = true;
                        }
                        else
                        {
                            this.numUpDownStayTime.Enabled = true;
                        }
                    }
                    pimg.stay_time = (int)numUpDownStayTime.Value;
                    // Effects 44, 45, 3 and 4 load wave effect set 2, effects 46, 47, 5 and 6 load
                    // set 1, and all others set 0; the same grouping is used when a unit is
                    // selected.
                    if (displayEffectsIndex == 44 || displayEffectsIndex == 45 || displayEffectsIndex == 3 || displayEffectsIndex == 4)
                    {
                        this.OnInitWaveEffects(2);
                    }
                    else if (displayEffectsIndex == 46 || displayEffectsIndex == 47 || displayEffectsIndex == 5 || displayEffectsIndex == 6)
                    {
                        this.OnInitWaveEffects(1);
                    }
                    else
                    {
                        this.OnInitWaveEffects(0);
                    }
                    updating = true;
                    // For effects 3 to 6 and 44 to 47 the speed list is rebuilt with 4 entries and
                    // the second is chosen; effects 0 and 2 disable the speed combo, and others
                    // leave it as it is.
                    if ((displayEffectsIndex > 2 && displayEffectsIndex <= 6) || (displayEffectsIndex >= 44 && displayEffectsIndex <= 47))
                    {
                        this.InitDisplaySpeed(4);
                        updating = true;
                        this.unitDisplaySpeedCmb.SelectedIndex = 1;
                        this.unitDisplaySpeedCmb.Enabled = true;
                    }
                    else if (displayEffectsIndex == 0 || displayEffectsIndex == 2)
                    {
                        this.unitDisplaySpeedCmb.Enabled = false;
                    }
                    updating = true;
                    // A negative wave effect is read as 0 before its name is looked up.
                    string wave_effects_name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(pimg.wave_effects < 0 ? 0 : pimg.wave_effects, 2);
                    // Horizontal wave names rebuild the count list with mode 1 and vertical ones
                    // with mode 2, using the subtitle's width and height, and the unit's count is
                    // then reselected in the new list.
                    if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) ||
                        wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")))
                    {
                        OnInitWaveCount(1, pictureType.w, pictureType.h);
                        this.waveCountCmb.SelectedItem = pimg.wave_count;
                    }
                    else if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")) ||
                        wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                    {
                        OnInitWaveCount(2, pictureType.w, pictureType.h);
                        this.waveCountCmb.SelectedItem = pimg.wave_count;
                    }
                    updating = true;
                    // Only moving waves enable the wave speed combo; stationary waves and any
                    // other wave effect disable it.
                    if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) ||
                        wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")))
                    {
                        this.waveSpeedCmb.Enabled = false;
                    }
                    else if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")) ||
                        wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                    {
                        this.waveSpeedCmb.Enabled = true;
                    }
                    else
                    {
                        this.waveSpeedCmb.Enabled = false;
                    }
                    this.waveStuntCmb.SelectedItem = wave_effects_name;
                }
                // AreaW and AreaH are filled from pictureType.w and pictureType.h as they stand.
                // ColorSize is fixed at 5, the same value passed to OpenPad when an existing text
                // is edited.
                EditFormInfo ef = default(EditFormInfo);
                ef.AreaW = pictureType.w;
                ef.AreaH = pictureType.h;
                ef.FilePath = fileName;
                ef.Muti = pictureType.layout;
                ef.ItemIndex = index;
                ef.NewLayout = 0;
                ef.ColorSize = 5;
                // The struct is copied into unmanaged memory and its pointer posted to the main
                // form window. PostMessage returns without waiting for the message to be handled,
                // so the block must stay allocated past this call and is not freed in this method.
                int structSize = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr ptrstruuser = Marshal.AllocHGlobal(structSize);
                Marshal.StructureToPtr(ef, ptrstruuser, false);
                Win32API.PostMessage(GobalData.MainForm.formhand, 1273, 0, ptrstruuser);
                updating = false;
                toolStpBtnTxf.Enabled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddTextOpenEditForm >> ERROR>{0:s}", ex.Message);
                updating = false;
                toolStpBtnTxf.Enabled = true;
            }
        }

        /// <summary>
        ///  彩色文字图片:是否启用背景动画
        /// </summary>
        private void OnEnableBgCheckChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // colorful_enable stores the check state as an integer, and the background group
                // box is enabled to match.
                pictureType.colorful_enable = FormPublicMethod.OnConvertBoolToInt32(enableCheckBox.Checked);
                this.bgGroupBox.Enabled = enableCheckBox.Checked;
                // The background unit is created once, the first time the box is toggled with none
                // selected, from the current background combos with 1-based indexes, and appended
                // to both the tree children and Items; unchecking later does not remove it from
                // Items.
                if (selectBGUnit == null)
                {
                    PictureColorfulBGType bgUnit = new PictureColorfulBGType();
                    bgUnit.order = 0;
                    bgUnit.display_effects = this.bgDisplayEffectsCmb.SelectedIndex + 1;
                    bgUnit.display_speed = this.bgDisplaySpeedCmb.SelectedIndex + 1;
                    bgUnit.display_size = this.bgDisplaySizeCmb.SelectedIndex + 1; ;
                    bgUnit.display_density = this.bgDisplyDensityCmb.SelectedIndex + 1;
                    // The direction is kept as the combo text and turned into a number by
                    // OnGetAnimationDirection only when the particle is added.
                    bgUnit.direction = this.bgDirectionCmb.SelectedItem.ToString();
                    bgUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    selectBGUnit = bgUnit;
                    ColorTextBgUnitNode colorTextBgUnitNode = new ColorTextBgUnitNode(bgUnit);
                    colorTextBgUnitNode.Parent = pictureNode;
                    pictureNode.Children.Add(colorTextBgUnitNode);
                    pictureType.Items.Add(bgUnit);
                }
                if (this.enableCheckBox.Checked)
                {
                    int animationDirection = GobalData.OnGetAnimationDirection(selectBGUnit.direction);
                    // The particle layer covers the subtitle's rectangle given as left, top, right
                    // and bottom (x + w, y + h) and its transparency percentage as a fraction, so
                    // 80 becomes 0.8; the particle image is picked by effect number from the
                    // image/animation folder.
                    LedScreen.AddParticleObj(screenInfo.DisplayKey, pin.Obj.unique_identifier, selectBGUnit.unique_identifier, pictureNode.Obj.unique_identifier, pictureNode.Obj.x, pictureNode.Obj.y, pictureNode.Obj.x + pictureNode.Obj.w, pictureNode.Obj.y + pictureNode.Obj.h, (float)((double)pictureNode.Obj.transparency / 100.0), pictureNode.Obj.z_order, GobalData.ProjectPath + "/image/animation/" + selectBGUnit.display_effects + ".png", selectBGUnit.display_effects, selectBGUnit.display_speed, selectBGUnit.display_density, selectBGUnit.display_size, animationDirection);
                }
                else
                {
                    // Unchecking removes the particle from the preview by the background unit's
                    // identifier.
                    LedScreen.RemoveParticle(screenInfo.DisplayKey, selectBGUnit.unique_identifier);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEnableBgCheckChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Loads the unit at the chosen list position into the effect, speed, stay time and wave
        /// controls and focuses it on the preview, holding updating true so handlers that check it
        /// do not write the control changes back to the unit.
        /// </summary>
        private void OnColorTextSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                int index = this.unitListBox.SelectedIndex;
                // The list position is matched by counting only PictureColorfulUnitType items, so
                // Items [background, A, B] with index 1 selects B. If nothing matches, selectUnit
                // keeps its earlier value.
                int _id = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType ct = (PictureColorfulUnitType)pictureType.Items[i];
                        if (_id == index)
                        {
                            selectUnit = ct;
                            break;
                        }
                        ++_id;
                    }
                }
                if (selectUnit == null)
                {
                    return;
                }
                // The stored effect index is turned into a localized name to select the combo
                // entry, then read back as an index from that selection.
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectUnit.display_effects, 0));
                int displayEffectsIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0);
                if (displayEffectsIndex == 44 || displayEffectsIndex == 45 || displayEffectsIndex == 3 || displayEffectsIndex == 4)
                {
                    OnInitWaveEffects(2);
                }
                else if (displayEffectsIndex == 46 || displayEffectsIndex == 47 || displayEffectsIndex == 5 || displayEffectsIndex == 6)
                {
                    OnInitWaveEffects(1);
                }
                else
                {
                    OnInitWaveEffects(0);
                }
                // Effects 3 to 6 and 44 to 47 get a 4-entry speed list, effects 0 and 2 disable
                // speed, and every other effect gets a 16-entry list.
                if ((displayEffectsIndex > 2 && displayEffectsIndex <= 6) || (displayEffectsIndex >= 44 && displayEffectsIndex <= 47))
                {
                    this.InitDisplaySpeed(4);
                    updating = true;
                    this.unitDisplaySpeedCmb.Enabled = true;
                }
                else if (displayEffectsIndex == 0 || displayEffectsIndex == 2)
                {
                    this.unitDisplaySpeedCmb.Enabled = false;
                }
                else
                {
                    this.InitDisplaySpeed(16);
                    this.unitDisplaySpeedCmb.Enabled = true;
                }
                // Effects 44 to 47 lock the stay time box; every other effect leaves it enabled.
                updating = true;
                if (displayEffectsIndex >= 44 && displayEffectsIndex <= 47)
                {
                    this.numUpDownStayTime.Enabled = false;
                }
                else
                {
                    if (displayEffectsIndex > 2 && displayEffectsIndex <= 6)
                    {
                        this.numUpDownStayTime.Enabled = true;
                    }
                    else
                    {
                        this.numUpDownStayTime.Enabled = true;
                    }
                }
                // updating is raised again before each group of assignments so the following
                // control changes stay suppressed whatever the helper calls above leave it as.
                updating = true;
                // display_speed is 1-based, so 3 selects index 2; zero or negative values select
                // the first entry.
                this.unitDisplaySpeedCmb.SelectedIndex = selectUnit.display_speed <= 0 ? 0 : selectUnit.display_speed - 1;
                this.numUpDownStayTime.Value = selectUnit.stay_time;
                string wave_effects_name = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectUnit.wave_effects < 0 ? 0 : selectUnit.wave_effects, 2);
                if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) ||
                    wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")))
                {
                    OnInitWaveCount(1, pictureType.w, pictureType.h);
                }
                else if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")) ||
                    wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                {
                    OnInitWaveCount(2, pictureType.w, pictureType.h);
                }
                this.waveStuntCmb.SelectedItem = wave_effects_name;
                // A first or missing wave entry disables speed, count and amplitude; the
                // stationary-wave check after it then turns wave speed off again for stationary
                // waves.
                if (this.waveStuntCmb.SelectedIndex <= 0)
                {
                    this.waveSpeedCmb.Enabled = false;
                    this.waveCountCmb.Enabled = false;
                    this.alphaProgressTrackBar.Enabled = false;
                }
                else
                {
                    this.waveSpeedCmb.Enabled = true;
                    this.waveCountCmb.Enabled = true;
                    this.alphaProgressTrackBar.Enabled = true;
                }
                if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) ||
                    wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")))
                {
                    this.waveSpeedCmb.Enabled = false;
                }
                else if (wave_effects_name.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")) ||
                    wave_effects_name.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                {
                    this.waveSpeedCmb.Enabled = true;
                }
                else
                {
                    this.waveSpeedCmb.Enabled = false;
                }
                updating = true;
                // Wave speed and count are selected last, after the count list may have been
                // rebuilt for the wave orientation above.
                this.waveSpeedCmb.SelectedItem = selectUnit.wave_speed;
                this.waveCountCmb.SelectedItem = selectUnit.wave_count;
                // The preview focus uses the same list position, with the display key taken from
                // the main form's screen node.
                LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, index);
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorTextSelectedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Opens the selected unit's file in the pad editor and refreshes the preview afterwards.
        /// </summary>
        private void OnColorTextDoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (selectUnit == null)
                {
                    return;
                }
                string fileName = selectUnit.file;
                // The stored path is resolved through OnCheckFileExist first; if the result is
                // empty or absent, a localized message shows it and nothing opens.
                fileName = UtiltsHelper.OnCheckFileExist(selectUnit.file);
                if (!File.Exists(fileName) || string.IsNullOrEmpty(fileName))
                {
                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), fileName));
                    return;
                }
                // OpenPad gets the configured editor position, the subtitle's width and height,
                // the language enum value minus one, the file, the layout, 5 as used for new
                // texts, and the main form handle.
                LedPadLib.OpenPad(GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, pictureType.w, pictureType.h, (int)GobalData.languageTypeEnum - 1, fileName, pictureType.layout, 5, GobalData.MainForm.Handle);
                // The preview item is refreshed after OpenPad returns so it shows the edited file.
                LedScreen.RefreshItem(GobalData.MainForm.ScreenNode.DisplayKey);
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorTextDoubleClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        ///  彩色文字图片:删除
        /// </summary>
        private void OnDeleteUnitPicClick(object sender, EventArgs e)
        {
            try
            {
                // With an empty list there is nothing to delete, so the handler only clears
                // updating and returns.
                if (this.unitListBox.Items.Count <= 0)
                {
                    updating = false;
                    return;
                }
                // The unit is found by order equal to the list position, and id counts every Items
                // entry passed, so it ends as the unit's position in Items and in the tree
                // children.
                int index = this.unitListBox.SelectedIndex;
                string fileName = "";
                int id = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType ct = (PictureColorfulUnitType)pictureType.Items[i];
                        if (ct.order == index)
                        {
                            fileName = ct.file;
                            break;
                        }
                    }
                    id++;
                }
                updating = true;
                pictureNode.Children.RemoveAt(id);
                pictureType.Items.RemoveAt(id);
                this.unitListBox.Items.RemoveAt(index);
                // The preview's current active item is removed rather than one looked up by
                // identifier.
                LedScreen.RemoveActiveItem(GobalData.MainForm.ScreenNode.DisplayKey);
                string resourceDir = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                // Only files inside the project's resource picture folder are deleted, compared
                // without regard to case; files added from elsewhere stay on disk.
                if (fileName.StartsWith(resourceDir, StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(fileName);
                }
                updating = true;
                // The list is rebuilt from Items and orders renumbered 0, 1, 2 in Items order so
                // order again matches list position; deleting order 1 of 0, 1, 2 leaves 0 and 1.
                this.unitListBox.Items.Clear();
                int n = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType ct = (PictureColorfulUnitType)pictureType.Items[i];
                        ct.order = n;
                        this.unitListBox.Items.Add(ct);
                        ++n;
                    }
                }
                // The previous entry is selected, or the first when the first was deleted; an
                // empty list disables the effect controls instead.
                index--;
                if (index < 0 && this.unitListBox.Items.Count > 0)
                {
                    index = 0;
                }
                if (this.unitListBox.Items.Count <= 0)
                {
                    this.groupBoxDisplayEffects.Enabled = false;
                }
                else
                {
                    this.groupBoxDisplayEffects.Enabled = true;
                    // updating is cleared before the selection is set so a selection handler that
                    // checks it runs and loads the newly selected unit into the controls.
                    updating = false;
                    this.unitListBox.SelectedIndex = index;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteUnitPicClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the 1-based speed on the selected unit and sends the screen the same 14 to 17
        /// mapping for effects 2 to 6 and 44 to 47 used when a text is added, based on the unit's
        /// stored effect; speed 4 under effect 45 is sent as 17. A null selectUnit throws and is
        /// logged.
        /// </summary>
        private void OnUnitSpeedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                selectUnit.display_speed = this.unitDisplaySpeedCmb.SelectedIndex + 1;
                int display_speed = selectUnit.display_speed;
                if ((selectUnit.display_effects >= 2 && selectUnit.display_effects <= 6) || (selectUnit.display_effects >= 44 && selectUnit.display_effects <= 47))
                {
                    if (selectUnit.display_speed == 1)
                    {
                        display_speed = 14;
                    }
                    else if (selectUnit.display_speed == 2)
                    {
                        display_speed = 15;
                    }
                    else if (selectUnit.display_speed == 3)
                    {
                        display_speed = 16;
                    }
                    else if (selectUnit.display_speed == 4)
                    {
                        display_speed = 17;
                    }
                }
                LedScreen.ChangePicSpeed(screenInfo.DisplayKey, display_speed);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnUnitSpeedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Stores the 1-based hollow speed on selectHollowUnit and sends it to the preview without
        /// remapping; changes made while updating is set are ignored.
        /// </summary>
        private void OnHollowSpeedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                selectHollowUnit.display_speed = this.hollowDisplaySpeedCmb.SelectedIndex + 1;
                LedScreen.ChangeActiveColorSpeed(screenInfo.DisplayKey, selectHollowUnit.display_speed);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnHollowSpeedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion 彩色文字事件处理
    }
}
