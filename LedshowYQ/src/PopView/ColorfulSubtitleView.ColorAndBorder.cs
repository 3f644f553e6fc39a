/*
 * Handles the colorful-text editor's events: picking and adding gradient picture units, redrawing
 * the gradient whenever the mode, the color count or a color changes, switching multi-line layout,
 * copying one unit's effect settings to later units, and editing the border and animation texture.
 * Each handler updates the model objects (pictureType, selectHollowUnit, selectUnit,
 * selectBroderUnit, selectBGUnit, pictureNode) and then pushes the change to the preview through
 * LedScreen calls keyed by screenInfo.DisplayKey. A shared updating flag stops re-entry: a handler
 * that changes other controls sets it, so handlers that check it return early on the resulting
 * change events, and it is cleared at the end or in the catch. Gradient pictures are saved as PNG
 * files in the project resource picture folder, named by the unit's unique identifier. Border
 * images are resized once into a convert folder under the application directory and reused after
 * that.
 */
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Preview.ColorComBox;
using LedshowYQ.Utils;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GNU.Gettext;
using Alrerel.Utils;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 彩色字
    /// </summary>
    public partial class ColorfulSubtitleView : UserControl
    {
        #region 彩色字颜色、图片事件
        /// <summary>
        /// 点击 列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorfulSelectedChange(object sender, EventArgs e)
        {
            try
            {
                // updating is true while another handler is filling these controls. Returning here
                // stops a change made in code to hollowListBox from reloading the unit and writing
                // it back.
                if (updating)
                {
                    return;
                }
                // With an empty list nothing happens, so a SelectedIndex of -1 is never used to
                // find a unit.
                if (hollowListBox.Items.Count > 0)
                {
                    // Set before the stay-time, speed and effect controls are assigned below, so
                    // their own change handlers return early instead of writing the values back
                    // into the unit.
                    updating = true;
                    int index = hollowListBox.SelectedIndex;
                    // OnAddClick adds hollowListBox entries in step with the
                    // PictureColorfulStyleUnitType items in pictureType.Items, but Items may also
                    // hold other unit types. i counts only the matching items, so the list index
                    // maps to the right one. Example: Items = [A(style), B(other), C(style)] and
                    // list index 1 selects C.
                    int i = 0;
                    for (int j = 0; j < pictureType.Items.Count; j++)
                    {
                        if (pictureType.Items[j] is PictureColorfulStyleUnitType)
                        {
                            PictureColorfulStyleUnitType unit = (PictureColorfulStyleUnitType)pictureType.Items[j];
                            if (i == index)
                            {
                                selectHollowUnit = unit;
                                break;
                            }
                            i++;
                        }
                    }
                    hollowStayTimeCmb.Value = selectHollowUnit.stay_time;
                    // Units store speed counting from 1 (OnAddClick writes SelectedIndex + 1), so
                    // 1 is subtracted to get the combo index. Stored speeds of zero or less go to
                    // index 0. Example: display_speed 3 selects index 2.
                    hollowDisplaySpeedCmb.SelectedIndex = selectHollowUnit.display_speed <= 0 ? 0 : selectHollowUnit.display_speed - 1;
                    // The stored effect value is used directly as the combo index.
                    hollowDisplayEffectsCmb.SelectedIndex = selectHollowUnit.display_effects;
                    // The preview is told to highlight the same position, using the list index
                    // rather than the index into pictureType.Items.
                    LedScreen.SetFocusColorItem(screenInfo.DisplayKey, index);
                    // If an exception is thrown before this line, the catch block resets
                    // updating.
                    updating = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorfulSelectedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // Set for the whole method. When SelectedIndex is assigned below, the selection
                // change it raises returns early in OnColorfulSelectedChange, and the preview
                // focus is then set by hand with the index that AddTextColorImg returns.
                updating = true;
                PictureColorfulStyleUnitType unit = new PictureColorfulStyleUnitType();
                // The new GUID names both the unit and its picture, so the file path is
                // ProjectPath, then the resource picture folder, then the identifier and ".png".
                unit.unique_identifier = GlobalHelper.OnCreateGuid();
                unit.file = GobalData.ProjectPath + GobalData.projectResourcePicPath + unit.unique_identifier + ".png";
                // The gradient now shown in the preview box is saved as the unit's picture.
                // Backslashes are swapped for the platform separator before saving. If Save
                // throws, the catch runs before anything is added to the node tree, the item list
                // or the preview.
                colorfulPictureBox.Image.Save(unit.file.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                // file_type holds the color count chosen in countNumericUpDown when the unit was
                // added.
                unit.file_type = (int)countNumericUpDown.Value;
                // order is the number of style units already in pictureType.Items, so units are
                // numbered 0, 1, 2 and so on in the order they were added. Example: with two style
                // units present, the new unit gets order 2.
                int count = 0;
                for (int i = 0; i < pictureType.Items.Count; i++)
                {
                    if (pictureType.Items[i] is PictureColorfulStyleUnitType)
                    {
                        count++;
                    }
                }
                unit.order = count <= 0 ? 0 : count;
                unit.stay_time = (int)hollowStayTimeCmb.Value;
                // The effect is found from the combo's displayed text through UtiltsHelper, not
                // from its SelectedIndex.
                unit.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(hollowDisplayEffectsCmb.SelectedItem.ToString(), 0);
                // Speed is stored counting from 1. OnColorfulSelectedChange subtracts 1 again when
                // it loads the unit.
                unit.display_speed = hollowDisplaySpeedCmb.SelectedIndex + 1;
                // The unit is added in three places that must stay in the same order: a tree node
                // under pictureNode, pictureType.Items, and the list-box text showing its file and
                // order. OnColorfulSelectedChange relies on the last two lining up.
                ColorTextHollowUnitNode node = new ColorTextHollowUnitNode(unit);
                node.Parent = pictureNode;
                pictureNode.Children.Add(node);
                pictureType.Items.Add(unit);
                hollowListBox.Items.Add(unit.file + "(" + unit.order + ")");
                // Registers the picture with the preview under the program (pin) and picture-node
                // identifiers, with effect, speed and stay time. The index returned is used below
                // to focus the new entry.
                int index = LedScreen.AddTextColorImg(screenInfo.DisplayKey, pin.Obj.unique_identifier, pictureNode.Obj.unique_identifier, unit.file, unit.display_effects, unit.display_speed, unit.stay_time);
                hollowListBox.SelectedIndex = hollowListBox.Items.Count - 1;
                selectHollowUnit = unit;
                LedScreen.SetFocusColorItem(screenInfo.DisplayKey, index);
                updating = false;
                // Marks the main form's program as changed since it was last saved.
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAddClick >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 线性渐变模式改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLinearModeSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Mode index 4 always draws with four colors, so the count is forced to 4 and the
                // control locked. Any other mode unlocks it.
                if (linergradientModeComboBox.SelectedIndex == 4)
                {
                    countNumericUpDown.Value = 4;
                    countNumericUpDown.Enabled = false;
                }
                else
                {
                    countNumericUpDown.Enabled = true;
                }
                // The old preview image is disposed before a new one is drawn, and the box is
                // cleared so it never shows a disposed image, even if drawing fails below.
                if (colorfulPictureBox.Image != null)
                {
                    colorfulPictureBox.Image.Dispose();
                    colorfulPictureBox.Image = null;
                }
                try
                {
                    Image image = null;
                    if (linergradientModeComboBox.SelectedIndex == 4)//四色渐变
                    {
                        Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor, color3ComboBox.SelectColor, color4ComboBox.SelectColor };
                        // Draws the four combo colors along a fill path. Color.White is passed to
                        // the helper as a further color argument.
                        image = GobalData.ColorfulPicUtil.OnDrawColorfulFillPathCustomer(pictureType.w, pictureType.h, colors, Color.White);
                    }
                    else
                    {
                        // With a count below 2, a two-color gradient made from the first two
                        // combos is drawn in the selected mode.
                        if (countNumericUpDown.Value < 2)
                        {
                            Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor };
                            image = GobalData.ColorfulPicUtil.OnDrawColorfulCustomer(pictureType.w, pictureType.h, colors, linergradientModeComboBox.SelectedIndex);
                        }
                        else
                        {
                            // For a count of N, the combos named color1ComboBox up to
                            // colorNComboBox in colorsPanel each add one color, and each color
                            // gets a position 1/N further on, starting from 0. Example: N = 4
                            // gives step 0.25 and positions 0, 0.25, 0.5, 0.75.
                            IList<Color> colors = new List<Color>();
                            IList<float> positions = new List<float>();
                            float position = 0;
                            float step = 1 / (float)countNumericUpDown.Value;
                            for (int i = 1; i <= countNumericUpDown.Value; i++)
                            {
                                string comboName = "color" + i + "ComboBox";
                                // Combos are found by name among colorsPanel's controls. A color
                                // and its position are added together, so the two lists always
                                // have the same length.
                                foreach (Control control in colorsPanel.Controls)
                                {
                                    if (control.Name.Equals(comboName))
                                    {
                                        ColorCombox colorCombox = (ColorCombox)control;
                                        colors.Add(colorCombox.SelectColor);
                                        positions.Add(position);
                                        position += step;
                                    }
                                }
                            }
                            // The last position is set to 1 so the final color sits at the far
                            // end. With N = 4 the positions become 0, 0.25, 0.5, 1.
                            positions[positions.Count - 1] = 1;
                            image = GobalData.ColorfulPicUtil.OnDrawColorful(pictureType.w, pictureType.h, colors.ToArray(), positions.ToArray(), linergradientModeComboBox.SelectedIndex);
                        }
                    }
                    // The selected unit's old picture file is deleted before the new image is
                    // saved under its identifier-based name.
                    if (File.Exists(selectHollowUnit.file))
                    {
                        File.Delete(selectHollowUnit.file);
                    }
                    selectHollowUnit.file = GobalData.ProjectPath + GobalData.projectResourcePicPath + selectHollowUnit.unique_identifier + ".png";
                    // The same Image object is saved to disk and kept as the preview image. It is
                    // disposed the next time any of the gradient handlers runs.
                    image.Save(selectHollowUnit.file.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                    colorfulPictureBox.Image = image;
                    // Tells the preview for this display key to refresh its color item after the
                    // picture file has changed.
                    LedScreen.RefreshColorItem(screenInfo.DisplayKey);
                }
                catch (Exception ex)
                {
                    // Failures in drawing or saving are logged here. The preview box stays empty,
                    // because its old image was already disposed and cleared above.
                    logger.ErrorFormat("OnColorfulSelectedChange >> colorfulPictureBox.BackgroundImage>{0:s}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLinearModeSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorfulColorCountChange(object sender, EventArgs e)
        {
            try
            {
                // Also skipped while GobalData.IsChangeLanguage is set.
                if (updating || GobalData.IsChangeLanguage)
                {
                    return;
                }
                // Called with the new count before the gradient is rebuilt; the loop below reads
                // the combos by name up to that count.
                OnShowColorCount((int)countNumericUpDown.Value);
                if (colorfulPictureBox.Image != null)
                {
                    colorfulPictureBox.Image.Dispose();
                    colorfulPictureBox.Image = null;
                }
                try
                {
                    Image image = null;
                    // Draws in the same three cases as OnLinearModeSelectedChange. Here the old
                    // file is not deleted first; the save below writes to the same
                    // identifier-based path.
                    if (linergradientModeComboBox.SelectedIndex == 4)//四色渐变
                    {
                        Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor, color3ComboBox.SelectColor, color4ComboBox.SelectColor };
                        image = GobalData.ColorfulPicUtil.OnDrawColorfulFillPathCustomer(pictureType.w, pictureType.h, colors, Color.White);
                    }
                    else
                    {
                        if (countNumericUpDown.Value < 2)
                        {
                            Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor };
                            image = GobalData.ColorfulPicUtil.OnDrawColorfulCustomer(pictureType.w, pictureType.h, colors, linergradientModeComboBox.SelectedIndex);
                        }
                        else
                        {
                            IList<Color> colors = new List<Color>();
                            IList<float> positions = new List<float>();
                            float position = 0;
                            // Example: N = 3 gives step about 0.333 and positions 0, 0.333, 0.667.
                            // The last one is then set to 1.
                            float step = 1 / (float)countNumericUpDown.Value;
                            for (int i = 1; i <= countNumericUpDown.Value; i++)
                            {
                                string comboName = "color" + i + "ComboBox";
                                foreach (Control control in colorsPanel.Controls)
                                {
                                    if (control.Name.Equals(comboName))
                                    {
                                        ColorCombox colorCombox = (ColorCombox)control;
                                        colors.Add(colorCombox.SelectColor);
                                        positions.Add(position);
                                        position += step;
                                    }
                                }
                            }
                            positions[positions.Count - 1] = 1;
                            image = GobalData.ColorfulPicUtil.OnDrawColorful(pictureType.w, pictureType.h, colors.ToArray(), positions.ToArray(), linergradientModeComboBox.SelectedIndex);
                        }
                    }
                    // Rebuilding the path from the identifier keeps the file name the same across
                    // redraws, so each unit has only one picture file.
                    selectHollowUnit.file = GobalData.ProjectPath + GobalData.projectResourcePicPath + selectHollowUnit.unique_identifier + ".png";
                    image.Save(selectHollowUnit.file.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                    colorfulPictureBox.Image = image;
                    LedScreen.RefreshColorItem(screenInfo.DisplayKey);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnColorfulSelectedChange >> colorfulPictureBox.BackgroundImage>{0:s}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorfulColorCountChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 颜色选择改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorSelectChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (colorfulPictureBox.Image != null)
                {
                    colorfulPictureBox.Image.Dispose();
                    colorfulPictureBox.Image = null;
                }
                try
                {
                    Image image = null;
                    // Any color change redraws the gradient with the current mode and count, in
                    // the same three cases as the mode and count handlers.
                    if (linergradientModeComboBox.SelectedIndex == 4)//四色渐变
                    {
                        Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor, color3ComboBox.SelectColor, color4ComboBox.SelectColor };
                        image = GobalData.ColorfulPicUtil.OnDrawColorfulFillPathCustomer(pictureType.w, pictureType.h, colors, Color.White);
                    }
                    else
                    {
                        if (countNumericUpDown.Value < 2)
                        {
                            Color[] colors = new Color[] { color1ComboBox.SelectColor, color2ComboBox.SelectColor };
                            image = GobalData.ColorfulPicUtil.OnDrawColorfulCustomer(pictureType.w, pictureType.h, colors, linergradientModeComboBox.SelectedIndex);
                        }
                        else
                        {
                            IList<Color> colors = new List<Color>();
                            IList<float> positions = new List<float>();
                            float position = 0;
                            // The smallest count that reaches this branch is 2: step 0.5 gives
                            // positions 0 and 0.5, and the last one is set to 1, giving 0 and 1.
                            float step = 1 / (float)countNumericUpDown.Value;
                            for (int i = 1; i <= countNumericUpDown.Value; i++)
                            {
                                string comboName = "color" + i + "ComboBox";
                                foreach (Control control in colorsPanel.Controls)
                                {
                                    if (control.Name.Equals(comboName))
                                    {
                                        ColorCombox colorCombox = (ColorCombox)control;
                                        colors.Add(colorCombox.SelectColor);
                                        positions.Add(position);
                                        position += step;
                                    }
                                }
                            }
                            positions[positions.Count - 1] = 1;
                            image = GobalData.ColorfulPicUtil.OnDrawColorful(pictureType.w, pictureType.h, colors.ToArray(), positions.ToArray(), linergradientModeComboBox.SelectedIndex);
                        }
                    }
                    selectHollowUnit.file = GobalData.ProjectPath + GobalData.projectResourcePicPath + selectHollowUnit.unique_identifier + ".png";
                    image.Save(selectHollowUnit.file.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                    // The new image replaces the preview, and the preview item is refreshed to
                    // match the saved file.
                    colorfulPictureBox.Image = image;
                    LedScreen.RefreshColorItem(screenInfo.DisplayKey);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnColorfulSelectedChange >> colorfulPictureBox.BackgroundImage>{0:s}", ex.Message);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnColorSelectChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 多行文本改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMultiLineChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // The checkbox state is stored as an integer layout flag on the picture and sent
                // to the preview.
                pictureType.layout = FormPublicMethod.OnConvertBoolToInt32(mutilCheckBox.Checked);
                LedScreen.ChangeColorTxtMulti(screenInfo.DisplayKey, pictureType.layout);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMultiLineChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 设置效果单元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingUnit(object sender, EventArgs e)
        {
            try
            {
                // Acts only when unitListBox has entries and the user confirms the prompt.
                if (unitListBox.Items.Count > 0)
                {
                    if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        try
                        {
                            // selectedIndex is the position of the current unit in
                            // pictureType.Items. When it is the last item there is nothing after
                            // it, so the method returns without changing anything.
                            int index = selectedIndex;
                            if (index + 1 == pictureType.Items.Count)
                            {
                                return;
                            }
                            // Copies the selected unit's effect, speed, stay time and wave
                            // settings to every PictureColorfulUnitType that comes after it.
                            // Earlier units and items of other types are left as they are.
                            for (int i = index + 1; i < pictureType.Items.Count; i++)
                            {
                                if (pictureType.Items[i] is PictureColorfulUnitType)
                                {
                                    PictureColorfulUnitType unit = (PictureColorfulUnitType)pictureType.Items[i];
                                    unit.display_effects = selectUnit.display_effects;
                                    unit.display_speed = selectUnit.display_speed;
                                    unit.stay_time = selectUnit.stay_time;
                                    unit.wave_amplitude = selectUnit.wave_amplitude;
                                    unit.wave_count = selectUnit.wave_count;
                                    unit.wave_effects = selectUnit.wave_effects;
                                    unit.wave_speed = selectUnit.wave_speed;
                                }
                            }
                            // The preview is updated only for screens using Protocol_Second. For
                            // other protocols the units are changed but ChangeAllEffect is not
                            // called.
                            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                int speed = selectUnit.display_speed;
                                // For effects 3 to 6 and 44 to 47, speeds 1 to 4 are sent to the
                                // preview as 14 to 17. Other effects and speeds are sent as they
                                // are. Example: effect 5 at speed 2 sends 15. Only the value sent
                                // changes; the stored unit speed stays the same.
                                if ((selectUnit.display_effects > 2 && selectUnit.display_effects <= 6) || (selectUnit.display_effects >= 44 && selectUnit.display_effects <= 47))
                                {
                                    if (selectUnit.display_speed == 1)
                                    {
                                        speed = 14;
                                    }
                                    else if (selectUnit.display_speed == 2)
                                    {
                                        speed = 15;
                                    }
                                    else if (selectUnit.display_speed == 3)
                                    {
                                        speed = 16;
                                    }
                                    else if (selectUnit.display_speed == 4)
                                    {
                                        speed = 17;
                                    }
                                }
                                LedScreen.ChangeAllEffect(screenInfo.DisplayKey, selectUnit.display_effects, speed, selectUnit.stay_time);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("OnSettingUnit >> ERROR>{0:s}", ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSettingUnit >> ERROR>{0:s}", ex.Message);
            }
        }
        #endregion

        #region 彩色字边框
        /// <summary>
        /// 边框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Set so that control changes made below do not trigger the other border handlers.
                updating = true;
                // The border settings group is enabled only while the border checkbox is checked.
                colofulBorderGroupBox.Enabled = colofulBorderCheckBox.Checked;
                // For effects 62 and 65 the speed combo is disabled, the same rule
                // OnBroderEffectsChanged applies.
                int broder_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                if (broder_effects == 62 || broder_effects == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                if (colofulBorderCheckBox.Checked)
                {
                    pictureNode.Obj.broder_enable = 1;
                    try
                    {
                        // The method first tries to enable an existing border object in the
                        // preview. If that throws, the catch below creates the border object from
                        // the selected style instead.
                        LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    }
                    catch (Exception)
                    {
                        // Makes sure a style is selected. If the style text is still empty, the
                        // source file suffix falls back to 8_0.
                        if (borderStyleCmb.SelectedIndex < 0 || borderStyleCmb.SelectedItem == null)
                        {
                            borderStyleCmb.SelectedIndex = 0;
                        }
                        string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + (string.IsNullOrEmpty(borderStyleCmb.Text) ? "8_0" : borderStyleCmb.Text);
                        // Converted border images are cached under image\border\convert, named M,
                        // then the style text, then _ and border_w. The conversion runs only when
                        // that file is missing, so later calls reuse it.
                        string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                        string strConvertPath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName;
                        if (!File.Exists(strConvertPath))
                        {
                            // The source style image is resized to 64 by border_w pixels.
                            Bitmap _Bitmap = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                            _Bitmap.Save(strConvertPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            _Bitmap.Dispose();
                            _Bitmap = null;
                        }

                        // The effect index is looked up again from the combo text. The speed
                        // argument is the combo index plus 9 (counting from 1, plus 8). Example:
                        // index 0 sends 9.
                        int broder_speed = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                        LedScreen.AddBolderObj(screenInfo.DisplayKey, pin.Obj.unique_identifier, pictureNode.Obj.unique_identifier, strConvertPath, "", broder_speed, borderSpeedCmb.SelectedIndex + 1 + 8, 4, pictureNode.Obj.broder_enable);
                    }
                }
                else
                {
                    // When unchecked, the preview border is disabled and the picture's
                    // broder_enable flag is set to 0.
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 0);
                    pictureNode.Obj.broder_enable = 0;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 边框样式界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)//为comBox绘制内容
        {
            try
            {
                // Owner-draws each border style entry: its imageList picture at the left of the
                // bounds, then its text, moved right by the image width.
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size imageSize = imageList.ImageSize; //获取imageList中ImageSize属性中的Size对象
                // A new FontDialog is created only to read its default Font for the item text.
                FontDialog dialog = new FontDialog();
                Font myFont = dialog.Font;
                // Index -1 is raised when there is no item to draw, and nothing is drawn then.
                if (e.Index >= 0)
                {
                    // 绘制文本
                    string text = (string)borderStyleCmb.Items[e.Index];
                    StringFormat stringformat = new StringFormat();
                    stringformat.Alignment = StringAlignment.Near;
                    // Both branches draw the same picture, text and focus rectangle, so every item
                    // state looks the same.
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, myFont, new SolidBrush(Color.Black), r.Left + imageSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, myFont, new SolidBrush(Color.Black), r.Left + imageSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 动画样式界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAnimationStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Owner-draws each texture entry using its imageList1 picture. The text is empty,
                // so only the image shows.
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size imageSize = imageList1.ImageSize; //获取imageList中ImageSize属性中的Size对象
                FontDialog dialog = new FontDialog();
                Font myFont = dialog.Font;

                ImageAttributes imgAttr = new ImageAttributes();
                imgAttr.SetColorKey(Color.Black, Color.Red, System.Drawing.Imaging.ColorAdjustType.Default);

                // As with border styles, index -1 draws nothing.
                if (e.Index >= 0)
                {
                    // 绘制文本
                    string text = "";
                    StringFormat stringformat = new StringFormat();
                    stringformat.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, myFont, new SolidBrush(Color.Black), r.Left + imageSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList1.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(text, myFont, new SolidBrush(Color.Black), r.Left + imageSize.Width, r.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAnimationStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 改变样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // strFilePath is the unconverted source image for the chosen style. It is stored
                // in file_path at the end.
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                // For style indexes above 15, except the last item, the size is fixed: combo index
                // 7 and border_w 8, following the index-plus-one rule of OnBroderStyleSizeChanged.
                // border_w is set here directly because updating makes that handler return early.
                // Example: with 20 items, index 16 locks size 8, and index 19 leaves it editable.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                // The cache name uses border_w after the possible reset above, so a locked style
                // always uses its size-8 image.
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap _Bitmap = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    _Bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    _Bitmap.Dispose();
                    _Bitmap = null;
                }
                // The preview gets the converted image path, while the unit keeps the source path.
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                selectBroderUnit.file_path = strFilePath;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 动画改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextureCmbSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This handler does not check updating, so it also runs when the index is set in
                // code.
                selectBGUnit.display_pic = textureCmb.SelectedIndex;
                // The texture file name is the index padded to two digits. Indexes 46 and above
                // load a .gif, lower ones a .png. Example: index 7 gives 07.png and index 50 gives
                // 50.gif.
                selectBGUnit.display_pic_path = AppDomain.CurrentDomain.BaseDirectory + @"image\animation\" + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");
                // The stored direction is converted by GobalData.OnGetAnimationDirection before it
                // is sent with the other particle settings.
                int direction = GobalData.OnGetAnimationDirection(selectBGUnit.direction);
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, selectBGUnit.display_effects, selectBGUnit.display_pic_path, selectBGUnit.display_density, selectBGUnit.display_size, selectBGUnit.display_speed, direction);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextureCmbSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 边框大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                // The combo index counts from 0 and the width from 1. Example: index 7 gives a
                // width of 8.
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + borderStyleCmb.Text;
                string convertedName = borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                // Uses the same convert cache as the style handler, keyed by style text and width,
                // so each size of a style is converted only once.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                {
                    Bitmap _Bitmap = FormPublicMethod.OnConvertPicture(strFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    _Bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    _Bitmap.Dispose();
                    _Bitmap = null;
                }
                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 改变效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string text = borderEffectsCmb.SelectedItem.ToString();
                int broder_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(text, 3);

                // The preview gets the looked-up effect as it is, while the unit stores a mapped
                // value: 65, 66 and 67 are stored as 62, 63 and 64, and all other values are
                // stored unchanged.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broder_effects);
                if (broder_effects == 65)
                {
                    selectBroderUnit.display_effects = 62;
                }
                else if (broder_effects == 66)
                {
                    selectBroderUnit.display_effects = 63;
                }
                else if (broder_effects == 67)
                {
                    selectBroderUnit.display_effects = 64;
                }
                else
                {
                    selectBroderUnit.display_effects = broder_effects;
                }
                // flicker_grade is 0 for looked-up effects 62 to 64 and 4 for all others,
                // including 65 to 67 even though those are stored as 62 to 64.
                if (broder_effects == 62 || broder_effects == 63 || broder_effects == 64)//"闪烁2","闪烁4","闪烁8"
                {
                    selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    selectBroderUnit.flicker_grade = 4;
                }
                // Speed cannot be edited for effects 62 and 65, matching OnBorderChecked.
                if (broder_effects == 62 || broder_effects == 65)
                {
                    borderSpeedCmb.Enabled = false;
                }
                else
                {
                    borderSpeedCmb.Enabled = true;
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// 改变速度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                string text = borderEffectsCmb.SelectedItem.ToString();
                int broder_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(text, 3);
                // The preview speed is the combo index plus 9, while the unit stores the index
                // plus 1. Example: index 2 sends 11 and stores 3. The effect is read again so
                // ChangeBolder gets the current effect together with the new speed.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, borderSpeedCmb.SelectedIndex + 1 + 8, 4, broder_effects);
                selectBroderUnit.display_speed = borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        #endregion
    }
}
