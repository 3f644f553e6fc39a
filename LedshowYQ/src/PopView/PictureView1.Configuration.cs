/*
 * Sets up the picture-editing control for one picture node of a program and keeps it in step with
 * its model and the screen driver. The constructor builds and localizes the controls; Config then
 * fills them from the node, clamps its region to the screen, rebuilds the thumbnail panel and list
 * box, and finds or creates the border unit and registers it through LedScreen. The shared
 * `updating` flag is true while controls are filled, so the view-switch handlers return early;
 * only Config (and RefreshValue/RefreshPreview) set it back to false. RefreshValue marks
 * refreshExcel when the size changes, and RefreshPreview consumes that flag to redraw a
 * spreadsheet item once. OnAddDisplayControl places one thumbnail in a grid and appends the same
 * item to the list box, so both stay in Items order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using log4net;
using LedshowYQ.Model;
using LedshowYQ.UtilsView;
using LedshowYQ.Utils;
using Alrerel.TextEdit;
using Alrerel.Utils;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using WMPLib;
using System.Runtime.InteropServices;
using GNU.Gettext;
using GNU.Gettext.WinForms;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 图片排版界面
    /// </summary>
    public partial class PictureView1 : UserControl
    {
        /// <summary>
        /// Holds the original control texts so Localizer.Revert can restore them before each
        /// Localize call; the constructor and Config both use it, so relocalizing starts from the
        /// stored texts rather than from an earlier translation.
        /// </summary>
        private ObjectPropertiesStore store = new ObjectPropertiesStore();

        /// <summary>
        /// Set by RefreshValue when width or height differ from the spin boxes; RefreshPreview
        /// reads it once and always resets it, so the spreadsheet image is rebuilt only after a
        /// real size change.
        /// </summary>
        bool refreshExcel = false;

        #region 构造与初始化

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="treePanelView"></param>
        public PictureView1(TreePanelView treePanelView)
        {
            // Any failure is logged and swallowed, so the control can come back partly built;
            // `updating` is left true on every path, so handlers guarded by it ignore events until
            // Config finishes.
            try
            {
                InitializeComponent();
                // The first localization runs under an English UI culture; Config later switches
                // to the culture from GobalData.CurrentLanguage.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                // Revert precedes Localize so translation is applied to the stored originals each
                // time.
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                this.treePanelView = treePanelView;

                // Filling the combo lists raises change events; with `updating` true those
                // handlers return without touching the model.
                updating = true;
                InitBorderStyle();
                InitBroderSpeed();
                // Default speed list; Config replaces it with 4, 16 or 500 depending on the first
                // item's file type and effect.
                InitDisplaySpeed(16);

                // The control starts on the thumbnail view with the list-view indicator hidden.
                picPreviewPictureBox.Visible = true;
                listPreviewPictureBox.Visible = false;
                updating = true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("PictureView >> ERROR>{0:s}", exception.Message);
                updating = true;
            }
        }

        #endregion


        #region 图片视图配置－Config

        /// <summary>
        /// 图片视图配置
        /// </summary>
        /// <param name="node">图片数据</param>
        /// <param name="screenInfo">屏数据</param>
        /// <returns></returns>
        public void Config(PictureNode node, ScreenNode screenInfo)
        {
            // Everything up to the border setup runs in this try; an exception logs and clears
            // `updating`, and the program-sharing lines after the catch still run in both cases.
            try
            {
                updating = true;
                try
                {
                    // Culture names use hyphens, so a stored code such as "zh_CN" becomes "zh-CN";
                    // a bad code is only logged so configuration continues in the previous
                    // language.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    Localizer.Revert(this, store);
                    Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (Exception exception)
                {

                    logger.ErrorFormat("Config >> ERROR>{0:s}", exception.Message);

                }
                color = 1;
                pictureNode = node;
                pictureType = node.Obj;
                // The node's parent must be a ProgramInfoNode; any other parent makes the cast
                // throw and the outer catch ends configuration early.
                pin = (ProgramInfoNode)node.Parent;
                this.screenInfo = screenInfo;


                // Border settings are offered only for screens using Protocol_Second.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    borderGroupBox.Visible = true;
                }
                else
                {
                    borderGroupBox.Visible = false;
                }
                // Tells the middle view to hide video preview and show this picture view instead.
                GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);
                updating = true;
                // On a Protocol_Second screen rotated 90 or 270 degrees the axes swap, so X and W
                // are limited by the screen height and Y and H by its width. Example: a 128x64
                // screen rotated 90 gives X/W a maximum of 64 and Y/H a maximum of 128.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && (screenInfo.Obj.screen_rotation == 90 || screenInfo.Obj.screen_rotation == 270))
                {
                    numUpDownX.Maximum = screenInfo.Obj.h;
                    numUpDownY.Maximum = screenInfo.Obj.w;
                    numUpDownW.Maximum = screenInfo.Obj.h;
                    numUpDownH.Maximum = screenInfo.Obj.w;

                    // A region that runs past the edge is reset to span the whole axis. Example on
                    // that rotated screen: x=40, w=40 gives 80 > 64, so x becomes 0 and w becomes
                    // 64. Clamping before the Value assignments below keeps them within Maximum,
                    // which NumericUpDown requires.
                    if (pictureType.x + pictureType.w > screenInfo.Obj.h)
                    {
                        pictureType.x = 0;
                        pictureType.w = screenInfo.Obj.h;
                    }
                    if (pictureType.y + pictureType.h > this.screenInfo.Obj.w)
                    {
                        pictureType.y = 0;
                        pictureType.h = this.screenInfo.Obj.w;
                    }
                }
                else
                {
                    // Unrotated screens map X/W to screen width and Y/H to screen height, with the
                    // same clamping rule.
                    numUpDownX.Maximum = screenInfo.Obj.w;
                    numUpDownY.Maximum = screenInfo.Obj.h;
                    numUpDownW.Maximum = screenInfo.Obj.w;
                    numUpDownH.Maximum = screenInfo.Obj.h;
                    if (pictureType.x + pictureType.w > screenInfo.Obj.w)
                    {
                        pictureType.x = 0;
                        pictureType.w = screenInfo.Obj.w;
                    }
                    if (pictureType.y + pictureType.h > this.screenInfo.Obj.h)
                    {
                        pictureType.y = 0;
                        pictureType.h = this.screenInfo.Obj.h;
                    }

                }
                txtBoxName.Text = pictureType.name;
                numUpDownX.Value = pictureType.x;
                numUpDownY.Value = pictureType.y;
                numUpDownW.Value = pictureType.w;
                numUpDownH.Value = pictureType.h;
                // The middle view draws the picture area with the node's transparency.
                GobalData.MainForm.MiddleView.AlphaValue = pictureType.transparency;

                // Background transparency comes from the first item only; with null or empty Items
                // it stays false.
                bool bg = false;
                if (pictureType.Items != null && pictureType.Items.Count > 0)
                {
                    bg = pictureType.Items[0].bg_transparency == 1;
                }

                // Effect lists are refilled only on the first picture configuration or after a
                // language change; otherwise the lists from an earlier call are reused.
                if (GobalData.IsFirstInitPic || GobalData.IsChangeLanguage)
                {
                    InitDisplayEffects(!bg, screenInfo.Obj.device_type);
                    InitBroderDisplayEffects();
                }
                // Cleared so later Config calls skip the refill unless the language changes.
                GobalData.IsFirstInitPic = false;
                updating = true;
                checkBoxBackground.Checked = bg;
                updating = true;
                //--------------------------预览图片-Satrt----------------------------
                try
                {
                    // Existing thumbnails are reused: each first redraws its DisplayFile with no
                    // image and a false flag, before fresh images are assigned below.
                    PreviewTableUserControl previewTableUserControl;
                    foreach (var c in pictruePanel.Controls)
                    {
                        previewTableUserControl = (PreviewTableUserControl)c;
                        previewTableUserControl.OnDisplayPic(previewTableUserControl.DisplayFile, null, false);
                    }
                    Thread.Sleep(200);
                    // The list box is rebuilt from the Tags of the panel controls, so list index
                    // and control index refer to the same item.
                    picListBox.Items.Clear();
                    foreach (Control c in pictruePanel.Controls)
                    {
                        picListBox.Items.Add(c.Tag);
                    }
                    // Images are converted in parallel only for items for which ContainsByTag
                    // finds no control matching unique_identifier; the lock is needed because
                    // List<T> is not safe for concurrent Add, and the resulting order is
                    // arbitrary, which is why matching below goes by pid.
                    var imgs = new List<ConvertImg>();
                    pictureType.Items.AsParallel().ForAll(a => {
                        if (!pictruePanel.Controls.ContainsByTag(a.unique_identifier))
                        {
                            var convertImg = new ConvertImg(a.unique_identifier, UtiltsHelper.OnConvertImage(a.file_path));
                            lock (imgs)
                            {
                                imgs.Add(convertImg);
                            }
                        }
                    });
                    Thread.Sleep(500);
                    try
                    {
                        // With controls already present, the first items reuse controls by index
                        // and any extra items get new controls. Example: 5 items and 3 controls
                        // update controls 0–2 (where a converted image exists) and add controls
                        // for items 3 and 4.
                        if (pictruePanel.Controls.Count > 0)
                        {
                            var oldPictrueNodeCount = pictureType.Items.Count;

                            var count = 0;
                            for (var i = 0; i < oldPictrueNodeCount; i++)
                            {
                                // Stops once every existing control has been visited; count then
                                // records how many items were covered.
                                if (count >= pictruePanel.Controls.Count)
                                    break;
                                count++;

                                Image image = null;
                                var pictrueUnitNode = pictureType.Items[i];
                                foreach (var img in imgs)
                                {
                                    if (img.pid.Equals(pictrueUnitNode.unique_identifier))
                                    {
                                        image = img.img;
                                        // Assumes the control at index i belongs to item i, which
                                        // holds because controls are added in Items order.
                                        var control = (PreviewTableUserControl)pictruePanel.Controls[i];
                                        control.OnDisplayPic(control.DisplayFile, image, true);
                                        break;
                                    }
                                }
                            }
                            // Items beyond the existing controls get new thumbnails, with a null
                            // image when no conversion matched.
                            if (count < oldPictrueNodeCount)
                            {
                                for (var i = count; i < oldPictrueNodeCount; i++)
                                {
                                    Image image = null;
                                    var pictrueUnitNode = pictureType.Items[i];
                                    foreach (var img in imgs)
                                    {
                                        if (img.pid.Equals(pictrueUnitNode.unique_identifier))
                                        {
                                            image = img.img;
                                            break;
                                        }
                                    }
                                    OnAddDisplayControl(pictrueUnitNode, false, image);
                                }
                            }
                        }
                        else
                        {
                            // Empty panel: one thumbnail per item, in Items order.
                            foreach (var pictrueUnitNode in pictureType.Items)
                            {
                                Image image = null;
                                foreach (var img in imgs)
                                {
                                    if (img.pid.Equals(pictrueUnitNode.unique_identifier))
                                    {
                                        image = img.img;
                                        break;
                                    }
                                }
                                OnAddDisplayControl(pictrueUnitNode, false, image);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while building thumbnails is logged and the selection setup
                        // below still runs.
                        logger.ErrorFormat("Config OnAddDisplayControl>> ERROR>{0:s}", ex.Message);
                    }

                    updating = true;
                    // The first item is selected and its file type and effect decide which speed
                    // list and which controls are enabled.
                    if (pictureType.Items.Count > 0)
                    {
                        selectedIndex = 0;
                        var pictrueUnitNode = pictureType.Items[selectedIndex];

                        string filePath = pictrueUnitNode.file_path;
                        // GetExtension keeps the leading dot; this comparison is case-sensitive,
                        // whereas the .ppt check below lowercases first.
                        string flName = Path.GetExtension(filePath);
                        if (flName == ".gif")
                        {
                            // GIF items are forced to effect 0 with a 500-entry speed list and a
                            // locked effect combo; Protocol_Second enables stay time and disables
                            // speed, other protocols do the opposite.
                            pictrueUnitNode.display_effects = 0;
                            InitDisplaySpeed(500);
                            cmbDisplayEffects.Enabled = false;
                            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                numUpDownStayTime.Enabled = true;
                                numUpDownDisplaySpeed.Enabled = false;
                            }
                            else
                            {
                                numUpDownStayTime.Enabled = false;
                                numUpDownDisplaySpeed.Enabled = true;
                            }
                        }
                        else
                        {
                            // On Protocol_Second, effects 3–6 and 44–47 use a 4-entry speed list
                            // and all others 16. Example: effect 45 gets 4 entries on
                            // Protocol_Second but 16 on any other protocol.
                            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second && ((pictrueUnitNode.display_effects >= 3 && pictrueUnitNode.display_effects <= 6) || (pictrueUnitNode.display_effects >= 44 && pictrueUnitNode.display_effects <= 47)))
                            {
                                InitDisplaySpeed(4);
                                cmbDisplayEffects.Enabled = true;
                                numUpDownStayTime.Enabled = true;
                            }
                            else
                            {
                                InitDisplaySpeed(16);
                                cmbDisplayEffects.Enabled = true;
                                numUpDownStayTime.Enabled = true;
                            }
                        }
                        // The effect index is mapped to a name in group 0 and then translated, so
                        // the combo must hold translated names for the selection to match.
                        var text = UtiltsHelper.OnDisplayEffectIndexGetEffectName(pictrueUnitNode.display_effects, 0);
                        cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(text);
                        // display_speed is 1-based while the index is 0-based: speed 5 selects
                        // index 4.
                        numUpDownDisplaySpeed.SelectedIndex = pictrueUnitNode.display_speed - 1;
                        // A stay time outside the spin box range throws, and the catch below skips
                        // the rest of the thumbnail and selection setup while border setup still
                        // runs.
                        numUpDownStayTime.Value = pictrueUnitNode.stay_time;
                        // These override the states set above: stay time is locked for effects
                        // 44–47 and speed is locked for effect 2.
                        numUpDownStayTime.Enabled = !(pictrueUnitNode.display_effects >= 44 && pictrueUnitNode.display_effects <= 47);
                        numUpDownDisplaySpeed.Enabled = pictrueUnitNode.display_effects != 2;
                        // Background transparency can be toggled only for the rich-text and text
                        // formats listed here.
                        if (flName.Equals(".txf") || flName.Equals(".rtf") || flName.Equals(".txs") || flName.Equals(".rtfx") || flName.Equals(".rtxt"))
                        {
                            checkBoxBackground.Enabled = true;
                        }
                        else
                        {
                            checkBoxBackground.Enabled = false;
                        }

                        // PowerPoint files keep their own transitions, so effect selection is
                        // locked; the check lowercases the extension.
                        if (flName.ToLower().Equals(".ppt") || flName.ToLower().Equals(".pptx"))
                        {
                            cmbDisplayEffects.Enabled = false;
                        }
                        // Repeats the GIF rule after the general overrides above so GIF enabling
                        // always wins.
                        if (flName.Equals(".gif"))
                        {
                            cmbDisplayEffects.Enabled = false;
                            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                numUpDownStayTime.Enabled = true;
                                numUpDownDisplaySpeed.Enabled = false;
                            }
                            else
                            {
                                numUpDownStayTime.Enabled = false;
                                numUpDownDisplaySpeed.Enabled = true;
                            }
                        }
                        // Marks the first thumbnail as checked and selects the first list entry;
                        // this relies on the panel having at least one control once Items is
                        // non-empty.
                        var ptv = (PreviewTableUserControl)pictruePanel.Controls[(selectedIndex)];
                        ptv.OnDisableCheckState(true);
                        picListBox.SelectedIndex = (selectedIndex);
                    }
                    else
                    {
                        // With no items the full effect list is loaded and a 16-entry speed list
                        // is used; Protocol_Second defaults to its last entry (index 15) and other
                        // protocols to the first.
                        InitDisplayEffects(true, screenInfo.Obj.device_type);
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            InitDisplaySpeed(16);
                            numUpDownDisplaySpeed.SelectedIndex = 15;

                        }
                        else
                        {
                            InitDisplaySpeed(16);
                            numUpDownDisplaySpeed.SelectedIndex = 0;
                        }
                    }
                }
                catch (Exception ex)
                {

                    logger.ErrorFormat("Config OnAddDisplayControl >> ERROR>{0:s}", ex.Message);
                }
                //--------------------------预览图片-End----------------------------
                updating = true;

                //初始化边框设置
                borderCheckBox.Checked =FormPublicMethod.OnConvertStringToBool(pictureNode.Obj.broder_enable.ToString());
                // The style, size, speed and effect combos follow the border checkbox.
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                // Finds the program's BroderNode whose association_panel equals this picture's
                // unique_identifier; the first match wins and the field stays null when none
                // matches.
                this.broderNode = null;
                for (int i = 0; i < pin.Children.Count; i++)
                {
                    if (pin.Children[i] is BroderNode)
                    {
                        BroderNode broderNode = (BroderNode)pin.Children[i];
                        if (broderNode.Obj.association_panel.Equals(pictureNode.Obj.unique_identifier))
                        {
                            this.broderNode = broderNode;
                            break;
                        }
                    }
                }
                // The first border unit of a matching node drives all border controls.
                if (this.broderNode != null && this.broderNode.Obj.broder_unit != null && this.broderNode.Obj.broder_unit.Count > 0)
                {

                    this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
                    // The style list holds file names without extension and with "M" removed; a
                    // file named "M3" selects "3", and the paths built below put the "M" back.
                    var borderStyleName = Path.GetFileNameWithoutExtension(this.selectBroderUnit.file_path);

                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M","");
                    var isInit = false;
                    // An unknown style falls back to the first entry and sets isInit, so the
                    // border is registered with LedScreen again below.
                    if (borderStyleCmb.SelectedIndex < 0 || borderStyleCmb.SelectedItem == null)
                    {
                        borderStyleCmb.SelectedIndex = 0;
                        isInit = true;
                    }
                    var effectName = "";
                    // When flicker_grade is non-zero, stored effects 62, 63 and 64 are shown under
                    // the names of 65, 66 and 67 in group 3; the creation branch below maps those
                    // back.
                    if (this.selectBroderUnit.flicker_grade != 0)
                    {
                        if (this.selectBroderUnit.display_effects == 62)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 63)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (this.selectBroderUnit.display_effects == 64)
                        {
                            effectName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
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
                   
                    borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(effectName);
                    // Speed and width are 1-based and the combo indices 0-based, e.g. border_w 4
                    // selects index 3.
                    borderSpeedCmb.SelectedIndex = this.selectBroderUnit.display_speed - 1;
                    styleSizeCmb.SelectedIndex = this.selectBroderUnit.border_w - 1;
                    // A zero or negative texture width is replaced by 64, matching the width used
                    // when resizing border images.
                    this.selectBroderUnit.texture_w = this.selectBroderUnit.texture_w <= 0 ? 64 : this.selectBroderUnit.texture_w;
                    var flName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    // Styles past index 15, except the last entry, have a fixed width: the size
                    // combo is locked at index 7 and border_w becomes 8. Example: index 20 of 25
                    // entries is forced to 8; index 24, the last, keeps the size editable.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        styleSizeCmb.Enabled = false;
                        styleSizeCmb.SelectedIndex = 7;
                        this.selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        styleSizeCmb.Enabled = true;
                    }
                    // With the border enabled, speed is locked for effects 62 and 65.
                    if (borderCheckBox.Checked)
                    {
                        if (this.selectBroderUnit.display_effects == 62 || this.selectBroderUnit.display_effects == 65)
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // Resized border images are cached as convert\M<style>_<width>, e.g. style "3"
                    // at width 4 gives "M3_4"; the source is resized to 64 x border_w only when
                    // that file is missing.
                    var convertedName = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory+ "image\\border\\convert\\" + "M" + convertedName))
                    {
                        var borderBmp = FormPublicMethod.OnConvertPicture(flName, new Size(64, this.selectBroderUnit.border_w), 0);
                        // Backslashes become the platform separator before saving.
                        borderBmp.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        borderBmp.Dispose();
                        borderBmp = null;
                    }
                    // Only the fallback path adds a new border object; speed is sent as index plus
                    // 1 plus 8, so index 4 sends 13.
                    if (isInit)
                    {
                        var effectId = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                        LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier,
                            pictureNode.Obj.unique_identifier, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "", effectId,
                           borderSpeedCmb.SelectedIndex + 1 + 8, 4, pictureNode.Obj.broder_enable);
                    }
                    // Points the driver's border at the converted image for this style and width.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName, "");
                }
                else
                {
                    
                    
                    // No border unit exists yet, so a default one is built from the combo
                    // defaults: first style, effect index 2, speed index 4 (speed 5) and size
                    // index 3 (width 4).
                    var borderItem = new BroderUnitType();
                    borderStyleCmb.SelectedIndex = 0;
                    borderEffectsCmb.SelectedIndex = 2;
                    borderSpeedCmb.SelectedIndex = 4;
                    styleSizeCmb.SelectedIndex = 3;
                    var flName = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                    var _displayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    borderItem.border_w = styleSizeCmb.SelectedIndex + 1;
                    borderItem.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Effect names 65, 66 and 67 are stored as 62, 63 and 64, the reverse of the
                    // mapping used when loading.
                    if (_displayEffects == 65)
                    {
                        borderItem.display_effects = 62;
                    }
                    else if (_displayEffects == 66)
                    {
                        borderItem.display_effects = 63;
                    }
                    else if (_displayEffects == 67)
                    {
                        borderItem.display_effects = 64;
                    }
                    else
                    {
                        borderItem.display_effects = _displayEffects;
                    }

                    borderItem.display_speed = borderSpeedCmb.SelectedIndex + 1;
                    borderItem.duration = 5;
                    borderItem.file_path = flName;
                    borderItem.flickerfile_path = "";
                    borderItem.texture_w = 64;
                    // Effects 62–64 get flicker grade 0 and all others 4; this tests the combo's
                    // effect id before the remapping above.
                    if(_displayEffects == 62 || _displayEffects == 63 || _displayEffects == 64)
                    {
                       
                        borderItem.flicker_grade = 0;
                    }
                    else
                    {
                        borderItem.flicker_grade = 4;
                         
                    }

                    if (borderCheckBox.Checked)
                    {
                        if (_displayEffects ==62 || _displayEffects == 65 )
                        {
                            borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The new unit is attached to the border node only when one was found;
                    // otherwise it lives only in selectBroderUnit.
                    if (broderNode != null)
                    {
                        broderNode.Obj.broder_unit.Add(borderItem);
                    }
                    this.selectBroderUnit = borderItem;
                    var filename = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\" + "M" + borderStyleCmb.Text;
                   
                    // Width 8 uses the original style file; other widths use the cached resized
                    // copy, created on first use. The default width 4 always goes through the
                    // cache.
                    if (this.selectBroderUnit != null && this.selectBroderUnit.border_w != 8)
                    {
                        var convertedName = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                        filename = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\" + "M" + convertedName;
                        if(!File.Exists(filename))
                        {
                            var borderBmp = FormPublicMethod.OnConvertPicture(flName, new Size(64, this.selectBroderUnit.border_w), 0);
                           
                            borderBmp.Save(filename.Replace('\\', Path.DirectorySeparatorChar));
                            borderBmp.Dispose();
                            borderBmp = null;
                        }

                    }
                    // Registers the new border with the driver using the same speed offset as the
                    // loading path.
                    var displayEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(borderEffectsCmb.SelectedItem.ToString(), 3);
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, pin.Obj.unique_identifier,
                        pictureNode.Obj.unique_identifier, filename, "", displayEffects,
                        borderSpeedCmb.SelectedIndex + 1 + 8, 4, pictureNode.Obj.broder_enable);
                }
             

                // Configuration is complete, so change handlers may now write user edits back to
                // the model.
                updating = false;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", exception.Message);
                updating = false;
            }
            // A shared program is read-only here: the label shows the lock message, the status bar
            // mirrors it, and the whole control is disabled.
            shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
            GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
            this.Enabled = !pin.Obj.program_share;
        }
        #endregion

        #region 刷新数据-RefreshValue
        /// <summary>
        ///  刷新数据
        /// </summary>
        public void RefreshValue()
        {
            // Marks the program unsaved and sets `updating` so writing the spin boxes does not
            // feed back into the model through their change handlers.
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = pictureType.x;
            numUpDownY.Value = pictureType.y;
            // The size is compared before the spin boxes are overwritten; e.g. a model width of 64
            // against a box showing 32 sets refreshExcel.
            if ((decimal)pictureType.w != numUpDownW.Value || (decimal)pictureType.h != numUpDownH.Value)
            {
                refreshExcel = true;
            }
            numUpDownW.Value = pictureType.w;
            numUpDownH.Value = pictureType.h;
            updating = false;
        }
        #endregion

        #region 刷新预览-RefreshPreview

        /// <summary>
        /// 刷新预览
        /// </summary>
        public void RefreshPreview()
        {
            GobalData.MainForm.programSaved = false;
            updating = true;
            try
            {
                // Acts only after a size change and only when the selected item is an .xls or
                // .xlsx file; other types just clear the flag.
                if (refreshExcel)
                {
                    if (selectedIndex >= 0 && pictureType.Items != null && pictureType.Items.Count > 0)
                    {
                        var pictrueUnitNode = pictureType.Items[selectedIndex];

                        string filePath = pictrueUnitNode.file_path;
                        string flName = Path.GetExtension(filePath);
                        if (flName.ToLower().Equals(".xlsx") || flName.ToLower().Equals(".xls"))
                        {
                            // The main form is disabled during conversion and for a further 3
                            // seconds, then re-enabled, and window message 1328 is sent to it.
                            GobalData.MainForm.Enabled = false;
                            OnExcelConvertPic(pictrueUnitNode);
                            Thread.Sleep(3000);
                            GobalData.MainForm.Enabled = true;
                            IntPtr p = IntPtr.Zero;
                            Win32API.SendMessage(GobalData.MainForm.Handle, 1328u, 0u, p);
                        }
                    }
                }
                refreshExcel = false;
            }
            catch (Exception)
            {
                // On failure the flags are reset and the main form re-enabled before rethrowing,
                // so the window is not left disabled.
                refreshExcel = false;
                GobalData.MainForm.Enabled = true;
                updating = false;
                throw;
            }
            updating = false;
        }
        #endregion

        #region 窗口布局顺序改变-OnListOrPicListCheckChange
        /// <summary>
        /// 列表视图切换图片视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListOrPicListCheckChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored while controls are being filled programmatically.
                if (updating)
                    return;
                // Switches to the list tab, shows the up/down reorder buttons, and replays a
                // list-box click to sync the selection.
                picPreviewPictureBox.Visible = false;
                listPreviewPictureBox.Visible = true;
                tabControl.SelectedIndex = 1;
                toolStpBtnUp.Visible = tabControl.SelectedIndex == 1;
                toolStpBtnDown.Visible = tabControl.SelectedIndex == 1;
                if (tabControl.SelectedIndex == 1)
                {
                    OnListBoxClick(sender, e);
                }
                else
                {
                    // Re-selects the item of the first checked thumbnail by its unique_identifier.
                    foreach (var c in pictruePanel.Controls)
                    {
                        var ptv = (PreviewTableUserControl)c;
                        if (ptv.IsSelected)
                        {
                            var pictrueUnitNode = (PictureUnitType)ptv.Tag;
                            OnSelectedChange(pictrueUnitNode.unique_identifier, false);
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnListOrPicListCheckChange >> ERROR>{0:s}", exception.Message);
            }
        }
        #endregion

        #region 窗口布局顺序改变List-OnListPreviewCheckChange
        /// <summary>
        /// 图片视图切换列表视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListPreviewCheckChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored while controls are being filled programmatically.
                if (updating)
                    return;
                // Switches to the thumbnail tab (index 0) and hides the reorder buttons, which
                // only make sense on the list tab.
                picPreviewPictureBox.Visible = true;
                listPreviewPictureBox.Visible = false;
                tabControl.SelectedIndex = 0;
                toolStpBtnUp.Visible = tabControl.SelectedIndex == 1;
                toolStpBtnDown.Visible = tabControl.SelectedIndex == 1;
                if (tabControl.SelectedIndex == 1)
                {
                    OnListBoxClick(sender, e);
                }
                else
                {
                    // Only the first checked thumbnail is re-selected, through OnSelectedChange
                    // with its item's unique_identifier.
                    foreach (var c in pictruePanel.Controls)
                    {
                        var ptv = (PreviewTableUserControl)c;
                        if (ptv.IsSelected)
                        {
                            var pictrueUnitNode = (PictureUnitType)ptv.Tag;
                            OnSelectedChange(pictrueUnitNode.unique_identifier, false);
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnListPreviewCheckChange >> ERROR>{0:s}", exception.Message);
            }
        }
        #endregion

        #region 增加图片节点

        /// <summary>
        /// 增加预览控件，前提是已实例化
        /// </summary>
        /// <param name="vut"></param>
        /// <param name="isAddRestScroll"></param>
        /// <param name="img"></param>
        private void OnAddDisplayControl(PictureUnitType vut, bool isAddRestScroll = false,Image img=null)
        {
            try
            {
                // Thumbnails are laid out left to right with a 6-pixel gap using the 1-based
                // order: x = (order-1)*(Width+6). With Width 120, order 3 gives x = 252.
                var pic = new PreviewTableUserControl(120, 80);
                var xpos = vut.order == 1 ? 0 : ((vut.order - 1) * pic.Width) + (6 * (vut.order - 1));
                var ypos = 3;
                // When a thumbnail would overflow, the row is Controls.Count / columns and the
                // column is order-1 minus the filled cells. Example with Width 120, Height 80 and
                // a 500-pixel panel: columns = 4; with 5 controls, order 6 gives row 1, column 1,
                // so x = 126 and y = 89.
                if (xpos + pic.Width > pictruePanel.Width)
                {
                    var countWidth = pictruePanel.Width / pic.Width;
                    var countHeight = pictruePanel.Controls.Count / countWidth;
                    xpos = ((vut.order - 1) - (countWidth * countHeight)) <= 0 ? 0 : (((vut.order - 1) - (countWidth * countHeight)) * pic.Width) + (6 * ((vut.order - 1) - (countWidth * countHeight)));
                    ypos = (countHeight * pic.Height) + (6 * countHeight) + 3;
                }
                if (isAddRestScroll)
                {
                    // Scrolling to the top first keeps the computed location relative to the
                    // panel's top edge.
                    pictruePanel.VerticalScroll.Value = 0;
                }
                pic.Location = new Point(xpos, ypos);
                pic.Tag = vut;
                // The thumbnail gets this control's handle and two message ids to send it;
                // TableOrder is the control count before adding, i.e. its 0-based position.
                pic.SendMegHandle = Handle;
                pic.SendMeg = 1118u;
                pic.SendMegDouble = 1119u;
                pic.TableOrder = pictruePanel.Controls.Count;
                string flName = Path.GetExtension(vut.file_path);
                // For rich-text and Word formats no image file exists, so a thumbnail is drawn
                // from the text content; this replaces any image passed in.
                if (flName.Equals(".rtf") || flName.Equals(".rtxt") || flName.Equals(".doc") || flName.Equals(".docx") || flName.Equals(".rtfx"))
                {
                    var temFileName = UtiltsHelper.OnCheckFileExist(vut.file_path);
                    if (!string.IsNullOrEmpty(temFileName))
                    {
                        // The 256 KB buffer is decoded as UTF-16 and padding NULs are stripped, so
                        // at most 131072 characters are read.
                        var content = new byte[256 * 1024];
                        LedPadLib.RtxtGetContent(temFileName, content);
                        var text = Encoding.Unicode.GetString(content).Replace("\0", "");
                        Thread.Sleep(200);
                        var filterStyle = FontStyle.Regular;
                        // The font style combines the picture's bold, italic and underline flags;
                        // e.g. bold and underline both set give Bold | Underline.
                        if (pictureType.font_bold == 1)
                        {
                            filterStyle = filterStyle | FontStyle.Bold;
                        }
                        if (pictureType.font_italic == 1)
                        {
                            filterStyle = filterStyle | FontStyle.Italic;
                        }
                        if (pictureType.font_underline == 1)
                        {
                            filterStyle = filterStyle | FontStyle.Underline;
                        }
                        var displayFont = new Font("SimSun", 12F, filterStyle);
                        // GobalData.ImgUtils.Info is shared render state and is overwritten here:
                        // a 128x96 canvas, white text on black, vertically centered and
                        // left-aligned.
                        GobalData.ImgUtils.Info.VerticalAlignment = StringAlignment.Center;
                        GobalData.ImgUtils.Info.HorizontalAlignment = StringAlignment.Near;
                        GobalData.ImgUtils.Info.DisplaySize = new Size(128, 96);
                        GobalData.ImgUtils.Info.DeviationSize = new Size(0, 0);
                        GobalData.ImgUtils.Info.IconSize = new Size(0, 0);
                        GobalData.ImgUtils.Info.DisplayFont = displayFont;
                        GobalData.ImgUtils.Info.Background = Color.Black;
                        GobalData.ImgUtils.Info.Foreground = GlobalHelper.OnConvertStringToColor(Color.White.Name);
                        var bitmaps = GobalData.ImgUtils.OnCreateWeatherPic(true, false, null,
                           text.Length > 20 ? ("  " + text.Substring(0, 20)) : ("  " + text), false, true).ToArray();
                        if (bitmaps != null && bitmaps.Length > 0)
                        {
                            img = bitmaps[0];
                        }
                    }
                }
                // Adding to the panel and the list box in the same call keeps their indices
                // aligned with Items order, which Config relies on.
                pic.OnDisplayPic(vut.file_path,img,true);
                pic.OnDisableCheckState(false);
                pictruePanel.Controls.Add(pic);
                picListBox.Items.Add(vut);
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("OnAddDisplayControl >> ERROR>{0:s}", exception.Message);
            }
        }
        #endregion

    }
}
