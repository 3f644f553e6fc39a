/*
 * Event handlers for a colorful-subtitle editing panel. Each handler copies control values into
 * the selected model objects (selectUnit for the text effect and its wave, selectHollowUnit for
 * the hollow image effect, selectBGUnit for the background particles, and pictureType for the
 * whole item). It then sends the change to the LED preview through LedScreen calls keyed by
 * screenInfo.DisplayKey. A shared updating flag is raised while code sets controls itself, and
 * handlers that check it return early, so their change events do not write half-updated state
 * back. Every handler that gets through its work clears programSaved on the main form, and any
 * exception is caught and logged.
 */
namespace LedshowYQ.PopView
{
    using GNU.Gettext.WinForms;
    using Alrerel.DynamicallyPre;
    using Alrerel.Utils;
    using LedshowYQ;
    using LedshowYQ.Model;
    using LedshowYQ.Utils;
    using log4net;
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Alrerel.Xml;

    public partial class ColorfulSubtitleView : UserControl
    {
        #region 以下是彩色字幕的逻辑方法

        /// <summary>
        /// 色彩显示效果选取改变
        /// </summary>
        private void OnEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                // Returns while another handler is setting controls, and also when no text unit is
                // selected, because selectUnit is read and written throughout the rest of the
                // method.
                if (updating || selectUnit == null) { return; }

                // The first wave entry disables the wave speed, count and amplitude controls, and
                // any other entry enables them. Later steps can still change the wave speed
                // control's state.
                if (this.waveStuntCmb.SelectedIndex == 0)
                {
                    this.waveSpeedCmb.Enabled = false;
                    this.waveCountCmb.Enabled = false;
                    this.alphaLabel.Enabled = false;
                    this.alphaProgressTrackBar.Enabled = false;
                }
                else
                {
                    this.waveSpeedCmb.Enabled = true;
                    this.waveCountCmb.Enabled = true;
                    this.alphaLabel.Enabled = true;
                    this.alphaProgressTrackBar.Enabled = true;
                }

                // Once raised, the flag stays up until the end of the try block or the catch block
                // clears it. It is raised again at several points below, so the control changes in
                // between do not run their own handlers.
                updating = true;
                // Lookup kind 0 turns the display effect name into its index. The same helper is
                // called with kind 2 for wave names and kind 1 for background names.
                selectUnit.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);

                // Effects 44 to 47 force a stay time of 0 and lock the control, and effects 3 to 6
                // reset it to 5. Every other effect shows the unit's stored stay_time. For
                // example, effect 45 gives 0 and locks the control, effect 4 gives 5, and effect
                // 10 with a stored stay of 8 shows 8.
                if (selectUnit.display_effects >= 44 && selectUnit.display_effects <= 47)
                {
                    this.numUpDownStayTime.Enabled = false;
                    this.numUpDownStayTime.Value = 0;
                }
                else if (selectUnit.display_effects > 2 && selectUnit.display_effects <= 6)
                {
                    this.numUpDownStayTime.Enabled = true;
                    this.numUpDownStayTime.Value = 5;
                }
                else
                {
                    this.numUpDownStayTime.Enabled = true;
                    this.numUpDownStayTime.Value = selectUnit.stay_time;
                }

                // The wave list is rebuilt with argument 2 for effects 3, 4, 44 and 45, with
                // argument 1 for effects 5, 6, 46 and 47, and with 0 for any other effect.
                if (selectUnit.display_effects == 44 || selectUnit.display_effects == 45 ||
                    selectUnit.display_effects == 3 || selectUnit.display_effects == 4)
                {
                    OnInitWaveEffects(2);
                }
                else if (selectUnit.display_effects == 46 || selectUnit.display_effects == 47 ||
                    selectUnit.display_effects == 5 || selectUnit.display_effects == 6)
                {
                    OnInitWaveEffects(1);
                }
                else
                {
                    OnInitWaveEffects(0);
                }

                // The same effect ranges, 3 to 6 and 44 to 47, use a four-level speed list with
                // the second level selected by default, effects 0 and 2 have no adjustable
                // speed, and every other effect gets the sixteen-level list back.
                if ((selectUnit.display_effects > 2 && selectUnit.display_effects <= 6) || (selectUnit.display_effects >= 44 && selectUnit.display_effects <= 47))
                {
                    InitDisplaySpeed(4);
                    updating = true;
                    this.unitDisplaySpeedCmb.SelectedIndex = 1;
                    this.unitDisplaySpeedCmb.Enabled = true;
                }
                else if (selectUnit.display_effects == 0 || selectUnit.display_effects == 2)
                {
                    this.unitDisplaySpeedCmb.Enabled = false;
                }
                else
                {
                    InitDisplaySpeed(16);
                    updating = true;
                    // display_speed is 1-based and the list is 0-based, so speed 5 selects index
                    // 4. A speed of 0 or below selects the first entry.
                    this.unitDisplaySpeedCmb.SelectedIndex = selectUnit.display_speed <= 0 ? 0 : selectUnit.display_speed - 1;
                    this.unitDisplaySpeedCmb.Enabled = true;
                }

                updating = true;
                // Gets the name of the unit's stored wave effect, with a negative value treated as
                // 0, so the rebuilt wave list can select the same entry again.
                string effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName((selectUnit.wave_effects < 0 ? 0 : selectUnit.wave_effects), 2);  //设置效果
                // Stay time is read back from the control after the branches above, so a forced 0
                // or 5 becomes the unit's stored value.
                selectUnit.stay_time = (Int32)numUpDownStayTime.Value;
                updating = true;
                this.waveStuntCmb.SelectedItem = effectName;

                // If the stored name is not in the rebuilt list, assigning SelectedItem leaves the
                // index at -1, and the second entry is used instead.
                if (this.waveStuntCmb.SelectedIndex < 0)
                {
                    this.waveStuntCmb.SelectedIndex = 1;
                }
                // The effect index is read back from what the list actually shows, so the unit
                // matches the screen. The speed item is unboxed as Int32, so the speed list must
                // hold integers; a missing selection throws, and the catch block handles it.
                selectUnit.wave_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.waveStuntCmb.SelectedItem.ToString(), 2);
                selectUnit.wave_speed = (Int32)this.waveSpeedCmb.SelectedItem;
                string waveStyle = UtiltsHelper.OnDisplayEffectIndexGetEffectName(
                    (selectUnit.wave_effects < 0 ? 0 : selectUnit.wave_effects), 2);
                // Horizontal wave styles rebuild the count list in mode 1 and vertical styles in
                // mode 2, both sized by the item's width and height. Any other style leaves the
                // count list as it is.
                if (waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) ||
                    waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")))
                {
                    OnInitWaveCount(1, pictureType.w, pictureType.h);
                }
                else if (waveStyle.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")) || 
                    waveStyle.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                {
                    OnInitWaveCount(2, pictureType.w, pictureType.h);
                }

                // Stationary waves lock the speed list. In this handler every other style,
                // including the first entry, unlocks it.
                if (waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) || 
                    waveStyle.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")))
                {
                    waveSpeedCmb.Enabled = false;
                }
                else
                {
                    waveSpeedCmb.Enabled = true;
                }

                // The first count entry is selected when the rebuilt list has no selection, so the
                // cast below always has an item to unbox.
                if (this.waveCountCmb.SelectedIndex < 0)
                {
                    this.waveCountCmb.SelectedIndex = 0;
                }
                selectUnit.wave_count = (Int32)this.waveCountCmb.SelectedItem;
                selectUnit.wave_amplitude = this.alphaProgressTrackBar.Value;

                updating = true;

                // Sends mode, speed, stay time and wave settings to the preview, in that order,
                // after every unit field has been updated.
                LedScreen.ChangePicMode(screenInfo.DisplayKey, selectUnit.display_effects);

                // 特效方式时，将1-4级显示速度转换为14-17
                Int32 picSpeed = selectUnit.display_speed;
                // Only the four-level effects are remapped. Every other effect, and a four-level
                // speed outside 1 to 4, is sent as the stored display_speed without change.
                if ((selectUnit.display_effects > 2 && selectUnit.display_effects <= 6) || 
                    (selectUnit.display_effects >= 44 && selectUnit.display_effects <= 47))
                {
                    if (selectUnit.display_speed == 1)
                    {
                        picSpeed = 14;
                    }
                    else if (selectUnit.display_speed == 2)
                    {
                        picSpeed = 15;
                    }
                    else if (selectUnit.display_speed == 3)
                    {
                        picSpeed = 16;
                    }
                    else if (selectUnit.display_speed == 4)
                    {
                        picSpeed = 17;
                    }
                }

                LedScreen.ChangePicSpeed(screenInfo.DisplayKey, picSpeed);

                LedScreen.ChangePicStay(screenInfo.DisplayKey, selectUnit.stay_time);
                // The amplitude is multiplied by 2.5, cut to an integer and divided by 1000,
                // except that 1 stays 1. Worked examples: 40 becomes 100 and then 0.1; 3 becomes 7
                // (from 7.5) and then 0.007; 1 becomes 0.001.
                Int32 ampValEx = (selectUnit.wave_amplitude == 1 ? 1 : (Int32)((Double)selectUnit.wave_amplitude * 2.5f));
                LedScreen.ChangeWave(screenInfo.DisplayKey, selectUnit.wave_effects, selectUnit.wave_count,
                    selectUnit.wave_speed, ampValEx / 1000f);

                GobalData.MainForm.programSaved = false;
                this.updating = false;
            }
            catch (Exception ex)
            {
                // Clearing the flag here keeps a failed update from blocking every later handler
                // that checks updating.
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// 文字左右，上下效果选取改变（配合左右移动，上下移动使用）
        /// </summary>
        private void OnWaveEffectsSelectedChange(Object sender, EventArgs e)
        {
            try
            {
                // Returns while controls are being set by code. Unlike the display effect handler,
                // this one does not check for a null unit.
                if (updating)
                {
                    return;
                }

                // Same enabling rule as in the display effect handler, written as a test for an
                // index above 0.
                if (this.waveStuntCmb.SelectedIndex > 0)
                {
                    this.waveSpeedCmb.Enabled = true;
                    this.waveCountCmb.Enabled = true;
                    this.alphaLabel.Enabled = true;
                    this.alphaProgressTrackBar.Enabled = true;
                }
                else
                {
                    this.waveSpeedCmb.Enabled = false;
                    this.waveCountCmb.Enabled = false;
                    this.alphaLabel.Enabled = false;
                    this.alphaProgressTrackBar.Enabled = false;
                }

                // The selected text is compared with the names translated through
                // GobalData.allcatalog, so the checks work in the current interface language.
                String waveStyle = this.waveStuntCmb.SelectedItem.ToString();
                if (waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) || 
                    waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")))
                {
                    OnInitWaveCount(1, pictureType.w, pictureType.h);
                }
                else if (waveStyle.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")) || 
                    waveStyle.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                {
                    OnInitWaveCount(2, pictureType.w, pictureType.h);
                }
                // Stationary waves lock the speed list and moving waves unlock it. Every other
                // style, such as the first entry, locks it here.
                if (waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal stationary wave")) || waveStyle.Equals(GobalData.allcatalog.GetString("Vertical stationary wave")))
                {
                    this.waveSpeedCmb.Enabled = false;
                }
                else
                {
                    if (waveStyle.Equals(GobalData.allcatalog.GetString("Horizontal moving wave")) || waveStyle.Equals(GobalData.allcatalog.GetString("Vertical moving wave")))
                    {
                        this.waveSpeedCmb.Enabled = true;
                    }
                    else
                    {
                        this.waveSpeedCmb.Enabled = false;
                    }
                }

                // Raised before the count fallback below, so selecting the first count entry does
                // not run OnWaveCountChanged in the middle of this update.
                this.updating = true;
                this.selectUnit.wave_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(waveStyle, 2);
                this.selectUnit.wave_speed = (Int32)this.waveSpeedCmb.SelectedItem;
                if (this.waveCountCmb.SelectedIndex < 0)
                {
                    this.waveCountCmb.SelectedIndex = 0;
                }
                this.selectUnit.wave_count = (Int32)this.waveCountCmb.SelectedItem;
                this.selectUnit.wave_amplitude = this.alphaProgressTrackBar.Value;

                // Same amplitude scaling as the display effect handler: stored amplitude
                // multiplied by 2.5 and cut to an integer, with 1 kept as 1, then divided by 1000.
                Int32 ampValEx = (selectUnit.wave_amplitude == 1 ? 1 : (Int32)((Double)this.selectUnit.wave_amplitude * 2.5f));
                LedScreen.ChangeWave(screenInfo.DisplayKey, this.selectUnit.wave_effects, this.selectUnit.wave_count, this.selectUnit.wave_speed, ampValEx / 1000f);
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWaveEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// 彩色镂空改变
        /// </summary>
        private void OnHollowEffectsSelectedChange(Object sender, EventArgs e)
        {

            try
            {
                if (updating)
                {
                    return;
                }
                // Raised so that setting the stay time value below does not run
                // OnHollowStayTimeChange.
                updating = true;
                Int32 display_effects_ex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.hollowDisplayEffectsCmb.SelectedItem.ToString(), 0);
                // Uses the same stay time rules as the text effect: effects 44 to 47 get 0 with
                // the control locked, and effects 3 to 6 get 5. Other effects keep the control's
                // current value and unlock it.
                if (display_effects_ex >= 44 && display_effects_ex <= 47)
                {
                    this.hollowStayTimeCmb.Value = 0;
                    this.hollowStayTimeCmb.Enabled = false;
                }
                else
                {
                    if (display_effects_ex > 2 && display_effects_ex <= 6)
                    {
                        this.hollowStayTimeCmb.Value = 5;
                        this.hollowStayTimeCmb.Enabled = true;
                    }
                    else
                    {
                        this.hollowStayTimeCmb.Enabled = true;
                    }
                }

                selectHollowUnit.display_effects = display_effects_ex;
                // The speed list is 0-based and the stored speed is 1-based, so the first entry
                // stores speed 1.
                selectHollowUnit.display_speed = this.hollowDisplaySpeedCmb.SelectedIndex + 1;
                selectHollowUnit.stay_time = (Int32)hollowStayTimeCmb.Value;

                // Sends the hollow effect's mode, speed and stay time to the preview, matching the
                // three fields just stored.
                LedScreen.ChangeActiveColorMode(screenInfo.DisplayKey, display_effects_ex);
                LedScreen.ChangeActiveColorSpeed(screenInfo.DisplayKey, selectHollowUnit.display_speed);
                LedScreen.ChangeActiveColorStay(screenInfo.DisplayKey, selectHollowUnit.stay_time);
                GobalData.MainForm.programSaved = false;
                updating = false;

            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnHollowEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景效果改变
        /// </summary>
        private void OnBGEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // With a background unit, the chosen effect and its defaults are applied. Without
                // one, the controls are reset to fixed default entries further down.
                if (selectBGUnit != null)
                {
                    // The background unit's order is reset to 0 every time its effect changes.
                    this.selectBGUnit.order = 0;
                    Int32 display_bg_ex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.bgDisplayEffectsCmb.SelectedItem.ToString(), 1);
                    selectBGUnit.display_effects = display_bg_ex;
                    // Effect 11 rebuilds the direction list with false, and every other effect
                    // rebuilds it with true.
                    if (selectBGUnit.display_effects == 11)
                    {
                        OnInitBGDisplayDirection(false);
                    }
                    else
                    {
                        OnInitBGDisplayDirection(true);
                    }

                    if (selectBGUnit.display_effects == 1 || selectBGUnit.display_effects == 5)
                    {
                        this.bgDisplyDensityCmb.Enabled = false;
                    }
                    else
                    {
                        this.bgDisplyDensityCmb.Enabled = true;
                    }

                    // Size, speed and density are reset to fixed entries (index 9, 5 and 1) and
                    // density and speed are unlocked. updating is not raised here, so the size,
                    // speed and density handlers in this file are not blocked from acting on these
                    // selections.
                    this.bgDisplaySizeCmb.SelectedIndex = 9;

                    this.bgDisplaySpeedCmb.SelectedIndex = 5;
                    this.bgDisplyDensityCmb.SelectedIndex = 1;
                    this.bgDisplyDensityCmb.Enabled = true;
                    this.bgDisplaySpeedCmb.Enabled = true;

                    // Sets a default direction, stored as translated text: top for effects 0, 3
                    // and 7, bottom for 2 and 9, and leftbottom for 4. Any other effect keeps its
                    // direction and locks density.
                    if (selectBGUnit.display_effects == 0 || selectBGUnit.display_effects == 3 || selectBGUnit.display_effects == 7)
                    {
                        this.selectBGUnit.direction = GobalData.allcatalog.GetString("top");
                    }
                    else if (selectBGUnit.display_effects == 2 || selectBGUnit.display_effects == 9)
                    {
                        this.selectBGUnit.direction = GobalData.allcatalog.GetString("bottom");
                    }
                    else if (selectBGUnit.display_effects == 4)
                    {
                        this.selectBGUnit.direction = GobalData.allcatalog.GetString("leftbottom");
                    }
                    else
                    {
                        this.bgDisplyDensityCmb.Enabled = false;
                    }

                    // Chooses a default texture for each effect. Effects not listed select the
                    // texture whose index equals the effect number and lock the list; for example,
                    // effect 3 selects texture 3 and locks the list.
                    this.textureCmb.Enabled = true;
                    if (selectBGUnit.display_effects == 0 || selectBGUnit.display_effects == 7)
                    {
                        this.textureCmb.SelectedIndex = 0;
                    }
                    else if (selectBGUnit.display_effects == 1 || selectBGUnit.display_effects == 8)
                    {
                        this.textureCmb.SelectedIndex = 8;
                    }
                    else if (selectBGUnit.display_effects == 9)    //气泡
                    {
                        this.textureCmb.SelectedIndex = 17;
                    }
                    else if (selectBGUnit.display_effects == 5 || selectBGUnit.display_effects == 10)    //汇聚、闪光烟花
                    {
                        this.textureCmb.SelectedIndex = 20;
                    }
                    else if (selectBGUnit.display_effects == 11)    // 烟花
                    {
                        this.textureCmb.SelectedIndex = 8;
                    }
                    else if (selectBGUnit.display_effects == 12)    // 爆炸烟花
                    {
                        this.textureCmb.SelectedIndex = 10;
                    }
                    else if (selectBGUnit.display_effects == 13)    // 点阵
                    {
                        this.textureCmb.SelectedIndex = 20;
                        this.bgDisplaySpeedCmb.Enabled = false;
                    }
                    else if (selectBGUnit.display_effects == 14)    // 网络
                    {
                        this.textureCmb.SelectedIndex = 14;
                    }
                    else if (selectBGUnit.display_effects == 6)     // 红点
                    {
                        this.textureCmb.SelectedIndex = 1;
                    }
                    else
                    {
                        this.textureCmb.SelectedIndex = selectBGUnit.display_effects;
                        this.textureCmb.Enabled = false;
                    }

                    // The effect is looked up again from the list. Effects 2, 3, 4 and 6 always
                    // end with the texture list locked, including effect 6, which was given
                    // texture 1 above.
                    var effect_id = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.bgDisplayEffectsCmb.SelectedItem.ToString(), 1);
                    if (effect_id == 2 || //火焰
                        effect_id == 3 || //泡泡球
                        effect_id == 4 || //彩带
                        effect_id == 6    //红点
                            )
                    {
                        this.textureCmb.Enabled = false;
                    }

                    // The direction list is selected by translated name. If no entry matches, the
                    // first entry is selected and its text is stored as the unit's direction.
                    this.bgDirectionCmb.SelectedItem = GobalData.allcatalog.GetString(selectBGUnit.direction);
                    if (this.bgDirectionCmb.SelectedIndex < 0)
                    {
                        this.bgDirectionCmb.SelectedIndex = 0;
                        this.selectBGUnit.direction = bgDirectionCmb.SelectedItem.ToString();
                    }
                    // Turns the stored direction text into the number the preview expects.
                    Int32 animationDirection = GobalData.OnGetAnimationDirection(selectBGUnit.direction);
                    // The selected texture index becomes display_pic.
                    this.selectBGUnit.display_pic = textureCmb.SelectedIndex;

                    // The texture file is the index padded to two digits in image/animation under
                    // the application folder, with separators changed for the platform. Index 46
                    // and above uses .gif and lower indexes use .png; for example, 8 gives 08.png
                    // and 47 gives 47.gif.
                    String dir = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', System.IO.Path.DirectorySeparatorChar) + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') +
                        (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");

                    // This handler passes the path straight to the preview and does not store it
                    // in display_pic_path, which the speed, size, direction and density handlers
                    // do set.
                    LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey,
                        selectBGUnit.display_effects,
                        dir,
                        selectBGUnit.display_density,
                        selectBGUnit.display_size,
                        selectBGUnit.display_speed,
                        animationDirection);
                }
                else
                {
                    // With no background unit, the enable checkbox is set from
                    // pictureType.colorful_enable, and the effect, speed, size, density and
                    // direction lists get fixed starting entries.
                    enableCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(pictureType.colorful_enable.ToString());
                    this.bgDisplayEffectsCmb.SelectedIndex = 3;
                    this.bgDisplaySpeedCmb.SelectedIndex = 2;
                    this.bgDisplaySizeCmb.SelectedIndex = 2;
                    this.bgDisplyDensityCmb.SelectedIndex = 1;
                    bgDirectionCmb.SelectedIndex = 4;
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnBGEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 停留时间改变
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Stores the new stay time and sends only the stay value to the preview.
                this.selectUnit.stay_time = (Int32)numUpDownStayTime.Value;
                LedScreen.ChangePicStay(screenInfo.DisplayKey, this.selectUnit.stay_time);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 彩色镂空效果停留时间改变
        /// </summary>
        private void OnHollowStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                // Also returns while GobalData.IsChangeLanguage is set.
                if (updating || GobalData.IsChangeLanguage) { return; }
                this.selectHollowUnit.stay_time = (Int32)this.hollowStayTimeCmb.Value;

                LedScreen.ChangeActiveColorStay(screenInfo.DisplayKey, this.selectHollowUnit.stay_time);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnHollowStayTimeChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 移动文字效果速度改变
        /// </summary>

        private void OnWaveSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // ChangeWave takes all four wave values, so a speed change resends effect, count
                // and the scaled amplitude together with the new speed.
                this.selectUnit.wave_speed = (Int32)this.waveSpeedCmb.SelectedItem;
                Int32 ampVal = (selectUnit.wave_amplitude == 1 ? 1 : (Int32)((Double)this.selectUnit.wave_amplitude * 2.5f));
                LedScreen.ChangeWave(screenInfo.DisplayKey,
                    this.selectUnit.wave_effects,
                    this.selectUnit.wave_count,
                    this.selectUnit.wave_speed,
                    ampVal / 1000f);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWaveSpeedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景效果速度改变
        /// </summary>
        private void OnBGSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (selectBGUnit != null)
                {
                    // Stored speed is the list index plus 1. The texture path is rebuilt from the
                    // current texture selection, with the same naming as in the background effect
                    // handler, before every attribute is resent.
                    selectBGUnit.display_speed = bgDisplaySpeedCmb.SelectedIndex + 1;
                    Int32 animationDirection = GobalData.OnGetAnimationDirection(
                                    selectBGUnit.direction);
                    this.selectBGUnit.display_pic = textureCmb.SelectedIndex;
                    String dir = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    this.selectBGUnit.display_pic_path = dir + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') +
                        (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");
                    LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey,
                        this.selectBGUnit.display_effects,
                        this.selectBGUnit.display_pic_path,
                        this.selectBGUnit.display_density,
                        this.selectBGUnit.display_size,
                        this.selectBGUnit.display_speed,
                        animationDirection);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnBGSpeedChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景效果大小改变
        /// </summary>
        private void OnBGSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (selectBGUnit != null)
                {
                    // Stored size is the list index plus 1. The rest of the method resends every
                    // particle attribute, as the speed handler does.
                    selectBGUnit.display_size = this.bgDisplaySizeCmb.SelectedIndex + 1;
                    Int32 animationDirection = GobalData.OnGetAnimationDirection(
                                    selectBGUnit.direction);
                    this.selectBGUnit.display_pic = textureCmb.SelectedIndex;
                    String dir = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    this.selectBGUnit.display_pic_path = dir + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') +
                        (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");
                    LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey,
                        this.selectBGUnit.display_effects,
                        this.selectBGUnit.display_pic_path,
                        this.selectBGUnit.display_density,
                        this.selectBGUnit.display_size,
                        this.selectBGUnit.display_speed,
                        animationDirection);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnBGSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 背景效果方向改变
        /// </summary>
        private void OnBGDirectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (selectBGUnit != null)
                {
                    // The direction is stored as the list item's displayed text, then turned into
                    // the preview's number by OnGetAnimationDirection.
                    selectBGUnit.direction = bgDirectionCmb.SelectedItem.ToString();
                    Int32 animationDirection = GobalData.OnGetAnimationDirection(
                                    selectBGUnit.direction);
                    this.selectBGUnit.display_pic = textureCmb.SelectedIndex;
                    String dir = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    this.selectBGUnit.display_pic_path = dir + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') +
                        (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");
                    LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey,
                        this.selectBGUnit.display_effects,
                        this.selectBGUnit.display_pic_path,
                        this.selectBGUnit.display_density,
                        this.selectBGUnit.display_size,
                        this.selectBGUnit.display_speed,
                        animationDirection);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnBGDirectionChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 内部效果密度大小改变
        /// </summary>
        private void OnBGDensityChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (selectBGUnit != null)
                {
                    // Stored density is the list index plus 1. The texture path and display_pic
                    // are refreshed here too.
                    selectBGUnit.display_density = this.bgDisplyDensityCmb.SelectedIndex + 1;
                    Int32 animationDirection = GobalData.OnGetAnimationDirection(
                                    selectBGUnit.direction);
                    this.selectBGUnit.display_pic = textureCmb.SelectedIndex;
                    String dir = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    this.selectBGUnit.display_pic_path = dir + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') +
                        (selectBGUnit.display_pic >= 46 ? ".gif" : ".png");
                    LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey,
                        this.selectBGUnit.display_effects,
                        this.selectBGUnit.display_pic_path,
                        this.selectBGUnit.display_density,
                        this.selectBGUnit.display_size,
                        this.selectBGUnit.display_speed,
                        animationDirection);
                }
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnBGDensityChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 移动文字效果倍数改变
        /// </summary>
        private void OnWaveCountChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // The count item is unboxed as Int32, and the whole wave setting is resent with
                // the current effect, speed and amplitude.
                this.selectUnit.wave_count = (Int32)this.waveCountCmb.SelectedItem;
                Int32 ampVal = (selectUnit.wave_amplitude == 1 ? 1 : (Int32)((Double)this.selectUnit.wave_amplitude * 2.5f));
                LedScreen.ChangeWave(screenInfo.DisplayKey, this.selectUnit.wave_effects, this.selectUnit.wave_count, this.selectUnit.wave_speed, ampVal / 1000f);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnWaveCountChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 文字透明度改变
        /// </summary>
        internal void OnAlphaChange(Int32 alpha)
        {
            try
            {
                // This method is internal and does not check updating, so it applies on every
                // call. The percentage is sent as a fraction; for example, 50 becomes 0.5.
                this.pictureType.transparency = alpha;
                // 彩色设置透明度
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (Single)(pictureType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 移动文字效果幅度改变
        /// </summary>
        private void OnWaveAlphaScroll(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // The label shows the raw track bar value, and the preview gets the scaled value:
                // for example, 20 becomes 50 and then 0.05.
                this.selectUnit.wave_amplitude = this.alphaProgressTrackBar.Value;
                this.alphaLabel.Text = selectUnit.wave_amplitude.ToString();
                Int32 ampVal = (selectUnit.wave_amplitude == 1 ? 1 : (Int32)((Double)this.selectUnit.wave_amplitude * 2.5f));
                LedScreen.ChangeWave(screenInfo.DisplayKey, this.selectUnit.wave_effects, this.selectUnit.wave_count, this.selectUnit.wave_speed, ampVal / 1000f);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnWaveAlphaScroll >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 位置、大小改变事件。
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || GobalData.IsChangeLanguage) { return; }

                // If x plus width would pass the screen width, both controls go back to the stored
                // values. Otherwise both are stored. For example, on a screen 128 wide, x 100 and
                // width 40 give 140, so both are reverted.
                if (Decimal.ToInt32(this.numUpDownX.Value) + Decimal.ToInt32(this.numUpDownW.Value) > screenInfo.Obj.w)
                {
                    this.numUpDownX.Value = pictureType.x;
                    this.numUpDownW.Value = pictureType.w;
                }
                else
                {
                    this.pictureType.x = Decimal.ToInt32(this.numUpDownX.Value);
                    this.pictureType.w = Decimal.ToInt32(this.numUpDownW.Value);
                }

                 
                // The same rule vertically: a value is reverted when y plus height is greater than
                // the screen height, and a sum equal to the height is allowed.
                if (Decimal.ToInt32(this.numUpDownY.Value) + Decimal.ToInt32(this.numUpDownH.Value) > screenInfo.Obj.h)
                {
                    this.numUpDownY.Value = pictureType.y;
                    this.numUpDownH.Value = pictureType.h;
                }
                else
                {
                    this.pictureType.y = Decimal.ToInt32(this.numUpDownY.Value);
                    this.pictureType.h = Decimal.ToInt32(this.numUpDownH.Value);
                }

                // MoveObj takes the left, top, right and bottom corners; for example, x 10 and
                // width 50 give a right edge of 60.
                LedScreen.MoveObj(screenInfo.DisplayKey, pictureType.x, pictureType.y, pictureType.x + pictureType.w, pictureType.y + pictureType.h);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion

        #region 以下是选取彩色字幕图片的方法

        private void OnOpenFile(object sender, EventArgs e)
        {
            try
            {
                String[] filesName = new String[] { };

                // Lets the user pick several JPEG, PNG or BMP images in one go. Each picked file
                // becomes its own colorful unit.
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "图像文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Int32 addTextResult = 0;
                    filesName = dialog.FileNames;
                    for (int i = 0; i < filesName.Length; i++)
                    {
                        // Raised for each file, so that adding and selecting the new list entry
                        // does not run the hollow handlers until the flag is cleared at the end of
                        // the pass.
                        this.updating = true;

                        // Counts the colorful units already in the item, so each new unit's order
                        // equals the count before it is added. Two files added to an item with no
                        // colorful units get orders 0 and 1.
                        Int32 colorfulCount = 0;
                        for (int m = 0; m < pictureType.Items.Count; m++)
                        {
                            if (pictureType.Items[m] is PictureColorfulStyleUnitType)
                            {
                                colorfulCount++;
                            }
                        }

                        // The new unit takes its stay time, effect and speed from the hollow
                        // controls, gets a new GUID, and uses file_type 0.
                        PictureColorfulStyleUnitType colorfulstyleUnit = new PictureColorfulStyleUnitType
                        {
                            unique_identifier = Alrerel.Utils.Helper.GlobalHelper.OnCreateGuid(),
                            file = filesName[i],
                            file_type = 0,
                            order = colorfulCount,
                            stay_time = (Int32)hollowStayTimeCmb.Value,
                            display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.hollowDisplayEffectsCmb.SelectedItem.ToString(), 0),
                            display_speed = this.hollowDisplaySpeedCmb.SelectedIndex + 1
                        };

                        // The unit is linked into the tree under pictureNode and also appended to
                        // pictureType.Items, so the tree and the model list grow together.
                        ColorTextHollowUnitNode colorHollow = new ColorTextHollowUnitNode(colorfulstyleUnit);
                        colorHollow.Parent = pictureNode;
                        pictureNode.Children.Add(colorHollow);

                        pictureType.Items.Add(colorfulstyleUnit);
                        // The list entry text is the file path followed by the order in
                        // parentheses.
                        hollowListBox.Items.Add(colorfulstyleUnit.file + "(" + colorfulstyleUnit.order + ")");

                        // The preview call takes its effect from the display effect list and its
                        // stay time from numUpDownStayTime. The unit itself stores the hollow
                        // control values, so the two can differ.
                        addTextResult = LedScreen.AddTextColorImg(screenInfo.DisplayKey,
                            pin.Obj.unique_identifier, pictureNode.Obj.unique_identifier,
                            colorfulstyleUnit.file,
                            UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0),
                            colorfulstyleUnit.display_speed,
                            (Int32)this.numUpDownStayTime.Value);
                        // Selects the entry just added while updating is still raised, so the
                        // list's selection handler is blocked if it checks the flag.
                        hollowListBox.SelectedIndex = hollowListBox.Items.Count - 1;

                        updating = false;
                        GobalData.MainForm.programSaved = false;

                    }
                    // Only the result of the last AddTextColorImg call is focused, so after a
                    // multi-file pick the last added image is the one selected in the preview.
                    LedScreen.SetFocusColorItem(screenInfo.DisplayKey, addTextResult);
                }

            }
            catch (Exception ex)
            {

                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion
    }
}
