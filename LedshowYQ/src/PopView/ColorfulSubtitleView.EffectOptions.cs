/*
 * Fills the option combo boxes of the colorful subtitle control: display, hollow, wave, background
 * and border effects, their speed and size ranges, wave counts, gradient modes, directions, border
 * styles and recolored texture thumbnails. Effect lists are built from dictionaries in GobalData,
 * each value translated through GobalData.allcatalog.GetString and added in dictionary order, with
 * some keys skipped depending on the requested mode. Several builders set the shared updating flag
 * to true before clearing and refilling their boxes and set it back to false once the rebuild
 * ends. GetTxfName separately picks an unused numbered .rtxt file name inside a folder, creating
 * the folder when it does not exist.
 */
using CCWin;
using Alrerel.DynamicallyPre;
using Alrerel.Utils;
using LedshowYQ.Preview;
using LedshowYQ.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 彩色字幕配置
    /// </summary>
    public partial class ColorfulSubtitleView : UserControl
    {
        #region 字体效果介绍
        /// <summary>
        /// 获取独特rtxt名称
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetTxfName(string path)
        {
            // The counter starts one past the number of .rtxt files already in the folder, so with
            // three such files the first candidate is number 4.
            int nextCount = 1;
            string txt = ".rtxt";
            DirectoryInfo directoryInfo = new DirectoryInfo(path);
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            else
            {
                FileInfo[] fis = directoryInfo.GetFiles("*" + txt);
                nextCount += fis.Length;
            }
            // Candidates are tried upward until one has no file on disk; if name_4.rtxt exists,
            // name_5.rtxt is checked next, and the first missing one is returned.
            bool isExit = true;
            string proName = GobalData.allcatalog.GetString("rtxt") + "_" + nextCount + txt;
            while (isExit)
            {
                proName = GobalData.allcatalog.GetString("rtxt") + "_" + nextCount + txt;
                // The folder and file name are joined with a backslash, so path must not already
                // end with a separator.
                isExit = File.Exists(path + @"\" + proName);
                nextCount++;
            }
            return proName;
        }

        /// <summary>
        /// 初始化字体效果
        /// </summary>
        /// <param name="isAll">true显示全部效果</param>
        public void InitDisplayEffects(bool isAll)
        {
            try
            {
                updating = true;
                cmbDisplayEffects.Items.Clear();
                hollowDisplayEffectsCmb.Items.Clear();
                string msg = "";
                int key = 0;
                foreach (KeyValuePair<int, string> kvp in GobalData.DisplayEffects)
                {
                    key = kvp.Key;
                    msg = GobalData.allcatalog.GetString(kvp.Value);

                    if (isAll)
                    {
                        // In full mode the effect with key 1 is left out whenever synchronous
                        // display is turned on; every other key goes to both boxes.
                        if (GobalData.AppSoftConfigInfo.SynchronousDisplay && key == 1)
                        {
                            continue;
                        }
                        cmbDisplayEffects.Items.Add(msg);
                        hollowDisplayEffectsCmb.Items.Add(msg);
                    }
                    else
                    { 
                        // In restricted mode key 2 goes only to the display-effects box, key 0
                        // only to the hollow box, and the listed keys (including the 44 to 47
                        // range) to both.
                        if (key == 2)
                        {
                            cmbDisplayEffects.Items.Add(msg);
                        }
                        if (key == 0)
                        {
                            hollowDisplayEffectsCmb.Items.Add(msg);
                        }
                        if (key == 3 || key == 4 || key == 5 || key == 6 || key == 10001 || key == 10002 || (key >= 44 && key <= 47))
                        {
                            cmbDisplayEffects.Items.Add(msg);
                            hollowDisplayEffectsCmb.Items.Add(msg);
                        }
                    }
                }
                // Both boxes are set to their first item, but only the display-effects box's count
                // is checked; any exception lands in the catch below, which resets the flag and
                // logs.
                if (cmbDisplayEffects.Items.Count > 0)
                {
                    cmbDisplayEffects.SelectedIndex = 0;
                    hollowDisplayEffectsCmb.SelectedIndex = 0;
                }
                updating = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化波浪效果
        /// </summary>
        /// <param name="showStyle">0全部显示1展开2折叠</param>
        private void OnInitWaveEffects(int showStyle = 0)
        {
            try
            {
                updating = true;
                waveStuntCmb.Items.Clear();
                int key = 0;
                string msg = "";
                foreach (KeyValuePair<int, string> kvp in GobalData.WaveDisplayEffects)
                {
                    key = kvp.Key;
                    // showStyle 1 keeps only keys up to 59, showStyle 2 drops keys 58 and 59, and
                    // 0 keeps every entry.
                    if (showStyle == 1 && key > 59) { continue; }
                    if (showStyle == 2 && (key == 58 || key == 59)) { continue; }
                    msg = GobalData.allcatalog.GetString(kvp.Value);
                    waveStuntCmb.Items.Add(msg);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                updating = false;
                logger.ErrorFormat("OnInitWaveEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化效果速度
        /// </summary>
        /// <param name="speedLevel"></param>
        private void InitDisplaySpeed(int speedLevel = 16)
        {
            unitDisplaySpeedCmb.Items.Clear();
            // Items are the integers 1 through speedLevel; a level of zero or less leaves the box
            // empty.
            for (int i = 1; i <= speedLevel; i++)
            {
                unitDisplaySpeedCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化闪烁效果速度
        /// </summary>
        /// <param name="speedLevel"></param>
        private void OnInitHollowSpeed(int speedLevel = 16)
        {
            hollowDisplaySpeedCmb.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                hollowDisplaySpeedCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化波浪速度
        /// </summary>
        /// <param name="speedLevel"></param>
        private void OnInitWaveSpeed(int speedLevel = 16)
        {
            waveSpeedCmb.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                waveSpeedCmb.Items.Add(i);
            }
        }
        /// <summary>
        /// 初始化波浪数
        /// </summary>
        /// <param name="waveStyle"></param>
        /// <param name="w">文本框w或者单元panel的w</param>
        /// <param name="h">文本框h或者单元panel的h</param>
        private void OnInitWaveCount(int waveStyle, int w, int h)
        {
            // The number of waves offered depends on the size along the wave's axis: width for
            // style 1, height for style 2, a fixed 2 otherwise.
            waveCountCmb.Items.Clear();
            int count = 80;
            if (waveStyle == 1)
            {
                // For example a width of 150 gives 150 / 12 = 12, a width of 500 gives 16, and a
                // width of 1200 gives 1200 / 60 = 20.
                if (w < 200) { count = w / 12; }
                else if (w >= 200 && w < 1000) { count = 16; }
                else if (w >= 1000) { count = w / 60; }
            }
            else if (waveStyle == 2)
            {
                if (h < 200) { count = h / 12; }
                else if (h >= 200 && h < 1000) { count = 16; }
                else if (h >= 1000) { count = h / 60; }
            }
            else
            {
                count = 2;
            }
            // The count is halved before the items are added, so the examples above become 6, 8
            // and 10 entries, style 3 gives one, and a width below 24 gives none.
            count = count / 2;
            for (int i = 1; i <= count; i++)
            {
                waveCountCmb.Items.Add(i);
            }
        }
        #endregion

        #region 动态背景效果介绍
        /// <summary>
        /// 初始化动态背景显示效果
        /// </summary>
        public void OnInitBGDisplayEffects()
        {
            updating = true;
            bgDisplayEffectsCmb.Items.Clear();
            int key = 0;
            string msg = "";
            foreach (KeyValuePair<int, string> kvp in GobalData.AnimationDisplayEffects)
            {
                key = kvp.Key;
                // Keys 0, 1, 5 and 6 are never offered for dynamic backgrounds; unlike the other
                // effect builders this method has no exception handler.
                if (key == 0 || key == 1 || key == 5 || key == 6) { continue; }
                msg = GobalData.allcatalog.GetString(kvp.Value);
                bgDisplayEffectsCmb.Items.Add(msg);
            }
            updating = false;
        }

        /// <summary>
        /// 初始化动态背景效果速度
        /// </summary>
        /// <param name="speedLevel"></param>
        private void OnInitBGDisplaySpeed(int speedLevel = 10)
        {
            bgDisplaySpeedCmb.Items.Clear();
            bgDisplyDensityCmb.Items.Clear();
            bgDisplaySizeCmb.Items.Clear();
            // Speed, density and size share the same 1 through speedLevel range, 1 to 10 by
            // default.
            for (int i = 1; i <= speedLevel; i++)
            {
                bgDisplaySpeedCmb.Items.Add(i);
                bgDisplyDensityCmb.Items.Add(i);
                bgDisplaySizeCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 根据颜色个数展示数量
        /// </summary>
        /// <param name="count"></param>
        private void OnShowColorCount(int count)
        {
            // Every color box is hidden first, so a smaller count than before hides the extra
            // boxes.
            OnSetColorVisible(false);
            foreach (Control item in colorsPanel.Controls)
            {
                // A control directly inside colorsPanel becomes visible when its name matches
                // color1ComboBox through color{count}ComboBox; with count 3 only the first three
                // are shown, and a count of zero leaves all hidden.
                for (int i = 1; i <= count; i++)
                {
                    if (item.Name.Equals("color" + i + "ComboBox"))
                    {
                        item.Visible = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 是否显示颜色选择框
        /// </summary>
        /// <param name="visible"></param>
        private void OnSetColorVisible(bool visible)
        {
            color1ComboBox.Visible = visible;
            color2ComboBox.Visible = visible;
            color3ComboBox.Visible = visible;
            color4ComboBox.Visible = visible;
            color5ComboBox.Visible = visible;
            color6ComboBox.Visible = visible;
            color7ComboBox.Visible = visible;
            color8ComboBox.Visible = visible;
            color9ComboBox.Visible = visible;
            color10ComboBox.Visible = visible;
        }
        /// <summary>
        /// 初始化渐变模式
        /// </summary>
        private void OnInitalLinearGradient()
        {
            try
            {
                // The modes are added in a fixed order (horizontal, vertical, forward diagonal,
                // backward diagonal, center), so each one's position in the box is always the
                // same.
                linergradientModeComboBox.Items.Clear();
                linergradientModeComboBox.Items.Add(GobalData.allcatalog.GetString("Horizontal"));
                linergradientModeComboBox.Items.Add(GobalData.allcatalog.GetString("Vertical"));
                linergradientModeComboBox.Items.Add(GobalData.allcatalog.GetString("Forward Diagonal"));
                linergradientModeComboBox.Items.Add(GobalData.allcatalog.GetString("Backward Diagonal"));
                linergradientModeComboBox.Items.Add(GobalData.allcatalog.GetString("Center angle four"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnInitalLinearGradient >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// 初始化动态背景显示方向
        /// </summary>
        /// <param name="isAll">true八个方向false顺时针/逆时针</param>
        private void OnInitBGDisplayDirection(bool isAll = true)
        {
            bgDirectionCmb.Items.Clear();
            // The full set lists eight directions in a fixed order; otherwise only clockwise and
            // anticlockwise are offered.
            if (isAll)
            {
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("top"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("bottom"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("left"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("right"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("lefttop"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("leftbottom"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("righttop"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("rightbottom"));
            }
            else
            {
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("clockwise"));
                bgDirectionCmb.Items.Add(GobalData.allcatalog.GetString("anticlockwise"));
            }
        }

        /// <summary>
        /// 初始化边框效果
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            try
            {
                updating = true;
                borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                // Every border effect is added in dictionary order with no keys filtered out.
                foreach (KeyValuePair<int, string> kvp in GobalData.BorderDisplayEffects)
                {
                    key = kvp.Key;
                    effectName = GobalData.allcatalog.GetString(kvp.Value);
                    borderEffectsCmb.Items.Add(effectName);
                }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化边框样式速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Border speed and style size both offer the values 1 through 8.
            borderSpeedCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                borderSpeedCmb.Items.Add(i);
            }
            styleSizeCmb.Items.Clear();
            for (int i = 1; i <= 8; i++)
            {
                styleSizeCmb.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();
                // Names come from the tree panel's border list and images from
                // GobalData.BroderImages at the same index, so the image list must be at least as
                // long; a shorter one throws partway and leaves both boxes partly filled, with the
                // error logged.
                for (int i = 0; i < GobalData.MainForm.LeftView.treePanelView.BroderStrs.Count; i++)
                {
                    borderStyleCmb.Items.Add(GobalData.MainForm.LeftView.treePanelView.BroderStrs[i]);
                    imageList.Images.Add(GobalData.BroderImages[i]);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBorderStyle >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化动态纹理图片
        /// </summary>
        private void InitAnimationPicStyle()
        {
            // Each image in the animation folder becomes a thumbnail whose index in imageList1
            // matches the index string added to textureCmb.
            textureCmb.Items.Clear();
            imageList1.Images.Clear();
            // Backslashes are swapped for the platform's separator so the path also resolves where
            // the separator differs.
            string filePath = (AppDomain.CurrentDomain.BaseDirectory + "image\\animation\\").Replace('\\', Path.DirectorySeparatorChar);
            DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
            // The folder is expected to exist; GetFiles throws otherwise, and nothing here catches
            // it, and every file in it is loaded as a bitmap.
            FileInfo[] fileInfos = directoryInfo.GetFiles();
            Bitmap imgBmp = new Bitmap(32, 32);
            string imgfile = "";
            int length = fileInfos.Length;
            //使其有多种颜色
            for (int j = 0; j < length; j++)
            {
                imgfile = filePath + fileInfos[j].Name;
                imgBmp = (Bitmap)Bitmap.FromFile(imgfile);
                Color colorA;
                // Each image is tinted with one of seven colors chosen by its index modulo 7, so
                // the image at index 8 turns blue.
                Color[] colorBs = new Color[7] { Color.Red, Color.Blue, Color.Green, Color.Lime, Color.OrangeRed, Color.YellowGreen, Color.Purple };
                for (int y = 0; y < imgBmp.Height; y++)
                {
                    for (int x = 0; x < imgBmp.Width; x++)
                    {
                        colorA = imgBmp.GetPixel(x, y);
                        // Fully transparent pixels are left untouched; all others take the tint's
                        // RGB and keep their own alpha, so soft edges stay soft.
                        if (colorA.A != 0)
                        {
                            Color newColor = Color.FromArgb(colorA.A, colorBs[j % colorBs.Length].R, colorBs[j % colorBs.Length].G, colorBs[j % colorBs.Length].B);
                            imgBmp.SetPixel(x, y, newColor);
                        }
                    }
                }
                imageList1.Images.Add(imgBmp);
                textureCmb.Items.Add(j.ToString());
            }
        }
        #endregion

        #region 核心
        /// <summary>
        /// Releases the designer's components container when called with disposing true, then lets
        /// the base control free its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
 
    }
}
