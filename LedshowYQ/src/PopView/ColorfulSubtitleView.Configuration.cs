/*
 * Loads one colorful text node into the editor and keeps the editor in step with the model and the
 * LED preview. Config fills the shared fields pictureNode, pictureType, screenInfo and pin, fits
 * the area to the screen, and sorts the node's Items into text units, hollow style units and one
 * background unit. It then fills the controls for the first text unit and the first hollow unit
 * and draws the gradient preview. When colorful display is enabled it makes sure a background unit
 * exists, and it loads or creates the border unit tied to this panel, caching a resized border
 * image on disk. RefreshValue copies the model's position and size back into the four number
 * boxes, so it can only run after Config has set pictureType.
 */
namespace LedshowYQ.PopView
{
    using Alrerel.DynamicallyPre;
    using Alrerel.Utils.Helper;
    using Alrerel.Xml;
    using LedshowYQ;
    using LedshowYQ.Model;
    using LedshowYQ.Preview.ColorComBox;
    using LedshowYQ.Utils;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class ColorfulSubtitleView : UserControl
    {
        /// <summary>
        /// Runs from top to bottom inside one try block. Any exception, such as a node whose Parent
        /// is not a ProgramInfoNode at the cast below, is logged and resets updating to false. In
        /// that case the controls stay partly filled and the later steps are skipped. The updating
        /// flag is true for the whole load and is set back to false only at the very end or in the
        /// catch.
        /// </summary>
        public void Config(ColorTextNode node, ScreenNode screenInfo)
        {
            try
            {
                this.updating = true;
                try
                {
                    // The stored language code uses underscores, so "zh_CN" becomes "zh-CN" before
                    // CultureInfo parses it. An unknown name throws, but the inner catch only logs
                    // it, so loading continues with the old texts.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    // Revert and Localize are given the same store object, so each Config call
                    // localizes the form again from what that store holds.
                    GNU.Gettext.WinForms.Localizer.Revert(this, this.store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, this.store);
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }
                // These fields are read by RefreshValue and by the rest of the class after Config
                // returns. The cast requires the node's parent to be a ProgramInfoNode.
                this.pictureNode = node;
                this.pictureType = node.Obj;
                this.screenInfo = screenInfo;
                this.pin = (ProgramInfoNode) node.Parent;
                this.tabControl.SelectedIndex = 0;
                this.updating = true;
                // The maxima are set before the values are assigned further down. A NumericUpDown
                // throws ArgumentOutOfRangeException when Value is set outside its Minimum to
                // Maximum range.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;
                // An area that runs past the screen edge is reset in the model itself, not only in
                // the controls. Example: screen width 128, x 100, w 64 gives 164 > 128, so x
                // becomes 0 and w becomes 128. Height is handled the same way with y and h.
                if ((this.pictureType.x + this.pictureType.w) > screenInfo.Obj.w)
                {
                    this.pictureType.x = 0;
                    this.pictureType.w = screenInfo.Obj.w;
                }
                if ((this.pictureType.y + this.pictureType.h) > this.screenInfo.Obj.h)
                {
                    this.pictureType.y = 0;
                    this.pictureType.h = this.screenInfo.Obj.h;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
                this.updating = true;
                this.OnInitalLinearGradient();
                this.OnInitBGDisplayDirection(true);
                this.OnInitWaveEffects(0);
                this.OnInitBGDisplayEffects();
                this.InitBroderDisplayEffects();
                this.InitDisplayEffects(false);
                this.updating = true;
                // Fills the wave count list in mode 0 from the area size. The mode 1 and 2 calls
                // further down, for horizontal and vertical waves, refill it.
                this.OnInitWaveCount(0, this.pictureType.w, this.pictureType.h);
                this.txtBoxName.Text = this.pictureType.name;
                this.numUpDownX.Value = this.pictureType.x;
                this.numUpDownY.Value = this.pictureType.y;
                this.numUpDownW.Value = this.pictureType.w;
                this.numUpDownH.Value = this.pictureType.h;
                GobalData.MainForm.MiddleView.AlphaValue = this.pictureType.transparency;
                this.updating = true;
                // The selections and both lists are cleared so that units from a previously loaded
                // node do not stay shown or selected.
                this.selectBGUnit = null;
                this.selectHollowUnit = null;
                this.selectUnit = null;
                this.hollowListBox.Items.Clear();
                this.unitListBox.Items.Clear();
                // styleOrder numbers the hollow style units and textOrder numbers the text units. Each list
                // gets its own 0-based order that follows the position in Items.
                int styleOrder = 0;
                int textOrder = 0;
                // Items of any other type are skipped. If there are several background units, the
                // last one becomes selectBGUnit. The order values are written back into the units
                // in the model.
                for (int i = 0; i < this.pictureType.Items.Count; i++)
                {
                    if (this.pictureType.Items[i] is PictureColorfulUnitType)
                    {
                        PictureColorfulUnitType item = (PictureColorfulUnitType) this.pictureType.Items[i];
                        this.cmbDisplayEffects.Enabled = true;
                        this.numUpDownStayTime.Enabled = true;
                        item.order = textOrder;
                        this.unitListBox.Items.Add(item);
                        textOrder++;
                    }
                    else if (this.pictureType.Items[i] is PictureColorfulStyleUnitType)
                    {
                        PictureColorfulStyleUnitType hollowUnit = (PictureColorfulStyleUnitType) this.pictureType.Items[i];
                        hollowUnit.order = styleOrder;
                        this.hollowListBox.Items.Add(hollowUnit);
                        styleOrder++;
                    }
                    else if (this.pictureType.Items[i] is PictureColorfulBGType)
                    {
                        PictureColorfulBGType bgUnit = (PictureColorfulBGType) this.pictureType.Items[i];
                        this.selectBGUnit = bgUnit;
                    }
                }
                // layout and colorful_enable are turned into text with ToString and then into a
                // bool by the shared helper.
                this.mutilCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.pictureType.layout.ToString());
                this.enableCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.pictureType.colorful_enable.ToString());
                if (this.unitListBox.Items.Count > 0)
                {
                    // selectedIndex is kept in step with the list selection and is passed to
                    // LedScreen.SetFocusItem at the end of this branch.
                    this.selectedIndex = 0;
                    this.unitListBox.SelectedIndex = 0;
                    PictureColorfulUnitType selectedItem = (PictureColorfulUnitType) this.unitListBox.SelectedItem;
                    // The stored effect index is mapped to its name and then translated, because
                    // the combo lists translated names. The index is then read back from the shown
                    // name, so effectIndex follows what the combo actually shows.
                    this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectedItem.display_effects, 0));
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                    // 0x2c to 0x2f are 44 to 47. Effects 3, 4, 44 and 45 use wave mode 2, effects
                    // 5, 6, 46 and 47 use mode 1, and all other effects use mode 0.
                    if (((effectIndex == 0x2c) || (effectIndex == 0x2d)) || ((effectIndex == 3) || (effectIndex == 4)))
                    {
                        this.OnInitWaveEffects(2);
                    }
                    else if ((((effectIndex == 0x2e) || (effectIndex == 0x2f)) || (effectIndex == 5)) || (effectIndex == 6))
                    {
                        this.OnInitWaveEffects(1);
                    }
                    else
                    {
                        this.OnInitWaveEffects(0);
                    }
                    // Effects 3 to 6 and 0x2c to 0x2f refill the speed list with mode 4 and enable
                    // it. Effects 0 and 2 disable it. Any other effect gets the sixteen-level list,
                    // enabled.
                    if (((effectIndex > 2) && (effectIndex <= 6)) || ((effectIndex >= 0x2c) && (effectIndex <= 0x2f)))
                    {
                        this.InitDisplaySpeed(4);
                        this.updating = true;
                        this.unitDisplaySpeedCmb.Enabled = true;
                    }
                    else if ((effectIndex == 0) || (effectIndex == 2))
                    {
                        this.unitDisplaySpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.InitDisplaySpeed(16);
                        this.unitDisplaySpeedCmb.Enabled = true;
                    }
                    this.updating = true;
                    // display_speed is stored 1-based and the combo is 0-based. A stored 5 selects
                    // index 4, and 0 or a negative value selects index 0.
                    this.unitDisplaySpeedCmb.SelectedIndex = (selectedItem.display_speed <= 0) ? 0 : (selectedItem.display_speed - 1);
                    // Stay time is disabled only for effects 44 to 47. Every other effect enables
                    // it.
                    if ((effectIndex >= 0x2c) && (effectIndex <= 0x2f))
                    {
                        this.numUpDownStayTime.Enabled = false;
                    }
                    else if ((effectIndex > 2) && (effectIndex <= 6))
                    {
                        this.numUpDownStayTime.Enabled = true;
                    }
                    else
                    {
                        this.numUpDownStayTime.Enabled = true;
                    }
                    this.updating = true;
                    this.numUpDownStayTime.Value = selectedItem.stay_time;
                    // A negative wave_effects is treated as 0 before the name is looked up in
                    // table 2.
                    string effectname = UtiltsHelper.OnDisplayEffectIndexGetEffectName((selectedItem.wave_effects < 0) ? 0 : selectedItem.wave_effects, 2);
                    // Horizontal wave names refill the count list in mode 1 and vertical ones in
                    // mode 2. Any other name keeps the mode 0 list built earlier.
                    if (effectname.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) || effectname.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")))
                    {
                        this.OnInitWaveCount(1, this.pictureType.w, this.pictureType.h);
                    }
                    else if (effectname.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")) || effectname.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                    {
                        this.OnInitWaveCount(2, this.pictureType.w, this.pictureType.h);
                    }
                    this.updating = true;
                    this.waveStuntCmb.SelectedItem = GobalData.allcatalog.GetString(effectname);
                    // Index 0 of the wave list counts as no wave, so speed, count and amplitude
                    // are switched off.
                    if (this.waveStuntCmb.SelectedIndex > 0)
                    {
                        this.waveSpeedCmb.Enabled = true;
                        this.waveCountCmb.Enabled = true;
                        this.alphaProgressTrackBar.Enabled = true;
                        this.alphaLabel.Enabled = true;
                    }
                    else
                    {
                        this.waveSpeedCmb.Enabled = false;
                        this.waveCountCmb.Enabled = false;
                        this.alphaProgressTrackBar.Enabled = false;
                        this.alphaLabel.Enabled = false;
                    }
                    // The speed combo is enabled only for the two moving waves, which overrides
                    // the enabling done just above.
                    if (effectname.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) || effectname.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")))
                    {
                        this.waveSpeedCmb.Enabled = false;
                    }
                    else if (effectname.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")) || effectname.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                    {
                        this.waveSpeedCmb.Enabled = true;
                    }
                    else
                    {
                        this.waveSpeedCmb.Enabled = false;
                    }
                    this.updating = true;
                    this.waveSpeedCmb.SelectedItem = selectedItem.wave_speed;
                    this.waveCountCmb.SelectedItem = selectedItem.wave_count;
                    // Amplitude is capped at 100 and the capped value is written back into the
                    // unit. For example, 150 becomes 100 before it reaches the track bar and
                    // label.
                    selectedItem.wave_amplitude = (selectedItem.wave_amplitude > 100) ? 100 : selectedItem.wave_amplitude;
                    this.alphaProgressTrackBar.Value = selectedItem.wave_amplitude;
                    this.alphaLabel.Text = selectedItem.wave_amplitude.ToString();
                    this.selectUnit = selectedItem;
                    this.fontAlignment = selectedItem.align_horizontal;
                    this.groupBoxDisplayEffects.Enabled = true;
                    LedScreen.SetFocusItem(this.screenInfo.DisplayKey, this.selectedIndex);
                }
                else
                {
                    // Defaults used when the node has no text units. The effects group is disabled
                    // because there is no unit to edit.
                    this.cmbDisplayEffects.SelectedIndex = 3;
                    this.unitDisplaySpeedCmb.SelectedIndex = 1;
                    this.numUpDownStayTime.Value = 0M;
                    this.waveStuntCmb.SelectedIndex = 0;
                    this.waveSpeedCmb.SelectedIndex = 1;
                    this.waveCountCmb.SelectedIndex = 0;
                    this.alphaProgressTrackBar.Value = 30;
                    this.alphaLabel.Text = "30";
                    this.groupBoxDisplayEffects.Enabled = false;
                }
                this.updating = true;
                // The gradient always starts with mode 0 and seven colors, so OnShowColorCount is
                // asked for 7 color pickers.
                this.linergradientModeComboBox.SelectedIndex = 0;
                this.countNumericUpDown.Value = 7M;
                this.OnShowColorCount((int) this.countNumericUpDown.Value);
                if (this.hollowListBox.Items.Count > 0)
                {
                    PictureColorfulStyleUnitType hollowUnit;
                    this.hollowListBox.SelectedIndex = 0;
                    hollowUnit = (PictureColorfulStyleUnitType) this.hollowListBox.SelectedItem;
                    int effectIndex = hollowUnit.display_effects;
                    // Stay time is disabled for effects 44 to 47 and enabled for 3 to 6. Any other
                    // effect leaves the control as it was.
                    if ((effectIndex >= 0x2c) && (effectIndex <= 0x2f))
                    {
                        this.hollowStayTimeCmb.Enabled = false;
                    }
                    else if ((effectIndex > 2) && (effectIndex <= 6))
                    {
                        this.hollowStayTimeCmb.Enabled = true;
                    }
                    this.hollowStayTimeCmb.Value = hollowUnit.stay_time;
                    this.hollowDisplaySpeedCmb.SelectedIndex = (hollowUnit.display_speed <= 0) ? 0 : (hollowUnit.display_speed - 1);
                    this.hollowDisplayEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(hollowUnit.display_effects, 0));
                    this.selectHollowUnit = hollowUnit;
                    // The old preview bitmap is disposed before it is replaced, so its GDI
                    // resources are released.
                    if (this.colorfulPictureBox.Image != null)
                    {
                        this.colorfulPictureBox.Image.Dispose();
                        this.colorfulPictureBox.Image = null;
                    }
                    try
                    {
                        // Color combos are found by name, "color1ComboBox" through
                        // "color7ComboBox", in colorsPanel. A stop is added only for a combo that
                        // exists, so a missing one leaves no gap. With 7 colors the step is 1/7 ≈
                        // 0.143, which gives stops 0, 0.143 … 0.857. The last stop is then forced
                        // to 1 so the gradient reaches the far edge.
                        IList<Color> colors = new List<Color>();
                        IList<float> stops = new List<float>();
                        float stop = 0f;
                        float step = 1f / ((float) this.countNumericUpDown.Value);
                        int colorNumber = 1;
                        while (colorNumber <= this.countNumericUpDown.Value)
                        {
                            string comboName = "color" + colorNumber + "ComboBox";
                            foreach (Control control in this.colorsPanel.Controls)
                            {
                                if (control.Name.Equals(comboName))
                                {
                                    ColorCombox colorCombo = (ColorCombox) control;
                                    colors.Add(colorCombo.SelectColor);
                                    stops.Add(stop);
                                    stop += step;
                                }
                            }
                            colorNumber++;
                        }
                        // If no combo matched, stops is empty and this index is -1. The
                        // ArgumentOutOfRangeException that follows is caught below and only
                        // logged, so the preview stays empty.
                        stops[stops.Count - 1] = 1f;
                        // Draws the preview at the area's width and height with the chosen colors,
                        // stops and gradient mode.
                        this.colorfulPictureBox.Image = GobalData.ColorfulPicUtil.OnDrawColorful(this.pictureType.w, this.pictureType.h, colors.ToArray<Color>(), stops.ToArray<float>(), this.linergradientModeComboBox.SelectedIndex);
                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("Config >> Image FromFile>{0:s}", ex.Message);
                    }
                }
                else
                {
                    // Defaults used when there is no hollow unit. The preview is built the same
                    // way as above, but a failure here goes to the outer catch instead of a local
                    // one.
                    this.hollowDisplaySpeedCmb.SelectedIndex = 1;
                    this.hollowStayTimeCmb.Value = 0M;
                    this.hollowDisplayEffectsCmb.SelectedIndex = 4;
                    IList<Color> colors = new List<Color>();
                    IList<float> stops = new List<float>();
                    float stop = 0f;
                    float step = (float) (1f / ((float) this.countNumericUpDown.Value));
                    for (int j = 1; j <= this.countNumericUpDown.Value; j++)
                    {
                        string comboName = "color" + j + "ComboBox";
                        foreach (Control control in this.colorsPanel.Controls)
                        {
                            if (control.Name.Equals(comboName))
                            {
                                ColorCombox colorCombo = (ColorCombox) control;
                                colors.Add(colorCombo.SelectColor);
                                stops.Add(stop);
                                stop += step;
                            }
                        }
                    }
                    stops[stops.Count - 1] = 1f;
                    this.colorfulPictureBox.Image = GobalData.ColorfulPicUtil.OnDrawColorful(this.pictureType.w, this.pictureType.h, colors.ToArray<Color>(), stops.ToArray<float>(), this.linergradientModeComboBox.SelectedIndex);
                    // The effect index is read back from the combo's shown text. Effects 44 to 47
                    // get stay time 0 with the box disabled, and 3 to 6 get 5 with the box
                    // enabled.
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.hollowDisplayEffectsCmb.SelectedItem.ToString(), 0);
                    if ((effectIndex >= 0x2c) && (effectIndex <= 0x2f))
                    {
                        this.hollowStayTimeCmb.Value = 0M;
                        this.hollowStayTimeCmb.Enabled = false;
                    }
                    else if ((effectIndex > 2) && (effectIndex <= 6))
                    {
                        this.hollowStayTimeCmb.Value = 5M;
                        this.hollowStayTimeCmb.Enabled = true;
                    }
                    this.updating = true;
                    // Calls the add handler directly with a null sender and null event arguments
                    // while updating is still true.
                    this.OnAddClick(null, null);
                    this.updating = true;
                }
                this.updating = true;
                if (FormPublicMethod.OnConvertStringToBool(this.pictureType.colorful_enable.ToString()))
                {
                    this.bgGroupBox.Enabled = true;
                    // No background unit was found in Items, so a default one is built. Effects
                    // and picture store the combo index as is, while speed, size and density are
                    // stored 1-based. The default speed index 5 is stored as 6, size index 9 as 10
                    // and density index 1 as 2.
                    if (this.selectBGUnit == null)
                    {
                        this.bgDisplayEffectsCmb.SelectedIndex = 3;
                        this.bgDirectionCmb.SelectedIndex = 0;
                        this.bgDisplaySizeCmb.SelectedIndex = 9;
                        this.bgDisplaySpeedCmb.SelectedIndex = 5;
                        this.bgDisplyDensityCmb.SelectedIndex = 1;
                        this.textureCmb.SelectedIndex = 3;
                        this.bgDirectionCmb.SelectedIndex = 0;
                        PictureColorfulBGType bgUnit = new PictureColorfulBGType {
                            order = 0,
                            display_effects = this.bgDisplayEffectsCmb.SelectedIndex,
                            display_speed = this.bgDisplaySpeedCmb.SelectedIndex + 1,
                            display_size = this.bgDisplaySizeCmb.SelectedIndex + 1,
                            display_density = this.bgDisplyDensityCmb.SelectedIndex + 1,
                            direction = this.bgDirectionCmb.SelectedItem.ToString(),
                            display_pic = this.textureCmb.SelectedIndex,
                            unique_identifier = GlobalHelper.OnCreateGuid()
                        };
                        this.selectBGUnit = bgUnit;
                        // The new unit is added both to the node tree, as a child node, and to the
                        // model's Items list, so the two stay in step.
                        ColorTextBgUnitNode item = new ColorTextBgUnitNode(bgUnit) {
                            Parent = this.pictureNode
                        };
                        this.pictureNode.Children.Add(item);
                        this.pictureType.Items.Add(bgUnit);
                        int direction = GobalData.OnGetAnimationDirection(bgUnit.direction);
                        string animationFolder = AppDomain.CurrentDomain.BaseDirectory + @"image\animation\";
                        // The picture number is padded to two digits and numbers 46 (0x2e) and up
                        // use .gif. For example, picture 3 gives "image\animation\03.png" and 46
                        // gives "46.gif".
                        this.selectBGUnit.display_pic_path = animationFolder + bgUnit.display_pic.ToString().PadLeft(2, '0') + ((bgUnit.display_pic >= 0x2e) ? ".gif" : ".png");
                        // Registers the background with the screen using the area corners (x, y)
                        // and (x + w, y + h). Transparency is turned from a percentage to a 0–1
                        // fraction, so 80 becomes 0.8.
                        LedScreen.AddParticleObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, bgUnit.unique_identifier, this.pictureNode.Obj.unique_identifier, this.pictureNode.Obj.x, this.pictureNode.Obj.y, this.pictureNode.Obj.x + this.pictureNode.Obj.w, this.pictureNode.Obj.y + this.pictureNode.Obj.h, (float) (this.pictureNode.Obj.transparency / 100.0), this.pictureNode.Obj.z_order, this.selectBGUnit.display_pic_path, bgUnit.display_effects, bgUnit.display_speed, bgUnit.display_density, bgUnit.display_size, direction);
                    }
                    // The combos show either the unit just created or the one loaded from Items.
                    // The 1-based stored values go back to 0-based indexes, with 0 or less mapped
                    // to 0.
                    this.textureCmb.SelectedIndex = this.selectBGUnit.display_pic;
                    this.bgDisplayEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBGUnit.display_effects, 1));
                    this.bgDisplaySpeedCmb.SelectedIndex = (this.selectBGUnit.display_speed <= 0) ? 0 : (this.selectBGUnit.display_speed - 1);
                    this.bgDisplyDensityCmb.SelectedIndex = (this.selectBGUnit.display_density <= 0) ? 0 : (this.selectBGUnit.display_density - 1);
                    this.bgDisplaySizeCmb.SelectedIndex = (this.selectBGUnit.display_size <= 0) ? 0 : (this.selectBGUnit.display_size - 1);
                    this.bgDirectionCmb.SelectedItem = this.selectBGUnit.direction;
                }
                else
                {
                    // With colorful display off, the group is disabled and filled with defaults.
                    // Unlike the enabled path, no background unit is created.
                    this.bgGroupBox.Enabled = false;
                    this.bgDisplayEffectsCmb.SelectedIndex = 3;
                    this.bgDirectionCmb.SelectedIndex = 4;
                    this.bgDisplaySizeCmb.SelectedIndex = 9;
                    this.bgDisplaySpeedCmb.SelectedIndex = 5;
                    this.bgDisplyDensityCmb.SelectedIndex = 1;
                }
                this.textureCmb.Enabled = true;
                this.bgDisplaySpeedCmb.Enabled = true;
                // The background effect is read back from the shown name in table 1. Effects 2, 3,
                // 4 and 6 disable the texture choice, and effect 13 disables the speed choice.
                int bgEffectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.bgDisplayEffectsCmb.SelectedItem.ToString(), 1);
                if ((((bgEffectIndex == 2) || (bgEffectIndex == 3)) || (bgEffectIndex == 4)) || (bgEffectIndex == 6))
                {
                    this.textureCmb.Enabled = false;
                }
                if (bgEffectIndex == 13)
                {
                    this.bgDisplaySpeedCmb.Enabled = false;
                }
                this.updating = true;
                this.colofulBorderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.pictureNode.Obj.broder_enable.ToString());
                this.colofulBorderGroupBox.Enabled = this.colofulBorderCheckBox.Checked;
                this.broderNode = null;
                // Looks through the program's children for the first BroderNode whose
                // association_panel equals this panel's identifier. If none matches, broderNode
                // stays null.
                for (int k = 0; k < this.pin.Children.Count; k++)
                {
                    if (this.pin.Children[k] is BroderNode)
                    {
                        BroderNode broder = (BroderNode) this.pin.Children[k];
                        if (broder.Obj.association_panel.Equals(this.pictureNode.Obj.unique_identifier))
                        {
                            this.broderNode = broder;
                            break;
                        }
                    }
                }
                // An existing border with at least one unit is loaded from its first unit.
                // Otherwise the else branch builds a default unit.
                if ((this.broderNode != null) && ((this.broderNode.Obj.broder_unit != null) && (this.broderNode.Obj.broder_unit.Count > 0)))
                {
                    bool registerBorder = false;
                    this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
                    // For example, a file_path ending in "M3.png" gives "M3", and Replace turns
                    // that into "3". Replace removes every "M" in the name, not only the first
                    // one.
                    string borderStyleName = Path.GetFileNameWithoutExtension(this.selectBroderUnit.file_path);
                    // The style name is the file name without its M prefix. If no combo entry
                    // matches, the first style is used and registerBorder marks that the border has to
                    // be registered again below.
                    this.borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    if ((this.borderStyleCmb.SelectedIndex < 0) || (this.borderStyleCmb.SelectedItem == null))
                    {
                        this.borderStyleCmb.SelectedIndex = 0;
                        registerBorder = true;
                    }
                    string effectName = "";
                    // With a non-zero flicker_grade, stored effects 62, 63 and 64 (0x3e to 0x40)
                    // are shown as effects 65, 66 and 67 (0x41 to 0x43). This is the reverse of
                    // the mapping used when a default unit is created below.
                    if (this.selectBroderUnit.flicker_grade != 0)
                    {
                        if (this.selectBroderUnit.display_effects == 0x3e)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x41, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 0x3f)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x42, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 0x40)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(0x43, 3);
                        }
                        else
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(this.selectBroderUnit.display_effects, 3);
                    }
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
                    // Speed and width are stored 1-based. A stored 0 gives index -1, which clears
                    // the selection.
                    this.borderSpeedCmb.SelectedIndex = this.selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = this.selectBroderUnit.border_w - 1;
                    // A texture width of zero or less is replaced by the default 64 (0x40) and
                    // written back to the unit.
                    this.selectBroderUnit.texture_w = (this.selectBroderUnit.texture_w <= 0) ? 0x40 : this.selectBroderUnit.texture_w;
                    string filename = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    // Styles past index 15 use a fixed width of index 7, and border_w is set to 8,
                    // except for the list's last entry. For example, with 20 styles, indexes 16 to
                    // 18 are fixed and 19 is not.
                    if ((this.borderStyleCmb.SelectedIndex > 15) && (this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1)))
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        this.selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    // Speed cannot be chosen for stored effects 62 and 65.
                    if ((this.selectBroderUnit.display_effects == 0x3e) || (this.selectBroderUnit.display_effects == 0x41))
                    {
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                    // The cached image name joins style and width. Style "3" with width 4 gives
                    // "3_4", stored as image\border\convert\M3_4.
                    string convertedName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    // The converted image is made only when it is not already on disk, at 64
                    // pixels wide and border_w pixels high.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName))
                    {
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(filename, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        if (bitmap != null)
                        {
                            // Backslashes are replaced with the platform's directory separator
                            // before saving.
                            bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            bitmap.Dispose();
                            bitmap = null;
                        }
                    }
                    if (registerBorder)
                    {
                        int borderActStyle = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        // Registration happens only when the stored style was not found in the
                        // combo. The speed argument is the combo index plus 9, so index 4 is
                        // passed as 13.
                        LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "", borderActStyle, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.pictureNode.Obj.broder_enable);
                    }
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName, "");
                }
                else
                {
                    // Defaults for a panel without a border unit: style 0, effect index 2, speed
                    // index 4 (display_speed 5) and width index 3 (border_w 4).
                    BroderUnitType newBorderUnit = new BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;
                    string path = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    int effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    newBorderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    newBorderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Shown effects 65 to 67 are stored as 62 to 64. Flicker below is decided from
                    // the shown index, so shown 65 is stored as 62 with flicker 4. On reload the
                    // non-zero flicker maps it back to 65.
                    if (effectIndex == 0x41)
                    {
                        newBorderUnit.display_effects = 0x3e;
                    }
                    else if (effectIndex == 0x42)
                    {
                        newBorderUnit.display_effects = 0x3f;
                    }
                    else if (effectIndex == 0x43)
                    {
                        newBorderUnit.display_effects = 0x40;
                    }
                    else
                    {
                        newBorderUnit.display_effects = effectIndex;
                    }
                    newBorderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    newBorderUnit.duration = 5;
                    newBorderUnit.file_path = path;
                    newBorderUnit.flickerfile_path = "";
                    newBorderUnit.texture_w = 0x40;
                    if ((effectIndex == 0x3e) || (effectIndex == 0x3f) || (effectIndex == 0x40))
                    {
                        newBorderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        newBorderUnit.flicker_grade = 4;
                    }
                    if ((effectIndex == 0x3e) || (effectIndex == 0x41))
                    {
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                    // The new unit is attached to the model only when a border node exists.
                    // Otherwise it is kept only in selectBroderUnit.
                    if (this.broderNode != null)
                    {
                        this.broderNode.Obj.broder_unit.Add(newBorderUnit);
                    }
                    this.selectBroderUnit = newBorderUnit;
                    string convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\M" + this.borderStyleCmb.Text;
                    string convertedName = this.borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    // The first value given to convertedFilePath is replaced here. The path used
                    // from now on is the cached image under the convert folder.
                    convertedFilePath = AppDomain.CurrentDomain.BaseDirectory + @"image\border\convert\M" + convertedName;
                    if (!File.Exists(convertedFilePath))
                    {
                        Bitmap bitmap = FormPublicMethod.OnConvertPicture(path, new Size(0x40, this.selectBroderUnit.border_w), 0);
                        if (bitmap != null)
                        {
                            bitmap.Save(convertedFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                            bitmap.Dispose();
                            bitmap = null;
                        }
                    }
                    int borderActStyle = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    // In this branch the border is always registered with the screen, using the
                    // same speed offset as above.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, convertedFilePath, "", borderActStyle, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.pictureNode.Obj.broder_enable);
                }
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Marks the program as unsaved and copies position and size into the number boxes while
        /// updating is true. pictureType must already be set by Config, and the values must lie
        /// within the maxima that Config set, or the assignment throws.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;
            this.updating = true;
            this.numUpDownX.Value = this.pictureType.x;
            this.numUpDownY.Value = this.pictureType.y;
            this.numUpDownW.Value = this.pictureType.w;
            this.numUpDownH.Value = this.pictureType.h;
            this.updating = false;
        }
    }
}
