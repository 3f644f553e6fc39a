/*
 * These handlers keep the selected picture item's display effect, stay time and speed, and the
 * picture region's transparency, position and size, in step with the form controls. Each change is
 * pushed to the live preview through LedScreen calls keyed by screenInfo.DisplayKey. A shared
 * updating flag is set while a handler writes to the model, so control changes made inside that
 * handler make nested events skip their model updates. Handlers that reach their update path clear
 * the main form's programSaved flag. Exceptions are logged, and the flag is reset in the catch
 * blocks.
 */
using System;
using System.Windows.Forms;
using Alrerel.Xml;
using LedshowYQ.Model;
using Alrerel.DynamicallyPre;
using LedshowYQ.Utils;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class PictureView1 : UserControl
    {
        #region Events
        /// <summary>
        /// Handles a new effect chosen in the combo box. It writes the effect index into the
        /// selected item, sets which controls are enabled, and picks a stay time. It then rebuilds
        /// the speed list for the screen's protocol and sends the mode, stay time and speed to the
        /// screen, in that order.
        /// </summary>
        private void OnEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                if (pictureType == null)
                {
                    return;
                }

                string displayEffectName;
                int effectIndex;
                // During a nested event, or with no item selected, the model is left alone and
                // only the stay-time control is adjusted for the chosen effect. Effects 44–47
                // force a stay time of 0 and disable the control. Effects 3–6 reset it to 5.
                if (updating || selectedIndex < 0)
                {
                    if (cmbDisplayEffects.SelectedIndex < 0)
                    {
                        return;
                    }
                    displayEffectName = cmbDisplayEffects.SelectedItem.ToString();
                    effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(displayEffectName, 0);

                    if (effectIndex >= 44 && effectIndex <= 47)
                    {
                        numUpDownStayTime.Value = 0;
                        numUpDownStayTime.Enabled = false;
                    }
                    else if (effectIndex >= 3 && effectIndex <= 6)
                    {
                        numUpDownStayTime.Value = 5;
                        numUpDownStayTime.Enabled = true;
                    }
                    return;
                }
                updating = true;
                var pictureItem = pictureType.Items[selectedIndex];

                // The previous effect is kept because the stay-time choice below depends on
                // whether the effect actually changed.
                var backdisplayEffectIndex = pictureItem.display_effects;
                displayEffectName = cmbDisplayEffects.SelectedItem.ToString();
                effectIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(displayEffectName, 0);

                pictureItem.display_effects = effectIndex;
                string fileExtension = System.IO.Path.GetExtension(pictureItem.file_path);

                if (effectIndex >= 44 && effectIndex <= 47)
                {
                    numUpDownStayTime.Enabled = false;
                }
                else
                {
                    numUpDownStayTime.Enabled = true;
                }
                // Effects 0 and 2 take no speed, so the speed control is disabled for them.
                if (effectIndex == 2 || effectIndex == 0)
                {
                    numUpDownDisplaySpeed.Enabled = false;
                }
                else
                {
                    numUpDownDisplaySpeed.Enabled = true;
                }
                if (effectIndex >= 44 && effectIndex <= 47)
                {
                    numUpDownStayTime.Value = 0;
                }
                else
                {
                    // Switching away from a 44–47 effect, or to any different effect, resets the
                    // stay time to 5. Only reselecting the same effect keeps the stored stay_time.
                    // For example, going from 45 to 10 gives 5, while going from 10 to 10 with
                    // stay_time 8 keeps 8.
                    if (backdisplayEffectIndex >= 44 && backdisplayEffectIndex <= 47)
                    {
                        numUpDownStayTime.Value = 5;
                    }
                    else if (effectIndex != backdisplayEffectIndex)
                    {
                        numUpDownStayTime.Value = 5;
                    }
                    else
                    {
                        numUpDownStayTime.Value = pictureItem.stay_time;
                    }
                }
                // Under Protocol_Second, effects 3–6 and 44–47 get a four-entry speed list with
                // the second entry selected, so display_speed becomes 2. Other effects get 16
                // entries with the last selected, so display_speed becomes 16. Other protocols
                // always get 16 entries with the first selected, so display_speed becomes 1.
                // display_speed is stored 1-based, as SelectedIndex + 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (effectIndex >= 3 && effectIndex <= 6 || effectIndex >= 44 && effectIndex <= 47)
                    {
                        InitDisplaySpeed(4);
                        numUpDownDisplaySpeed.SelectedIndex = 1;
                    }
                    else
                    {
                        InitDisplaySpeed(16);
                        numUpDownDisplaySpeed.SelectedIndex = 16 - 1;
                    }
                    pictureItem.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }
                else
                {
                    InitDisplaySpeed(16);
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    pictureItem.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                // The stay time is read back only after the control was set above, so the item
                // stores exactly what the control shows.
                pictureItem.stay_time = (int)numUpDownStayTime.Value;

                LedScreen.ChangePicMode(screenInfo.DisplayKey, effectIndex);
                LedScreen.ChangePicStay(screenInfo.DisplayKey, pictureItem.stay_time);

                // Other protocols send display_speed + 15, so the range 1–16 becomes 16–31.
                // Protocol_Second sends the value unchanged, except for effects 3–6 and 44–47,
                // where speeds 1–4 become 14–17. For example, effect 45 at speed 2 sends 15.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, pictureItem.display_speed + 15);
                }
                else
                {
                    int speedIndex = pictureItem.display_speed;
                    if (effectIndex >= 3 && effectIndex <= 6 || effectIndex >= 44 && effectIndex <= 47)
                    {
                        if (pictureItem.display_speed == 1)
                        {
                            speedIndex = 14;
                        }
                        else if (pictureItem.display_speed == 2)
                        {
                            speedIndex = 15;
                        }
                        else if (pictureItem.display_speed == 3)
                        {
                            speedIndex = 16;
                        }
                        else if (pictureItem.display_speed == 4)
                        {
                            speedIndex = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(screenInfo.DisplayKey, speedIndex);
                }

                // updating is cleared only after every screen call has run. The catch block also
                // clears it, so a failure never leaves later events blocked.
                GobalData.MainForm.programSaved = false;
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the stay-time control's value in the selected item and sends it to the screen. It
        /// does nothing while another handler holds the updating flag.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (pictureType == null)
                {
                    return;
                }
                updating = true;
                PictureUnitType pictureItem;
                // An item is touched only when one is selected and the item list is non-empty.
                // programSaved is still cleared below even when neither holds.
                if (this.selectedIndex >= 0 && pictureType.Items != null && pictureType.Items.Count > 0)
                {
                    pictureItem = pictureType.Items[selectedIndex];

                    pictureItem.stay_time = (int)numUpDownStayTime.Value;
                    LedScreen.ChangePicStay(screenInfo.DisplayKey, pictureItem.stay_time);
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Stores the speed control's 1-based value in the selected item and sends it to the
        /// screen. It uses the same protocol mapping as the effect handler, but against the item's
        /// stored display_effects rather than the combo box.
        /// </summary>
        private void OnSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                if (pictureType == null)
                {
                    return;
                }
                updating = true;
                PictureUnitType pictureItem;
                if (this.selectedIndex >= 0 && pictureType.Items != null && pictureType.Items.Count > 0)
                {
                    pictureItem = pictureType.Items[selectedIndex];

                    pictureItem.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                    string fileExtension = System.IO.Path.GetExtension(pictureItem.file_path);

                    // For other protocols the offset is +15. For Protocol_Second, effects 3–6 and
                    // 44–47 have speeds 1–4 mapped to 14–17, matching OnEffectsSelectedChange.
                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, pictureItem.display_speed + 15);
                    }
                    else
                    {
                        int speedIndex = pictureItem.display_speed;
                        if (pictureItem.display_effects >= 3 && pictureItem.display_effects <= 6 || pictureItem.display_effects >= 44 && pictureItem.display_effects <= 47)
                        {
                            if (pictureItem.display_speed == 1)
                            {
                                speedIndex = 14;
                            }
                            else if (pictureItem.display_speed == 2)
                            {
                                speedIndex = 15;
                            }
                            else if (pictureItem.display_speed == 3)
                            {
                                speedIndex = 16;
                            }
                            else if (pictureItem.display_speed == 4)
                            {
                                speedIndex = 17;
                            }
                        }
                        LedScreen.ChangePicSpeed(screenInfo.DisplayKey, speedIndex);
                    }
                }
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }

        /// <summary>
        /// Called directly rather than from a control event, and not guarded by updating. The
        /// transparency is stored as a percentage and sent as a fraction, so 75 becomes 0.75.
        /// Dividing by 100.0 keeps the result from being truncated by integer division.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                pictureType.transparency = alpha;
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(pictureType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Applies the position and size controls to the picture region. It is skipped while
        /// updating or while the language is being changed.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || GobalData.IsChangeLanguage)
                {
                    return;
                }

                // Each axis is checked on its own. If the new right edge passes the screen width,
                // the controls are put back to the stored x and w instead. For example, on a
                // 128-wide screen, x 100 with w 40 reaches 140 and is reverted.
                if ((int)numUpDownX.Value + (int)numUpDownW.Value > screenInfo.Obj.w)
                {
                    numUpDownX.Value = pictureType.x;
                    numUpDownW.Value = pictureType.w;
                }
                else
                {
                    pictureType.x = (int) numUpDownX.Value;
                    pictureType.w = (int) numUpDownW.Value;
                }

                // The vertical check works the same way against the screen height, so one axis can
                // be rejected while the other is accepted.
                if ((int)numUpDownY.Value + (int)numUpDownH.Value > screenInfo.Obj.h)
                {
                    numUpDownY.Value = pictureType.y;
                    numUpDownH.Value = pictureType.h;
                }
                else
                {
                    pictureType.y = (int)numUpDownY.Value;
                    pictureType.h = (int)numUpDownH.Value;
                }

                // MoveObj takes corner coordinates: left, top, right and bottom, with right as x +
                // w and bottom as y + h, using the stored values after any revert.
                LedScreen.MoveObj(screenInfo.DisplayKey, pictureType.x, pictureType.y, pictureType.x + pictureType.w, pictureType.y + pictureType.h);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #endregion
    }
}
