/*
 * Fills the effect and border selection lists of PictureView1 from GobalData tables, translating
 * each name through GobalData.allcatalog before adding it. The display-effect list is filtered by
 * the deviceType range, the isAll flag, the screen width in screenInfo.Obj.w and the
 * SynchronousDisplay setting. Because only translated names are stored, the first item is mapped
 * back to its effect key by UtiltsHelper.OnDisplayEffectNameGetEffectIndex. The updating flag is
 * raised while the display and border effect lists are rebuilt and lowered afterwards, including
 * when an exception is caught and logged. The speed and size lists are plain number ranges.
 */
using Alrerel.Xml;
using LedshowYQ.Utils;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;


namespace LedshowYQ.PopView
{
    public partial class PictureView1 : UserControl
    {
        /// <summary>
        /// For deviceType from 8280 to 42768, isAll chooses between wide lists trimmed by device
        /// type or screen width and a short fixed list; for any other deviceType, keys above 50 are
        /// dropped before isAll is tested.
        /// </summary>
        public void InitDisplayEffects(bool isAll, int deviceType)
        {
            try
            {
                // updating stays true until after the first item is selected below, so that
                // selection change happens while it is still set.
                updating = true;
                this.cmbDisplayEffects.Items.Clear();
                String disPlayEffects = "";

                int tag = 0;

                if (deviceType >= 8280
                    && deviceType <= 42768)   //批量卡屏
                {
                    if (isAll)
                    {
                        // For these two device types the width is not checked; effect 1 is hidden
                        // when SynchronousDisplay is on, the same rule as the final else branch.
                        if (deviceType == 8280
                            || deviceType == 8536)
                        {
                            foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                            {
                                tag = item.Key;
                                if (GobalData.AppSoftConfigInfo.SynchronousDisplay)//if same
                                {
                                    if (tag == 1)
                                    {
                                        continue;
                                    }
                                }
                                disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                                this.cmbDisplayEffects.Items.Add(disPlayEffects);
                            }
                        }
                        else if (screenInfo.Obj.w> 2048 && screenInfo.Obj.w <=4096)
                        {
                            // Screens wider than 2048 and up to 4096 lose effect 1 and six more
                            // keys, whatever the SynchronousDisplay setting.
                            foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                            {
                                tag = item.Key;

                                if (tag==1
                                    ||tag==41
                                    ||tag==35
                                    ||tag == 129
                                    ||tag == 130
                                    ||tag == 131
                                    ||tag==151)
                                {
                                    continue;
                                }
                                disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                                this.cmbDisplayEffects.Items.Add(disPlayEffects);
                            }
                        }
                        else if (screenInfo.Obj.w > 4096)
                        {
                            // Above 4096 only keys 0, 10000, 2 to 6 and 44 to 47 are kept; for
                            // example key 7 is dropped here but kept in the 2048 to 4096 branch.
                            foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                            {
                                tag = item.Key;
                                if (tag == 0
                                    ||tag== 10000
                                    || (tag >= 2 && tag <= 6)
                                    || (tag >= 44 && tag <= 47))
                                {
                                    disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                                    this.cmbDisplayEffects.Items.Add(disPlayEffects);
                                }
                            }
                        }
                        else
                        {
                            foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                            {
                                tag = item.Key;
                                if (GobalData.AppSoftConfigInfo.SynchronousDisplay)//if same
                                {
                                    if (tag == 1)
                                    {
                                        continue;
                                    }
                                }
                                disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                                this.cmbDisplayEffects.Items.Add(disPlayEffects);
                            }
                        }
                    }
                    else
                    {
                        // Without isAll the list holds the keys kept for the widest screens plus
                        // 10001 and 10002.
                        foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                        {
                            tag = item.Key;
                            if (tag == 0
                                ||tag==10000
                                ||tag==10001
                                ||tag==10002
                                || (tag >= 2 && tag <= 6)
                                || (tag >= 44 && tag <= 47))
                            {
                                disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                                this.cmbDisplayEffects.Items.Add(disPlayEffects);
                            }
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<int, String> item in GobalData.DisplayEffects)//init effects
                    {
                        tag = item.Key;
                        // Keys above 50, such as 10000, never appear for devices outside the
                        // range.
                        if (tag > 50) continue;
                        if (isAll)
                        {
                            disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                            // The 3D test reads the translated name, so it depends on the catalog
                            // text containing "3D".
                            if (disPlayEffects.Contains("3D"))
                            {
                                continue;
                            }
                            if (GobalData.AppSoftConfigInfo.SynchronousDisplay)//if same
                            {
                                if (tag == 1)
                                {
                                    continue;
                                }
                            }
                            this.cmbDisplayEffects.Items.Add(disPlayEffects);
                            continue;
                        }
                        // Reached only when isAll is false, keeping keys 0, 2 to 6 and 44 to 47.
                        if (tag == 0 || (tag >= 2 && tag <= 6) || (tag >= 44 && tag <= 47))
                        {
                            disPlayEffects = GobalData.allcatalog.GetString(item.Value);
                            this.cmbDisplayEffects.Items.Add(disPlayEffects);
                        }
                    }
                }
                // With an empty list nothing is selected and both controls keep their previous
                // Enabled state.
                if (this.cmbDisplayEffects.Items.Count > 0)
                {
                    this.cmbDisplayEffects.SelectedIndex = 0;//select index
                    // The first name is mapped back to its key; for example a key of 45 disables
                    // stay time, while a key of 0 or 2 disables display speed and leaves stay time
                    // enabled.
                    int tmp_effect = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 0);
                    this.numUpDownStayTime.Enabled = tmp_effect < 44 || tmp_effect > 47;

                    this.numUpDownDisplaySpeed.Enabled = tmp_effect != 2 && tmp_effect != 0;
                   
                }
                // Also reset in the catch below, so a failure does not leave updating set.
                this.updating = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        /// <summary>
        /// Fills the speed list with 1 through speedLevel, 16 by default; a speedLevel below 1
        /// leaves it empty.
        /// </summary>
        public void InitDisplaySpeed(int speedLevel=16)
        {
            this.numUpDownDisplaySpeed.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                this.numUpDownDisplaySpeed.Items.Add(i);
            }
        }

        //初始化边框特效
        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                this.borderEffectsCmb.Items.Clear();
                int tag = 0;
                String effectName = "";
                // Names go in the enumeration order of GobalData.BorderDisplayEffects with no
                // filtering, so list positions follow that order rather than the keys.
                foreach (KeyValuePair<int, String> item in GobalData.BorderDisplayEffects)//init effects
                {
                    tag = item.Key;
                    effectName = GobalData.allcatalog.GetString(item.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        ///初始化边框速度
        private void InitBroderSpeed()
        {
            // Border speed and style size both get the values 1 through 8.
            this.borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.borderSpeedCmb.Items.Add(i);
            }
            this.styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                this.styleSizeCmb.Items.Add(i);
            }
        }

        ///初始化边框
        private void InitBorderStyle()
        {
            try
            {
                this.borderStyleCmb.Items.Clear();
                this.imageList.Images.Clear();
                // The count comes from BroderStrs and the image at the same index from
                // GobalData.BroderImages, so combo item i and image i describe the same border;
                // fewer images than names throws, leaving both lists partly filled after the error
                // is logged.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    this.borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    this.imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
    }
}
