/*
 * Provides the property panel for one animated particle object on an LED screen program. Config
 * binds the panel to an AnimationNode and its screen. It fits the stored region inside the screen
 * and fills every control while the updating flag holds the change handlers back. After that, each
 * handler writes one edited value into the shared AnimationType and pushes it to the live preview
 * through LedScreen, using the screen's DisplayKey, then marks the program unsaved. Config must
 * run before any handler can act, because pictureType, pictureNode and screenInfo stay null until
 * then. Texture choices come from the files in the application's image\animation folder, and their
 * listing order defines the stored texture index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using Alrerel.Xml;
using GNU.Gettext.WinForms;
using log4net;
using System.Threading;
using System.Globalization;


namespace LedshowYQ.PopView
{
    public class AnimationView : UserControl
    {
        /// <summary>
        /// The handlers that catch exceptions log only the message here and swallow the exception,
        /// so a failed edit leaves the panel and the preview unchanged without telling the user.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(AnimationView));
        /// <summary>
        /// The same store instance is passed to every Revert and Localize pair in the constructor
        /// and in Config, so each Revert can undo what the previous Localize changed.
        /// </summary>
        ObjectPropertiesStore store = new ObjectPropertiesStore();
        /// <summary>
        /// Set by the constructor. OnNameTextChange reaches the tree through GobalData.MainForm
        /// rather than through this field.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Set by Config. The effect and texture handlers send pictureNode.Obj.display_pic_path to
        /// the preview.
        /// </summary>
        AnimationNode pictureNode;
        /// <summary>
        /// The model values the controls edit. It is null until Config runs, so a handler that gets
        /// past the updating check before then fails on its first access.
        /// </summary>
        AnimationType pictureType;
        /// <summary>
        /// The program that owns the object. Its program_share flag decides whether the panel is
        /// read-only.
        /// </summary>
        ProgramInfoNode pin;
        /// <summary>
        /// The screen that holds the object. Its Obj.w and Obj.h bound the region, and its
        /// DisplayKey identifies the preview that LedScreen updates.
        /// </summary>
        ScreenNode screenInfo;
        /// <summary>
        /// While true, every handler except the texture, alpha and draw handlers returns at once.
        /// This lets code fill the controls without writing half-loaded values back.
        /// </summary>
        private bool updating;
        private System.Windows.Forms.GroupBox groupBoxDisplayEffects;
        private System.Windows.Forms.Label labelDisplaySpeed;
        private System.Windows.Forms.Label labelDisplayEffects;
        private System.Windows.Forms.CheckBox checkBoxBackground;
        private System.Windows.Forms.GroupBox groupBoxLocation;
        private System.Windows.Forms.NumericUpDown numUpDownY;
        private System.Windows.Forms.NumericUpDown numUpDownX;
        private System.Windows.Forms.Label labelH;
        private System.Windows.Forms.TextBox txtBoxName;
        private System.Windows.Forms.Label labelW;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.Label labelName;
        internal System.Windows.Forms.NumericUpDown numUpDownH;
        internal System.Windows.Forms.NumericUpDown numUpDownW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds translated effect names, not numbers. The handlers turn the selected name back
        /// into an effect number with OnDisplayEffectNameGetEffectIndex.
        /// </summary>
        private CCWin.SkinControl.SkinComboBox cmbDisplayEffects;
        private CCWin.SkinControl.SkinComboBox cmbDisplaySize;
        private CCWin.SkinControl.SkinComboBox cmbDisplaySpeed;
        private CCWin.SkinControl.SkinComboBox comDisplyDensity;
        private CCWin.SkinControl.SkinComboBox cmbDirection;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The items are the texture indexes as text. The list is owner-drawn from imageList, so
        /// only icons appear.
        /// </summary>
        private System.Windows.Forms.ComboBox textureCmb;
        /// <summary>
        /// Holds one recoloured icon per texture file, in the same order as the textureCmb items,
        /// so a DrawItem index picks the matching icon.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// This label is hidden. Its text only carries the shared-program message, which Config
        /// copies to the main status bar.
        /// </summary>
        private System.Windows.Forms.Label shareProgramLabel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, translates them, and fills the speed, density, size and texture
        /// lists. It leaves the panel gated until Config binds a node.
        /// </summary>
        public AnimationView(TreePanelView treePanelView)
        {
            try
            {
                InitializeComponent();
                // Localizing first with "en" and then with the current language resets the control
                // texts to the English base before the real translation is applied. Because Revert
                // restores from store, the second Localize begins from those reset texts.
                // GobalData.CurrentLanguage uses '_' as the separator, and CultureInfo requires
                // '-'.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
                // An unknown language name makes the CultureInfo constructor throw. The catch
                // below then only logs, and the remaining setup steps are skipped.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);

                this.treePanelView = treePanelView;
                // Setting updating to true keeps the SelectedIndexChanged handlers quiet while the
                // lists are being filled. Those handlers use pictureType and screenInfo, which
                // remain null until Config runs. After the constructor, updating stays true until
                // Config clears it at its end.
                updating = true;
                // Adds the values 1 to 10 to the speed, density and size boxes.
                InitDisplaySpeed();
                // Reads the texture folder. A missing folder makes GetFiles throw, so the texture
                // list stays empty and the catch logs the error.
                InitAnimationPicStyle();
                // Set again after the list builders. Neither builder clears the flag, unlike
                // InitDisplayEffects.
                updating = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("AnimationView >> ERROR>{0:s}", ex.Message);
                // Keeps the handlers gated even when the failure happened before updating was
                // first set.
                updating=true;
            }
        }
        /// <summary>
        /// This loads an animation node into the panel. Everything is written while updating is
        /// true, so that no handler sends partial values to the preview. The node's parent must be
        /// a ProgramInfoNode, or the cast fails.
        /// </summary>
        public void Config(AnimationNode node, ScreenNode screenInfo)
        {
            // Raised before any control is written, so the ValueChanged and SelectedIndexChanged
            // events raised below are ignored.
            updating = true;

            try
            {
                // Translation runs again on every Config, so texts follow a language chosen after
                // the panel was built. A failure here is only logged, and loading continues.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                Localizer.Revert(this, store);
                Localizer.Localize(this, GobalData.allcatalog, store);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
            }


            pictureNode = node;
            pictureType = node.Obj;
            this.screenInfo = screenInfo;
            pin = (ProgramInfoNode)node.Parent;
            //设置区域范围
            numUpDownX.Maximum = screenInfo.Obj.w;
            numUpDownY.Maximum = screenInfo.Obj.h;
            numUpDownW.Maximum = screenInfo.Obj.w;
            numUpDownH.Maximum = screenInfo.Obj.h;

            //防止切换屏后超出显示范围
            if (pictureType.x + pictureType.w > screenInfo.Obj.w)
            {
                // A region that runs past the right edge is not clipped. It is reset to the full
                // width starting at 0. Example: on a 128-wide screen, x=100 with w=64 gives 164,
                // so x becomes 0 and w becomes 128.
                pictureType.x = 0;
                pictureType.w = screenInfo.Obj.w;
            }
            if (pictureType.y + pictureType.h > this.screenInfo.Obj.h)
            {
                // The height follows the same rule on its own. Only the overrunning axis is reset.
                pictureType.y = 0;
                pictureType.h = this.screenInfo.Obj.h;
            }
            //视频和图片窗口控制
            GobalData.MainForm.MiddleView.OnIsShowVideo(false, null);
            GobalData.MainForm.MiddleView.OnIsShowPictrue(false, null);
            //分享提示
            shareProgramLabel.Text = pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
            GobalData.MainForm.statusInfoLabel.Text = shareProgramLabel.Text;
            // A shared program is read-only, so the whole panel is disabled rather than each
            // control on its own.
            this.Enabled = !pin.Obj.program_share;
            // These writes raise TextChanged and ValueChanged, which are ignored while updating is
            // true.
            txtBoxName.Text = pictureType.name;
            // NumericUpDown throws for a value outside Minimum and Maximum, and the Minimum here
            // is 0. These lines have no catch, so the stored x, y, w and h must be non-negative.
            // The clamping above guarantees they do not exceed the screen size.
            numUpDownX.Value = pictureType.x;
            numUpDownY.Value = pictureType.y;
            numUpDownW.Value = pictureType.w;
            numUpDownH.Value = pictureType.h;
            // This panel has no transparency control. The stored value is handed to the middle
            // view instead.
            GobalData.MainForm.MiddleView.AlphaValue = pictureType.transparency;
            // A stored value of 1 means checked. The checkbox is hidden, but it still carries the
            // value.
            checkBoxBackground.Checked = pictureType.bg_transparency == 1;

            updating = true;
            InitDisplayEffects();
            // InitDisplayEffects sets updating to false on exit, so the flag is raised again here.
            // Otherwise, selecting the stored effect would run OnEffectsSelectedChange, which
            // replaces the stored size, speed, density and texture with defaults.
            updating = true;
            // The effect is picked by its translated name, not by index. InitDisplayEffects leaves
            // out effects 0, 1, 5 and 6, so list positions do not match effect numbers.
            this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(pictureType.display_effects, 1));//动特效
            // Effect 11 uses the rotation directions (clockwise and anticlockwise). Every other
            // effect uses the eight compass directions. The direction list must be rebuilt before
            // the stored direction is selected.
            InitDisplayDirection(pictureType.display_effects != 11);
            // OnTextureCmbSelectedIndexChanged does not check updating. This selection therefore
            // already writes display_pic and display_pic_path and sends the texture to the
            // preview.
            this.textureCmb.SelectedIndex = pictureType.display_pic;//纹理
            updating = true;
            // Density, size and speed are stored from 1 to 10, but the combo boxes use 0-based
            // indexes, so 1 is subtracted. A stored value of 0 gives -1, which clears the
            // selection.
            this.comDisplyDensity.SelectedIndex = pictureType.display_density - 1;//密度
            this.cmbDisplaySize.SelectedIndex = pictureType.display_size - 1;//大小
            this.cmbDisplaySpeed.SelectedIndex = pictureType.display_speed - 1;//速度
            // The direction list was just rebuilt, which clears its selection. It shows an entry
            // again only if the stored direction text matches one of the rebuilt items.
            this.cmbDirection.SelectedItem = GobalData.allcatalog.GetString(pictureType.direction);//方向
            textureCmb.Enabled = true;
            // The texture can be chosen only for effects 2, 3, 4 and 6, and the speed is fixed for
            // effect 13. The same rules are applied in OnEffectsSelectedChange.
            int isDirective = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 1);
            if (isDirective != 2 && isDirective != 3 && isDirective != 4 && isDirective != 6)
            {
                textureCmb.Enabled = false;
            }
            this.cmbDisplaySpeed.Enabled = true;
            if (isDirective == 13)
            {
                this.cmbDisplaySpeed.Enabled = false;
            }
            // From here on, the handlers treat control changes as user edits.
            updating = false;
        }
        /// <summary>
        /// 刷新图片控件上值
        /// </summary>
        public void RefreshValue()
        {
            // Copies a region that was changed outside this panel into the boxes. The handlers are
            // gated meanwhile, so MoveObj is not sent back to the preview.
            GobalData.MainForm.programSaved = false;
            updating = true;
            numUpDownX.Value = pictureType.x;
            numUpDownY.Value = pictureType.y;
            numUpDownW.Value = pictureType.w;
            numUpDownH.Value = pictureType.h;
            updating = false;
        }
        /// <summary>
        /// Changing the effect resets size to 10, speed to 6 and density to 2, and sets a default
        /// direction and texture for that effect. The pictureType values are updated only by the
        /// per-field handlers. While updating is false those handlers run once for each
        /// SelectedIndex change, so each of them also refreshes the preview.
        /// </summary>
        private void OnEffectsSelectedChange(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Config or InitDisplayEffects fills the list. Without this check,
                // loading a node would overwrite its stored settings with defaults.
                if (updating)
                {
                    return;
                }
                // Turns the translated name back into an effect number, so it depends on the same
                // catalog that built the list.
                int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 1);
                // Stored first, because every branch below reads the new effect number.
                pictureType.display_effects = effects;
                if (pictureType.display_effects == 11)
                {
                    InitDisplayDirection(false);
                }
                else
                {
                    InitDisplayDirection();
                }
                if (pictureType.display_effects == 1 || pictureType.display_effects == 5)
                {
                    this.cmbDirection.Enabled = false;
                }
                else
                {
                    this.cmbDirection.Enabled = true;
                }
                // These are combo box indexes. Stored values are index plus 1.
                this.cmbDisplaySize.SelectedIndex = 9;
                this.cmbDisplaySpeed.SelectedIndex = 5;
                this.comDisplyDensity.SelectedIndex = 1;
                this.cmbDirection.Enabled = true;
                this.cmbDisplaySpeed.Enabled = true;
                // Sets the default direction per effect: top for 0, 3 and 7, bottom for 2 and 9,
                // and leftbottom for 4.
                if (pictureType.display_effects == 0 || pictureType.display_effects == 3 || pictureType.display_effects == 7)
                {
                    pictureType.direction = GobalData.allcatalog.GetString("top");
                }
                else if (pictureType.display_effects == 2 || pictureType.display_effects == 9)
                {
                    pictureType.direction = GobalData.allcatalog.GetString("bottom");
                }
                else if (pictureType.display_effects == 4)
                {
                    pictureType.direction = GobalData.allcatalog.GetString("leftbottom");
                }
                else
                {
                    // Other effects keep the previous direction text, which is matched against the
                    // rebuilt list further down.
                    this.cmbDirection.Enabled = false;
                }
                // Sets the default texture per effect. Each SelectedIndex here needs the folder to
                // hold more files than that index, or it throws and jumps to the catch before the
                // preview is updated. Each assignment also runs the texture handler.
                this.textureCmb.Enabled = true;
                if (pictureType.display_effects == 0 || pictureType.display_effects == 7)
                {
                    this.textureCmb.SelectedIndex = 0;
                }
                else if (pictureType.display_effects == 1 || pictureType.display_effects == 8)
                {
                    this.textureCmb.SelectedIndex = 8;
                }
                else if (pictureType.display_effects == 9)
                {
                    this.textureCmb.SelectedIndex = 17;
                }
                else if (pictureType.display_effects == 5 || pictureType.display_effects == 10)
                {
                    this.textureCmb.SelectedIndex = 20;
                }
                else if (pictureType.display_effects == 11)
                {
                    this.textureCmb.SelectedIndex = 8;
                }
                else if (pictureType.display_effects == 12)
                {
                    this.textureCmb.SelectedIndex = 10;
                }
                else if (pictureType.display_effects == 13)
                {
                    this.textureCmb.SelectedIndex = 20;
                    this.cmbDisplaySpeed.Enabled = false;
                    // Effect 13 runs at a fixed speed of 1, which is why its speed box is
                    // disabled.
                    pictureType.display_speed = 1;
                }
                else if (pictureType.display_effects == 14)
                {
                    this.textureCmb.SelectedIndex = 14;
                }
                else if (pictureType.display_effects == 6)
                {
                    this.textureCmb.SelectedIndex = 0;
                }
                else
                {
                    // The remaining effects use the texture whose index equals the effect number.
                    // For example, effect 3 uses texture 3, which is "03.png".
                    this.textureCmb.SelectedIndex = pictureType.display_effects;
                    this.textureCmb.Enabled = true;
                }

                int isDirective = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString(), 1);
                // Repeats the texture rule from Config, using the effect number read back from the
                // list.
                if (isDirective != 2 && isDirective != 3 && isDirective != 4 && isDirective != 6)
                {
                    textureCmb.Enabled = false;
                }


                this.cmbDirection.SelectedItem = GobalData.allcatalog.GetString(pictureType.direction);
                // The default direction may not be in the rebuilt list, for example with effect
                // 11's rotation list. In that case the first entry is taken and stored, so the
                // direction is never left empty.
                if (this.cmbDirection.SelectedIndex < 0)
                {
                    this.cmbDirection.SelectedIndex = 0;
                    pictureType.direction = this.cmbDirection.SelectedItem.ToString();
                }

                // Direction is stored as translated text and turned into a number only when the
                // preview is updated. Changing the catalog strings can therefore change which
                // number is sent.
                int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
                pictureType.display_pic = this.textureCmb.SelectedIndex;
                // The backslashes are swapped for the platform separator, so the same path text
                // works wherever the runtime's separator differs.
                string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
                // The texture file name is the texture index padded to two digits, with .gif from
                // index 46 up and .png below. Example: index 7 gives "07.png", index 46 gives
                // "46.gif". The live preview receives this full path under the application's
                // image\animation folder.
                pictureNode.Obj.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
                // A single call carries every particle attribute. Each handler therefore re-sends
                // the full set, even when only one value changed.
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureNode.Obj.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsSelectedChange >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Handles a speed pick. This handler and the density, size and direction handlers follow
        /// the same steps: store one field as index plus 1, recompute the direction number and
        /// texture path from the current controls, send the full attribute set, and mark the
        /// program unsaved.
        /// </summary>
        private void OnSpeedChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            // The list shows 1 to 10, so the stored speed is the selected index plus 1.
            pictureType.display_speed = this.cmbDisplaySpeed.SelectedIndex + 1;
            int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
            // The texture is read back from the control rather than from the model, so the preview
            // always receives what the list shows.
            pictureType.display_pic = this.textureCmb.SelectedIndex;
            string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
            pictureType.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
            LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureType.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
            GobalData.MainForm.programSaved = false;
        }
        private void OnDisplayDensity(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // For example, picking the fifth entry (index 4) stores density 5.
                pictureType.display_density = this.comDisplyDensity.SelectedIndex + 1;
                int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
                pictureType.display_pic = this.textureCmb.SelectedIndex;
                string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
                pictureType.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureType.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDisplayDensity >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnDisplaySize(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // For example, index 9 stores size 10, the largest value InitDisplaySpeed offers.
                pictureType.display_size = this.cmbDisplaySize.SelectedIndex + 1;
                int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
                pictureType.display_pic = this.textureCmb.SelectedIndex;
                string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
                pictureType.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureType.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDisplaySize >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnDirection(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                // Stores the translated item text, not a key. OnGetAnimationDirection turns it
                // into the number the preview expects.
                pictureType.direction = this.cmbDirection.SelectedItem.ToString();
                int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
                pictureType.display_pic = this.textureCmb.SelectedIndex;
                string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
                pictureType.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureType.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDirection >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Called from outside this panel. It does not check updating, so it acts even before
        /// Config has finished.
        /// </summary>
        internal void OnAlphaChange(int alpha)
        {
            try
            {
                pictureType.transparency = alpha;
                // Transparency is kept as a percentage from 0 to 100 and sent to the preview as a
                // value from 0.0 to 1.0. Example: 75 becomes 0.75.
                LedScreen.ChangeAlpha(screenInfo.DisplayKey, (float)(pictureType.transparency / 100.00));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnAnimationStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                Rectangle rect = e.Bounds;
                Size imgSize = imageList.ImageSize;
                // The dialog is created only to read its default Font for DrawString.
                FontDialog dialog = new FontDialog();
                Font font = dialog.Font;
                ImageAttributes imgAttributes = new ImageAttributes();
                imgAttributes.SetColorKey(Color.Black, Color.Red);

                // An index of -1 is passed when there is no item to draw. Drawing only the image
                // list entry at the item's index keeps images and textures lined up, because both
                // are filled in the same loop.
                if (e.Index >= 0)
                {
                    // With an empty string, DrawString draws nothing, so each list entry shows
                    // only its icon.
                    string n = "";
                    StringFormat strFmt = new StringFormat();
                    strFmt.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        // Draws the icon at the item's top-left corner. The text would start just
                        // past the icon's 16-pixel width.
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), (float)(rect.Left + imgSize.Width), (float)rect.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
                        e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), (float)(rect.Left + imgSize.Width), (float)rect.Top);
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
        /// All four region boxes share this handler, so a change to any one of them re-checks both
        /// axes and moves the object.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            // This is skipped during a language switch, because re-localizing can raise
            // ValueChanged with values that do not come from the user.
            if (updating || GobalData.IsChangeLanguage)
            {
                return;
            }
            // X+W and Y+H must stay within the screen. If the user's input would go past the edge,
            // the boxes return to the last valid values, and the model is left unchanged on that
            // axis. Example: on a 128-wide screen, x=100 and w=40 gives 140, so the change is
            // reverted.
            if ((int)this.numUpDownX.Value + (int)this.numUpDownW.Value <= this.screenInfo.Obj.w)
            {
                pictureType.x = (int)this.numUpDownX.Value;
                pictureType.w = (int)this.numUpDownW.Value;
            }
            else
            {
                // Writing back raises ValueChanged for any box whose value really changes. That
                // re-enters this handler, which then stores the restored values and calls MoveObj
                // before the outer call continues.
                this.numUpDownX.Value = pictureType.x;
                this.numUpDownW.Value = pictureType.w;
            }
            if ((int)this.numUpDownY.Value + (int)this.numUpDownH.Value <= this.screenInfo.Obj.h)
            {
                pictureType.y = (int)this.numUpDownY.Value;
                pictureType.h = (int)this.numUpDownH.Value;
            }
            else
            {
                this.numUpDownY.Value = pictureType.y;
                this.numUpDownH.Value = pictureType.h;
            }
            // MoveObj takes corner coordinates, not a size: left, top, right (x+w) and bottom
            // (y+h).
            LedScreen.MoveObj(screenInfo.DisplayKey, pictureType.x, pictureType.y, pictureType.x + pictureType.w, pictureType.y + pictureType.h);
            GobalData.MainForm.programSaved = false;
        }
        /// <summary>
        /// The value is only stored on the model. It is not sent to the preview and does not mark
        /// the program unsaved.
        /// </summary>
        private void OnBackgroundTransparentCheckedChange(object sender, EventArgs e)
        {
            if (updating) return;
            pictureType.bg_transparency = this.checkBoxBackground.Checked ? 1 : 0;
        }
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (updating) return;
            // An empty name is never stored. The last non-empty name stays on both the model and
            // the tree node.
            if (string.IsNullOrEmpty(this.txtBoxName.Text)) return;
            pictureType.name = txtBoxName.Text;
            // This assumes the selected tree node is the one being edited.
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = pictureType.name;
            // Updates the object's label in the live preview under the same DisplayKey.
            LedScreen.SetObjName(screenInfo.DisplayKey, pictureType.name);
        }
        /// <summary>
        /// Rebuilds the effect list from GobalData.AnimationDisplayEffects. The list order follows
        /// the order in which that collection enumerates.
        /// </summary>
        public void InitDisplayEffects()
        {
            updating = true;

            this.cmbDisplayEffects.Items.Clear();
            int index = 0;
            string name = "";
            foreach (KeyValuePair<int, string> kv in GobalData.AnimationDisplayEffects)
            {
                index = kv.Key;
                // Effects 0, 1, 5 and 6 are not offered in the list. Any code that maps between
                // list position and effect number has to allow for these gaps.
                if (index == 0 || index == 1 || index == 5 || index == 6)
                {
                    continue;
                }
                // The names are translated before they are added. Lookups from name back to number
                // must use the same catalog and language.
                name = GobalData.allcatalog.GetString(kv.Value);
                this.cmbDisplayEffects.Items.Add(name);
            }
            // Always leaves updating false, even if it was true on entry. Callers that are still
            // loading must raise the flag again.
            updating = false;
        }
        /// <summary>
        /// Speed, density and size all share the same 1 to N scale, with 10 as the default.
        /// </summary>
        private void InitDisplaySpeed(int speedLevel = 10)
        {
            // Each item is the number itself, so an item's index plus 1 equals its value. Config
            // and the handlers rely on this when they convert between stored values and indexes.
            this.cmbDisplaySpeed.Items.Clear();
            this.comDisplyDensity.Items.Clear();
            this.cmbDisplaySize.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                this.cmbDisplaySpeed.Items.Add(i);
                this.comDisplyDensity.Items.Add(i);
                this.cmbDisplaySize.Items.Add(i);

            }
        }
        /// <summary>
        /// When isAll is false, only the rotation directions are offered.
        /// </summary>
        private void InitDisplayDirection(bool isAll = true)
        {
            // Clearing the items also clears the selection, so callers must select a direction
            // after this call.
            this.cmbDirection.Items.Clear();
            if (isAll)
            {
                // These strings are translated. OnGetAnimationDirection must recognise the same
                // translated text for the direction to reach the preview.
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("top"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("bottom"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("left"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("right"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("lefttop"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("leftbottom"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("righttop"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("rightbottom"));
            }
            else
            {
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("clockwise"));
                this.cmbDirection.Items.Add(GobalData.allcatalog.GetString("anticlockwise"));
            }
        }
        private void InitAnimationPicStyle()
        {
            textureCmb.Items.Clear();
            this.imageList.Images.Clear();
            string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
            DirectoryInfo theFolder = new DirectoryInfo(path);
            // GetFiles returns every file in the folder. A file that Image.FromFile cannot read
            // throws and ends the loop, and later textures are then missing from both lists.
            FileInfo[] thefileInfo = theFolder.GetFiles();
            Bitmap bit = new Bitmap(32, 32);
            string file = "";
            int length = thefileInfo.Length;
            // Texture indexes follow the order that GetFiles returns, and the same index is stored
            // in display_pic and used to build the file name in the handlers. Adding, removing or
            // renaming files in the folder shifts which texture an index selects.
            for (int i = 0; i < length; i++)
            {
                file = path + thefileInfo[i].Name;
                // The bitmap loaded from the file is recoloured in place, and the image list shows
                // it scaled to its 16 by 16 ImageSize.
                bit = (Bitmap)Image.FromFile(file);

                Color c;
                // Seven colours rotate across the textures, so neighbouring icons are easy to tell
                // apart.
                Color[] srccolor = { Color.Red, Color.Blue, Color.Green, Color.Lime, Color.OrangeRed, Color.YellowGreen, Color.Purple};
                // Every pixel that is not fully transparent is recoloured to one colour from
                // srccolor, chosen by i modulo 7, and keeps its own alpha. Example: file 8 uses
                // index 1, which is blue. The bitmap in the image list therefore differs from the
                // file on disk, so it serves only as the preview icon.
                for (int j = 0; j < bit.Height; j++)
                {
                    for (int k = 0; k < bit.Width; k++)
                    {
                        c = bit.GetPixel(k, j);
                        if (c.A != 0)
                        {
                            Color newC = Color.FromArgb(c.A, srccolor[i % srccolor.Length].R, srccolor[i % srccolor.Length].G, srccolor[i % srccolor.Length].B);
                            bit.SetPixel(k, j, newC);
                        }
                    }
                }
                this.imageList.Images.Add(bit);
                // The item text is the loop index, which lines it up with the icon added just
                // before it.
                textureCmb.Items.Add(i.ToString());
            }
        }
        private void OnTextureCmbSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other handlers, this one does not check updating. It runs during
                // Config and during effect changes, before pictureType is set on first use, and
                // its try/catch handles that case.
                pictureType.display_pic = this.textureCmb.SelectedIndex;
                string path = (System.AppDomain.CurrentDomain.BaseDirectory + @"image\animation\").Replace('\\', Path.DirectorySeparatorChar);
                pictureType.display_pic_path = path + textureCmb.SelectedIndex.ToString().PadLeft(2, '0') + (pictureType.display_pic >= 46 ? ".gif" : ".png");
                int direction = GobalData.OnGetAnimationDirection(pictureType.direction);
                // Re-sends all particle attributes with the new texture, so changing only the
                // texture still refreshes the whole effect in the preview.
                LedScreen.ChangeParticleAttributes(screenInfo.DisplayKey, pictureType.display_effects, pictureNode.Obj.display_pic_path, pictureType.display_density, pictureType.display_size, pictureType.display_speed, direction);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnTextureCmbSelectedIndexChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxDisplayEffects = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textureCmb = new System.Windows.Forms.ComboBox();
            this.cmbDirection = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplayEffects = new CCWin.SkinControl.SkinComboBox();
            this.comDisplyDensity = new CCWin.SkinControl.SkinComboBox();
            this.checkBoxBackground = new System.Windows.Forms.CheckBox();
            this.cmbDisplaySpeed = new CCWin.SkinControl.SkinComboBox();
            this.cmbDisplaySize = new CCWin.SkinControl.SkinComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDisplaySpeed = new System.Windows.Forms.Label();
            this.labelDisplayEffects = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxLocation = new System.Windows.Forms.GroupBox();
            this.shareProgramLabel = new System.Windows.Forms.Label();
            this.numUpDownH = new System.Windows.Forms.NumericUpDown();
            this.numUpDownY = new System.Windows.Forms.NumericUpDown();
            this.numUpDownW = new System.Windows.Forms.NumericUpDown();
            this.numUpDownX = new System.Windows.Forms.NumericUpDown();
            this.labelH = new System.Windows.Forms.Label();
            this.txtBoxName = new System.Windows.Forms.TextBox();
            this.labelW = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxDisplayEffects.SuspendLayout();
            this.groupBoxLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDisplayEffects
            // 
            this.groupBoxDisplayEffects.Controls.Add(this.textureCmb);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDirection);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.comDisplyDensity);
            this.groupBoxDisplayEffects.Controls.Add(this.checkBoxBackground);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.cmbDisplaySize);
            this.groupBoxDisplayEffects.Controls.Add(this.label1);
            this.groupBoxDisplayEffects.Controls.Add(this.label2);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplaySpeed);
            this.groupBoxDisplayEffects.Controls.Add(this.labelDisplayEffects);
            this.groupBoxDisplayEffects.Controls.Add(this.label3);
            this.groupBoxDisplayEffects.Controls.Add(this.label4);
            this.groupBoxDisplayEffects.Location = new System.Drawing.Point(125, -3);
            this.groupBoxDisplayEffects.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxDisplayEffects.Name = "groupBoxDisplayEffects";
            this.groupBoxDisplayEffects.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.groupBoxDisplayEffects.Size = new System.Drawing.Size(518, 168);
            this.groupBoxDisplayEffects.TabIndex = 11;
            this.groupBoxDisplayEffects.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(167, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 20);
            this.label4.TabIndex = 60;
            this.label4.Text = "Texture";
            // 
            // textureCmb
            // 
            this.textureCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.textureCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.textureCmb.FormattingEnabled = true;
            this.textureCmb.Location = new System.Drawing.Point(170, 37);
            this.textureCmb.Name = "textureCmb";
            this.textureCmb.Size = new System.Drawing.Size(125, 26);
            this.textureCmb.TabIndex = 59;
            this.textureCmb.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnAnimationStyleDrawItem);
            this.textureCmb.SelectedIndexChanged += new System.EventHandler(this.OnTextureCmbSelectedIndexChanged);
            // 
            // cmbDirection
            // 
            this.cmbDirection.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDirection.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDirection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Location = new System.Drawing.Point(7, 140);
            this.cmbDirection.Name = "cmbDirection";
            this.cmbDirection.Size = new System.Drawing.Size(156, 26);
            this.cmbDirection.TabIndex = 58;
            this.cmbDirection.WaterText = "";
            this.cmbDirection.SelectedIndexChanged += new System.EventHandler(this.OnDirection);
            // 
            // cmbDisplayEffects
            // 
            this.cmbDisplayEffects.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplayEffects.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplayEffects.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplayEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplayEffects.FormattingEnabled = true;
            this.cmbDisplayEffects.Location = new System.Drawing.Point(7, 37);
            this.cmbDisplayEffects.Name = "cmbDisplayEffects";
            this.cmbDisplayEffects.Size = new System.Drawing.Size(156, 26);
            this.cmbDisplayEffects.TabIndex = 55;
            this.cmbDisplayEffects.WaterText = "";
            this.cmbDisplayEffects.SelectedIndexChanged += new System.EventHandler(this.OnEffectsSelectedChange);
            // 
            // comDisplyDensity
            // 
            this.comDisplyDensity.BaseColor = System.Drawing.SystemColors.Control;
            this.comDisplyDensity.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.comDisplyDensity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comDisplyDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comDisplyDensity.FormattingEnabled = true;
            this.comDisplyDensity.Location = new System.Drawing.Point(170, 140);
            this.comDisplyDensity.Name = "comDisplyDensity";
            this.comDisplyDensity.Size = new System.Drawing.Size(125, 26);
            this.comDisplyDensity.TabIndex = 57;
            this.comDisplyDensity.WaterText = "";
            this.comDisplyDensity.SelectedIndexChanged += new System.EventHandler(this.OnDisplayDensity);
            // 
            // checkBoxBackground
            // 
            this.checkBoxBackground.Location = new System.Drawing.Point(359, 73);
            this.checkBoxBackground.Name = "checkBoxBackground";
            this.checkBoxBackground.Size = new System.Drawing.Size(156, 44);
            this.checkBoxBackground.TabIndex = 5;
            this.checkBoxBackground.Text = "Background Transparent";
            this.checkBoxBackground.UseVisualStyleBackColor = true;
            this.checkBoxBackground.Visible = false;
            this.checkBoxBackground.CheckedChanged += new System.EventHandler(this.OnBackgroundTransparentCheckedChange);
            // 
            // cmbDisplaySpeed
            // 
            this.cmbDisplaySpeed.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplaySpeed.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplaySpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplaySpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplaySpeed.FormattingEnabled = true;
            this.cmbDisplaySpeed.Location = new System.Drawing.Point(7, 89);
            this.cmbDisplaySpeed.Name = "cmbDisplaySpeed";
            this.cmbDisplaySpeed.Size = new System.Drawing.Size(156, 26);
            this.cmbDisplaySpeed.TabIndex = 56;
            this.cmbDisplaySpeed.WaterText = "";
            this.cmbDisplaySpeed.SelectedIndexChanged += new System.EventHandler(this.OnSpeedChanged);
            // 
            // cmbDisplaySize
            // 
            this.cmbDisplaySize.BaseColor = System.Drawing.SystemColors.Control;
            this.cmbDisplaySize.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.cmbDisplaySize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDisplaySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDisplaySize.FormattingEnabled = true;
            this.cmbDisplaySize.Location = new System.Drawing.Point(170, 89);
            this.cmbDisplaySize.Name = "cmbDisplaySize";
            this.cmbDisplaySize.Size = new System.Drawing.Size(125, 26);
            this.cmbDisplaySize.TabIndex = 55;
            this.cmbDisplaySize.WaterText = "";
            this.cmbDisplaySize.SelectedIndexChanged += new System.EventHandler(this.OnDisplaySize);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(167, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "Display density";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "Display size";
            // 
            // labelDisplaySpeed
            // 
            this.labelDisplaySpeed.AutoSize = true;
            this.labelDisplaySpeed.Location = new System.Drawing.Point(4, 71);
            this.labelDisplaySpeed.Name = "labelDisplaySpeed";
            this.labelDisplaySpeed.Size = new System.Drawing.Size(102, 20);
            this.labelDisplaySpeed.TabIndex = 0;
            this.labelDisplaySpeed.Text = "Display speed";
            // 
            // labelDisplayEffects
            // 
            this.labelDisplayEffects.AutoSize = true;
            this.labelDisplayEffects.Location = new System.Drawing.Point(4, 20);
            this.labelDisplayEffects.Name = "labelDisplayEffects";
            this.labelDisplayEffects.Size = new System.Drawing.Size(106, 20);
            this.labelDisplayEffects.TabIndex = 0;
            this.labelDisplayEffects.Text = "Display effects";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 20);
            this.label3.TabIndex = 15;
            this.label3.Text = "Move direction";
            // 
            // groupBoxLocation
            // 
            this.groupBoxLocation.Controls.Add(this.shareProgramLabel);
            this.groupBoxLocation.Controls.Add(this.numUpDownH);
            this.groupBoxLocation.Controls.Add(this.numUpDownY);
            this.groupBoxLocation.Controls.Add(this.numUpDownW);
            this.groupBoxLocation.Controls.Add(this.numUpDownX);
            this.groupBoxLocation.Controls.Add(this.labelH);
            this.groupBoxLocation.Controls.Add(this.txtBoxName);
            this.groupBoxLocation.Controls.Add(this.labelW);
            this.groupBoxLocation.Controls.Add(this.labelY);
            this.groupBoxLocation.Controls.Add(this.labelX);
            this.groupBoxLocation.Controls.Add(this.labelName);
            this.groupBoxLocation.Location = new System.Drawing.Point(0, -3);
            this.groupBoxLocation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Name = "groupBoxLocation";
            this.groupBoxLocation.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxLocation.Size = new System.Drawing.Size(123, 168);
            this.groupBoxLocation.TabIndex = 17;
            this.groupBoxLocation.TabStop = false;
            // 
            // shareProgramLabel
            // 
            this.shareProgramLabel.AutoSize = true;
            this.shareProgramLabel.Location = new System.Drawing.Point(0, 0);
            this.shareProgramLabel.Name = "shareProgramLabel";
            this.shareProgramLabel.Size = new System.Drawing.Size(0, 20);
            this.shareProgramLabel.TabIndex = 18;
            this.shareProgramLabel.Visible = false;
            // 
            // numUpDownH
            // 
            this.numUpDownH.Location = new System.Drawing.Point(63, 140);
            this.numUpDownH.Name = "numUpDownH";
            this.numUpDownH.Size = new System.Drawing.Size(56, 25);
            this.numUpDownH.TabIndex = 2;
            this.numUpDownH.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownY
            // 
            this.numUpDownY.Location = new System.Drawing.Point(63, 89);
            this.numUpDownY.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownY.Name = "numUpDownY";
            this.numUpDownY.Size = new System.Drawing.Size(56, 25);
            this.numUpDownY.TabIndex = 2;
            this.numUpDownY.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownW
            // 
            this.numUpDownW.Location = new System.Drawing.Point(3, 140);
            this.numUpDownW.Name = "numUpDownW";
            this.numUpDownW.Size = new System.Drawing.Size(56, 25);
            this.numUpDownW.TabIndex = 2;
            this.numUpDownW.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // numUpDownX
            // 
            this.numUpDownX.Location = new System.Drawing.Point(3, 89);
            this.numUpDownX.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numUpDownX.Name = "numUpDownX";
            this.numUpDownX.Size = new System.Drawing.Size(56, 25);
            this.numUpDownX.TabIndex = 2;
            this.numUpDownX.ValueChanged += new System.EventHandler(this.OnLocationSizeChanged);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new System.Drawing.Point(61, 122);
            this.labelH.Name = "labelH";
            this.labelH.Size = new System.Drawing.Size(55, 20);
            this.labelH.TabIndex = 0;
            this.labelH.Text = "Height";
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(3, 37);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(116, 25);
            this.txtBoxName.TabIndex = 1;
            this.txtBoxName.TextChanged += new System.EventHandler(this.OnNameTextChange);
            // 
            // labelW
            // 
            this.labelW.AutoSize = true;
            this.labelW.Location = new System.Drawing.Point(3, 122);
            this.labelW.Name = "labelW";
            this.labelW.Size = new System.Drawing.Size(50, 20);
            this.labelW.TabIndex = 0;
            this.labelW.Text = "Width";
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(61, 71);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(17, 20);
            this.labelY.TabIndex = 0;
            this.labelY.Text = "Y";
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(3, 71);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(18, 20);
            this.labelX.TabIndex = 0;
            this.labelX.Text = "X";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(3, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(49, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // AnimationView
            // 
            this.Controls.Add(this.groupBoxLocation);
            this.Controls.Add(this.groupBoxDisplayEffects);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AnimationView";
            this.Size = new System.Drawing.Size(838, 165);
            this.groupBoxDisplayEffects.ResumeLayout(false);
            this.groupBoxDisplayEffects.PerformLayout();
            this.groupBoxLocation.ResumeLayout(false);
            this.groupBoxLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownX)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
