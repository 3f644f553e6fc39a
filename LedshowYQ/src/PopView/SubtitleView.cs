/*
 * Edits one subtitle panel on an LED program. The panel is a PictureNode whose PictureType holds
 * an ordered list of PictureUnitType items, shown by file path in listBoxPicture. Config must run
 * first: it binds the control to the node, its parent program and the screen, fills every control
 * from the model, and finds or creates the panel's border unit. After that, each event handler
 * writes the user's change into the model, forwards it to LedScreen using screenInfo.DisplayKey,
 * and clears MainForm.programSaved. Two pieces of state are shared by all handlers. The updating
 * flag makes handlers return early while code is setting control values. The selectedIndex field
 * says which item the effect, speed and stay handlers edit. The list box rows, pictureType.Items
 * and pictureNode.Children are kept parallel by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using LedshowYQ.UtilsView;
using System.Runtime.InteropServices;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    public partial class SubtitleView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Handlers catch exceptions here and log only the message text through this logger, so a
        /// failed edit leaves the control usable instead of reaching the UI thread.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(SubtitleView));

        /// <summary>
        /// Holds the original text of localized controls. Localizer.Revert restores it before
        /// Localize applies the catalog again, so switching language in the constructor and again
        /// in Config starts from the InitializeComponent text each time.
        /// </summary>
        private GNU.Gettext.WinForms.ObjectPropertiesStore store = new GNU.Gettext.WinForms.ObjectPropertiesStore();

        /// <summary>
        /// Message id posted to the main form's window handle, with a pointer to a marshaled
        /// EditFormInfo, when a new .rtxt subtitle is created by one of the OnCreateRText handlers.
        /// </summary>
        private const int WM_EDITORFORM = 1271;
        /// <summary>
        /// Message id posted instead of WM_EDITORFORM when an existing .rtxt item is double-clicked
        /// in the list box; that EditFormInfo carries no ItemIndex or NewLayout.
        /// </summary>
        private const int WM_OPENEDITORFORM = 1273;

        /// <summary>
        /// Set from the constructor argument. InitBorderStyle reads the border names through
        /// GobalData.MainForm.LeftView.treePanelView, not through this field.
        /// </summary>
        public TreePanelView treePanelView;
        /// <summary>
        /// Tree node being edited. Its Children hold one PictureUnitNode per item, in the same
        /// order as pictureType.Items, which is why add, delete and move keep both lists in step.
        /// </summary>
        private PictureNode pictureNode;
        /// <summary>
        /// The node's Obj. Its x, y, w and h give the panel region, and its Items hold the subtitle
        /// files with their effect, speed and stay time.
        /// </summary>
        private PictureType pictureType;
        /// <summary>
        /// Screen the panel belongs to. Obj.w and Obj.h cap the region, DisplayKey addresses every
        /// LedScreen call, and potocol_version decides which speed list and speed mapping are used.
        /// </summary>
        private ScreenNode screenInfo;
        /// <summary>
        /// Parent program node, cast from pictureNode.Parent in Config. Its program_share flag
        /// disables the whole control, and its Children are searched for this panel's BroderNode.
        /// </summary>
        private ProgramInfoNode pin;
        /// <summary>
        /// BroderNode in the program whose association_panel equals this panel's unique_identifier.
        /// It is null when the program has none.
        /// </summary>
        private BroderNode broderNode;
        /// <summary>
        /// Border unit that every border handler writes into. It is either the first broder_unit of
        /// broderNode or a new default unit built by Config; the border handlers assume Config has
        /// set it.
        /// </summary>
        private BroderUnitType selectBroderUnit;
        /// <summary>
        /// Reentrancy guard. Code sets it while assigning control values so that the
        /// SelectedIndexChanged and ValueChanged handlers those assignments raise return at once
        /// instead of writing back to the model and LedScreen. Handlers also set it around their
        /// own control updates.
        /// </summary>
        private bool updating;
        /// <summary>
        /// Index into pictureType.Items that OnEffectsChanged, OnStayTimeChange and OnSpeedChanged
        /// modify. It is set by OnListBoxClick and after adds, because list selections made while
        /// updating is true do not reach OnListBoxClick.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// Builds the controls and fills the combo boxes that do not depend on a node. Config must
        /// be called before the control is used.
        /// </summary>
        public SubtitleView(TreePanelView treePanelView)
        {
            try
            {
                this.InitializeComponent();
                
                // Forces English UI culture for this first localization pass. Config later
                // switches to GobalData.CurrentLanguage and localizes again through the same
                // store.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                GNU.Gettext.WinForms.Localizer.Revert(this, store);
                GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                
                // Set before the combo boxes are filled so that any change events raised by the
                // fills return early. The flag is left true when the constructor ends, and only
                // the end of Config clears it, so handlers do nothing until a node is configured.
                this.updating = true;
                this.treePanelView = treePanelView;
                this.updating = true;

                // Fills borderStyleCmb and imageList with the same index for each style.
                // OnBorderStyleDrawItem depends on this to draw image i next to name i.
                this.InitBorderStyle();
                this.InitBroderSpeed();
                this.updating = true;
                // Default 16-entry speed list. Config and the handlers rebuild it with 4 entries
                // for some effects on Protocol_Second screens.
                this.InitDisplaySpeed();
                this.updating = true;
            }
            catch (Exception ex)
            {
                // Even on failure, updating stays true, so handlers keep ignoring events until
                // Config finishes.
                this.updating = true;
                logger.ErrorFormat("SubtitleView >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Binds the control to a panel node and screen. Steps: relocalize, read the model, clamp
        /// the region to the screen, fill the location, effect and speed controls from the first
        /// item, then load or create the border unit and register it with LedScreen. Everything
        /// runs with updating true, and updating is cleared only at the end.
        /// </summary>
        public void Config(PictureNode node, ScreenNode screenInfo)
        {
            try
            {
                this.updating = true;

                try
                {
                    // The stored language code uses underscores, while CultureInfo expects
                    // hyphens; for example "zh_CN" becomes "zh-CN". A failure here is logged and
                    // Config continues with the current culture.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GobalData.CurrentLanguage.Replace('_', '-'));
                    GNU.Gettext.WinForms.Localizer.Revert(this, store);
                    GNU.Gettext.WinForms.Localizer.Localize(this, GobalData.allcatalog, store);
                }
                catch (System.Exception ex)
                {
                    logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                }

                this.pictureNode = node;
                this.pictureType = node.Obj;
                // The parent must be a ProgramInfoNode. Otherwise the cast throws, and the outer
                // catch logs it and clears updating.
                this.pin = (ProgramInfoNode)node.Parent;
                this.screenInfo = screenInfo;
                
                // The border group is shown only for Protocol_Second screens. The border unit is
                // still loaded or created below for every protocol.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    this.borderGroupBox.Visible = true;
                }
                else
                {
                    this.borderGroupBox.Visible = false;
                }
                GobalData.MainForm.MiddleView.OnIsShowVideo(false);
                GobalData.MainForm.MiddleView.OnIsShowPictrue(true, this);

                // A shared program is read-only here: the lock message goes to the status bar and
                // the whole control is disabled. An unshared program gets an empty message and an
                // enabled control.
                this.shareProgramLabel.Text = this.pin.Obj.program_share ? GobalData.allcatalog.GetString("The program sharing has been locked, for editing,Please right click to cancel sharing") : "";
                GobalData.MainForm.statusInfoLabel.Text = this.shareProgramLabel.Text;
                this.Enabled = !this.pin.Obj.program_share;

                this.updating = true;

                // Both effect lists are rebuilt each time. InitDisplayEffects(false) lists only a
                // subset of effects. Each Init method clears updating when it finishes, which is
                // why updating is set true again right after.
                this.InitBroderDisplayEffects();

                this.InitDisplayEffects(false);
                this.updating = true;
                // Maxima are set from the screen size before any Value is assigned, because
                // NumericUpDown rejects a Value above its Maximum. Width and height would
                // otherwise keep the default maximum of 100.
                this.numUpDownX.Maximum = screenInfo.Obj.w;
                this.numUpDownY.Maximum = screenInfo.Obj.h;
                this.numUpDownW.Maximum = screenInfo.Obj.w;
                this.numUpDownH.Maximum = screenInfo.Obj.h;

                // The model is corrected in place when the region overflows the screen. For
                // example, on a screen 128 wide, x 100 and w 64 give 164 > 128, so x becomes 0 and
                // w becomes 128. The vertical check below works the same way.
                if (this.pictureType.x + this.pictureType.w > screenInfo.Obj.w)
                {
                    this.pictureType.x = 0;
                    this.pictureType.w = screenInfo.Obj.w;
                }
                if (this.pictureType.y + this.pictureType.h > this.screenInfo.Obj.h)
                {
                    this.pictureType.y = 0;
                    this.pictureType.h = this.screenInfo.Obj.h;
                }


                // OnNameTextChange has no updating check, so this assignment runs it: the same
                // name is written back to the model, the selected tree node and LedScreen. An
                // empty name is skipped by that handler.
                this.txtBoxName.Text = this.pictureType.name;
                this.updating = true;
                // These assignments raise ValueChanged, but OnLocationSizeChanged returns early
                // because updating is true, so nothing is sent to LedScreen.
                this.numUpDownX.Value = (decimal)this.pictureType.x;
                this.numUpDownY.Value = (decimal)this.pictureType.y;
                this.updating = true;
                this.numUpDownW.Value = (decimal)this.pictureType.w;
                this.numUpDownH.Value = (decimal)this.pictureType.h;
                // Hands the panel's transparency to the middle view. The value itself is changed
                // through OnAlphaChange.
                GobalData.MainForm.MiddleView.AlphaValue = this.pictureType.transparency;
                // The transparent-background box reflects only the first item, using
                // bg_transparency == 1. With no items it is unchecked.
                this.checkBoxBackground.Checked = (this.pictureType.Items != null && this.pictureType.Items.Count > 0) ? (this.pictureType.Items[0].bg_transparency == 1) : false;

                // List rows are filled in model order, so row i always shows
                // pictureType.Items[i].file_path, and the handlers index the model with list
                // indexes.
                this.listBoxPicture.Items.Clear();
                this.updating = true;
                foreach (PictureUnitType pt in this.pictureType.Items)
                {
                    this.listBoxPicture.Items.Add(pt.file_path);
                }
                // Entry 5 of the filtered effect list is a default. When the panel has items, the
                // first item's own effect replaces it below.
                if (this.cmbDisplayEffects.Items.Count > 0)
                {
                    this.cmbDisplayEffects.SelectedIndex = 5;
                }


                // Selecting row 0 raises SelectedIndexChanged, but OnListBoxClick returns because
                // updating is true. The first item's settings are therefore copied into the
                // controls here.
                if (this.listBoxPicture.Items.Count > 0)
                {
                    this.listBoxPicture.SelectedIndex = 0;
                    PictureUnitType pt = this.pictureType.Items[this.listBoxPicture.SelectedIndex];

                    // Chooses how many speed levels to offer. Protocol_Second screens get 4 for
                    // effects 3..6 and 44..47, and 16 for anything else. Other screens always get
                    // 16.
                    if (((pt.display_effects > 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            this.InitDisplaySpeed(4);
                        }
                        else
                        {
                            this.InitDisplaySpeed();
                        }
                    }
                    else
                    {
                        this.InitDisplaySpeed();
                    }

                    // The combo holds translated names, so the effect index is turned into its
                    // name and then into catalog text before matching.
                    this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(pt.display_effects));
                    // Speeds are stored 1-based and the combo is 0-based. For example,
                    // display_speed 3 selects index 2.
                    this.numUpDownDisplaySpeed.SelectedIndex = pt.display_speed - 1;
                    this.numUpDownStayTime.Value = pt.stay_time;
                    // Effects 44..47 disable stay time, and effect 2 disables speed. The same
                    // rules are applied in OnListBoxClick and OnEffectsChanged.
                    this.numUpDownStayTime.Enabled = (pt.display_effects < 44 || pt.display_effects > 47);
                    this.numUpDownDisplaySpeed.Enabled = (pt.display_effects != 2);
                }
                else
                {
                    // With no items, there is only a default speed to show: index 1 on
                    // Protocol_Second and index 0 otherwise. Stay time is zeroed and disabled.
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        this.numUpDownStayTime.Value = 0;
                        this.numUpDownStayTime.Enabled = false;
                    }
                    else
                    {
                        this.numUpDownDisplaySpeed.SelectedIndex = 0;
                        this.numUpDownStayTime.Value = 0;
                        this.numUpDownStayTime.Enabled = false;
                    }
                }
                // The speed box's enabled state is decided again from the effect now shown in the
                // combo, which may be the default entry 5 when the panel has no items. This
                // overrides the setting made from the item above.
                string curName = this.cmbDisplayEffects.SelectedItem.ToString();
                int curDispEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(curName);
                if (curDispEffects == 2)
                {
                    this.numUpDownDisplaySpeed.Enabled = false;
                }
                else
                {
                    this.numUpDownDisplaySpeed.Enabled = true;
                }

                this.updating = true;

                // broder_enable is turned into a string and then parsed as a bool by
                // FormPublicMethod.OnConvertStringToBool.
                this.borderCheckBox.Checked = FormPublicMethod.OnConvertStringToBool(this.pictureNode.Obj.broder_enable.ToString());

                // The border combos follow the checkbox. OnBorderChecked returns early here
                // because updating is true.
                this.borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;

                
                // Linear search over the program's children. The first BroderNode whose
                // association_panel matches this panel's unique_identifier wins. If none matches,
                // broderNode stays null and the default-unit branch below runs.
                this.broderNode = null;
                for (int i = 0; i < this.pin.Children.Count; i++)
                {
                    if ((this.pin.Children[i] as BroderNode) != null)
                    {
                        BroderNode bNode = (BroderNode)this.pin.Children[i];
                        if (bNode.Obj.association_panel.Equals(this.pictureNode.Obj.unique_identifier))
                        {
                            this.broderNode = bNode;
                            break;
                        }
                    }
                }

                // Existing border: the first broder_unit is edited, and the controls are filled
                // from it.
                if ((this.broderNode != null) && (this.broderNode.Obj.broder_unit != null) && (this.broderNode.Obj.broder_unit.Count > 0))
                {
                    this.selectBroderUnit = this.broderNode.Obj.broder_unit[0];
                    // The style name is the file name without extension, with every "M" removed.
                    // For example, a file_path ending in "M3.png" gives "M3" and then "3", which
                    // is matched against borderStyleCmb items.
                    string borderStyleName = Path.GetFileNameWithoutExtension(selectBroderUnit.file_path);
                    borderStyleCmb.SelectedItem = borderStyleName.Replace("M", "");
                    bool editComond = false;
                    // If the stored style is not in the list, the first style is used, and
                    // editComond marks that the border must be registered again with LedScreen
                    // further down.
                    if ((borderStyleCmb.SelectedIndex < 0) || (borderStyleCmb.SelectedItem == null))
                    {
                        borderStyleCmb.SelectedIndex = 0;
                        editComond = true;
                    }

                    string deName = "";
                    // Stored effects 62, 63 and 64 are looked up as 65, 66 and 67 when
                    // flicker_grade is nonzero. For example, stored 63 with flicker 4 shows the
                    // name for 66. OnBroderEffectsChanged does the reverse mapping when saving.
                    if (selectBroderUnit.flicker_grade != 0)
                    {
                        if (selectBroderUnit.display_effects == 62)
                        {
                            deName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(65, 3);
                        }
                        else if (selectBroderUnit.display_effects == 63)
                        {
                            deName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(66, 3);
                        }
                        else if (selectBroderUnit.display_effects == 64)
                        {
                            deName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(67, 3);
                        }
                        else
                        {
                            deName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                        }
                    }
                    else
                    {
                        deName = UtiltsHelper.OnDisplayEffectIndexGetEffectName(selectBroderUnit.display_effects, 3);
                    }
                    this.borderEffectsCmb.SelectedItem = GobalData.allcatalog.GetString(deName);
                    // Both values are stored 1-based against combos holding 1..8. For example,
                    // border_w 4 selects index 3.
                    this.borderSpeedCmb.SelectedIndex = selectBroderUnit.display_speed - 1;
                    this.styleSizeCmb.SelectedIndex = selectBroderUnit.border_w - 1;

                    // Missing texture widths default to 64, the same width used for the converted
                    // border bitmap.
                    if (selectBroderUnit.texture_w <= 0)
                    {
                        selectBroderUnit.texture_w = 64;
                    }
                    // Source image for the chosen style, found under the application base
                    // directory as "image\border\M" plus the style text.
                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    #region
                    // Styles after index 15, except the last one, use a fixed width of 8. The size
                    // combo is disabled and set to index 7, and border_w is forced to 8. For
                    // example, with 20 styles, indexes 16 to 18 are locked and 19 is not.
                    if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                    {
                        this.styleSizeCmb.Enabled = false;
                        this.styleSizeCmb.SelectedIndex = 7;
                        this.selectBroderUnit.border_w = 8;
                    }
                    else
                    {
                        this.styleSizeCmb.Enabled = true;
                    }
                    // Effects 62 and 65 have no adjustable speed, so the speed combo is disabled
                    // for them while the border is on.
                    if (borderCheckBox.Checked)
                    {
                        if (this.selectBroderUnit.display_effects == 62 || this.selectBroderUnit.display_effects == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }

                    // Converted bitmaps are cached as "M<style>_<width>" in the convert folder.
                    // They are built once by resizing the source to 64 by border_w and reused
                    // after that. For example, style "3" at width 4 uses "...\convert\M3_4".
                    string convertPath;
                    convertPath = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    string convertPathTmp = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertPath;
                    if (!File.Exists(convertPathTmp))
                    {
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, this.selectBroderUnit.border_w), 0);
                        bmp.Save(convertPathTmp.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        bmp.Dispose();
                        bmp = null;
                    }

                    // Re-registers the border only when the stored style had to be replaced. The
                    // speed passed is the combo index plus 1 plus 8, so speed index 4 sends 13.
                    if (editComond)
                    {
                        int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                        LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, convertPathTmp, "", effects, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.pictureNode.Obj.broder_enable);
                    }
                    // Points LedScreen at the converted bitmap for the current style and width.
                    LedScreen.SetBolder(this.screenInfo.DisplayKey, convertPathTmp, "");
                    #endregion
                }
                else
                {
                    // No border unit yet: defaults are shown (first style, effect entry 2, speed
                    // index 4, size index 3) and a unit is built from them. The combo change
                    // handlers return early because updating is true.
                    BroderUnitType broderUnit = new BroderUnitType();
                    this.borderStyleCmb.SelectedIndex = 0;
                    this.borderEffectsCmb.SelectedIndex = 2;
                    this.borderSpeedCmb.SelectedIndex = 4;
                    this.styleSizeCmb.SelectedIndex = 3;

                    string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    broderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;
                    broderUnit.unique_identifier = GlobalHelper.OnCreateGuid();
                    // Looked-up effects 65, 66 and 67 are stored as 62, 63 and 64, and
                    // flicker_grade becomes 4 for anything outside 62..64. Config reads 62 with
                    // flicker 4 back as 65, so the choice round-trips.
                    if (effects == 65)
                    {
                        broderUnit.display_effects = 62;
                    }
                    else if (effects == 66)
                    {
                        broderUnit.display_effects = 63;
                    }
                    else if (effects == 67)
                    {
                        broderUnit.display_effects = 64;
                    }
                    else
                    {
                        broderUnit.display_effects = effects;
                    }
                    broderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                    broderUnit.duration = 5;
                    broderUnit.file_path = path;
                    broderUnit.flickerfile_path = "";
                    broderUnit.texture_w = 64;
                    if (effects == 62 || effects == 63 || effects == 64)
                    {
                        broderUnit.flicker_grade = 0;
                    }
                    else
                    {
                        broderUnit.flicker_grade = 4;
                    }

                    if (borderCheckBox.Checked)
                    {
                        if (effects == 62 || effects == 65)
                        {
                            this.borderSpeedCmb.Enabled = false;
                        }
                        else
                        {
                            this.borderSpeedCmb.Enabled = true;
                        }
                    }
                    // The new unit is added to the model only when a BroderNode exists. Otherwise
                    // it lives only in selectBroderUnit.
                    if (this.broderNode != null)
                    {
                        this.broderNode.Obj.broder_unit.Add(broderUnit);
                    }
                    this.selectBroderUnit = broderUnit;

                    // The first two values of convertPath are overwritten. The final value is the
                    // cached bitmap path in the convert folder, built as in the branch above.
                    string convertPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                    convertPath = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                    convertPath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertPath;
                    if (!File.Exists(convertPath))
                    {
                        Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, selectBroderUnit.border_w), 0);
                        bmp.Save(convertPath.Replace('\\', Path.DirectorySeparatorChar));
                        bmp.Dispose();
                        bmp = null;
                    }
                    // Registers the new border with LedScreen, using the same speed offset of plus
                    // 9 from the combo index and the panel's broder_enable state.
                    LedScreen.AddBolderObj(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, convertPath, "", effects, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, this.pictureNode.Obj.broder_enable);
                }
                // From here on, user edits reach the handlers.
                this.updating = false;
                
            }
            catch (Exception ex)
            {
                // A failure anywhere in Config still clears updating, so the handlers become
                // active with whatever state was set before the exception.
                logger.ErrorFormat("Config >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }


        /// <summary>
        /// Copies the model's x, y, w and h back into the spinners. The values were changed outside
        /// this control. updating stops OnLocationSizeChanged from sending them straight back to
        /// LedScreen. The program is marked unsaved.
        /// </summary>
        public void RefreshValue()
        {
            GobalData.MainForm.programSaved = false;

            this.updating = true;
            this.numUpDownX.Value = (decimal)this.pictureType.x;
            this.numUpDownY.Value = (decimal)this.pictureType.y;
            this.numUpDownW.Value = (decimal)this.pictureType.w;
            this.numUpDownH.Value = (decimal)this.pictureType.h;
            this.updating = false;
        }

        /// <summary>
        /// Shared ValueChanged handler for all four location and size spinners. It accepts a change
        /// only if the region still fits the screen on that axis, then moves the LedScreen object.
        /// </summary>
        private void OnLocationSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Also skipped while a language change is in progress, because relocalizing can
                // raise ValueChanged.
                if (this.updating || GobalData.IsChangeLanguage)
                {
                    return;
                }

                // Each axis is checked separately. For example, on a 128-wide screen with x 64,
                // raising w to 80 gives 144 > 128, so X and W are reset to the model values. Those
                // assignments raise ValueChanged again, and this handler re-enters with the
                // restored values.
                if (((int)this.numUpDownX.Value + (int)this.numUpDownW.Value) > this.screenInfo.Obj.w)
                {
                    this.numUpDownX.Value = this.pictureType.x;
                    this.numUpDownW.Value = this.pictureType.w;
                }
                else
                {
                    this.pictureType.x = (int)this.numUpDownX.Value;
                    this.pictureType.w = (int)this.numUpDownW.Value;
                }

                if (((int)this.numUpDownY.Value + (int)this.numUpDownH.Value) > this.screenInfo.Obj.h)
                {
                    this.numUpDownY.Value = this.pictureType.y;
                    this.numUpDownH.Value = this.pictureType.h;
                }
                else
                {
                    this.pictureType.y = (int)this.numUpDownY.Value;
                    this.pictureType.h = (int)this.numUpDownH.Value;
                }
                // LedScreen receives left, top, right and bottom rather than a size. For example,
                // x 10, y 0, w 64 and h 16 send (10, 0, 74, 16).
                LedScreen.MoveObj(this.screenInfo.DisplayKey, this.pictureType.x, this.pictureType.y, this.pictureType.x + this.pictureType.w, this.pictureType.y + this.pictureType.h);
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnLocationSizeChanged >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 设置字幕面板是否透明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackgroundTransparentCheckedChange(object sender, EventArgs e)
        {
            // Only the first item's bg_transparency is written, whichever row is selected. Config
            // reads the checkbox state back from that same first item.
            try 
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                if ((this.listBoxPicture.Items.Count > 0) && (this.pictureType.Items.Count > 0))
                {
                    PictureUnitType pt = this.pictureType.Items[0];

                    // The checkbox state is converted to an int, which Config and OnListBoxClick
                    // compare with 1, and sent to LedScreen.
                    pt.bg_transparency = FormPublicMethod.OnConvertBoolToInt32(this.checkBoxBackground.Checked);
                    LedScreen.ChangeTxtTransparent(this.screenInfo.DisplayKey, pt.bg_transparency);
                }
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTransparentCheckedChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Adds each chosen subtitle file as a new item at the end of the panel, using the current
        /// effect, speed and stay settings, and registers it with LedScreen.
        /// </summary>
        private void OnOpenFile(object sender, EventArgs e)
        {
            try 
            {
                string[] fileNames=new string[0];
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "字幕文件(*.txs;*.rtxt)|*.txs;*.rtxt";
                dialog.Multiselect = true;
                int retIndex = 0;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileNames = dialog.FileNames;
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        this.updating = true;

                        PictureUnitType pt = new PictureUnitType();
                        pt.unique_identifier = GlobalHelper.OnCreateGuid();
                        string txfExe = Path.GetExtension(dialog.FileNames[i]);
                        // The device-side name is "/share/" plus a new GUID plus the original
                        // extension; GetExtension includes the dot.
                        pt.file = "/share/" + pt.unique_identifier + txfExe;
                        // .rtxt files are copied into the project's picture resource folder under
                        // a free name from GetTxfName, so File.Copy does not meet an existing
                        // target. Other files keep their original absolute path.
                        if (txfExe.Equals(".rtxt"))
                        {
                            string path = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                            string txfName = GetTxfName(path, "rtxt");

                            pt.file_path = Path.Combine(path, txfName);
                            // Collapses doubled backslashes in the chosen path before copying.
                            string sourceFile = dialog.FileNames[i].Replace(@"\\", @"\");
                           
                            File.Copy(sourceFile, pt.file_path);

                        }
                        else
                        {
                            pt.file_path = dialog.FileNames[i];
                        }
                        // 1-based position after the existing items. For example, with 3 items the
                        // new one gets order 4.
                        pt.order = this.pictureType.Items.Count() + 1;
                        pt.stay_time = (int)this.numUpDownStayTime.Value;
                        pt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());
                        pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                        pt.bg_transparency = 0;
                        pt.file_type = 100;
                        // The node, the model item and the list row are appended together, so all
                        // three lists keep the same index for the new item.
                        PictureUnitNode pun = new PictureUnitNode(pt);
                        pun.Parent = this.pictureNode;
                        this.pictureNode.Children.Add(pun);
                        this.pictureType.Items.Add(pt);

                        this.listBoxPicture.Items.Add(pt.file_path);
                        // updating is true, so this selection does not run OnListBoxClick.
                        this.listBoxPicture.SelectedIndex = this.listBoxPicture.Items.Count - 1;//依据新添加项序列计算出新添加项的位置

                        // Protocol_Second speed mapping. For effects 2..6 and 44..47, speeds 1 to
                        // 4 become 14 to 17; for example, speed 2 is sent as 15. Other effects
                        // send the 1-based speed unchanged.
                        int selectCmbIdx = pt.display_speed;

                        // For .rtxt files, only Protocol_Second screens receive an AddTxtItem
                        // call. Other files are sent with the 1-based speed and no mapping.
                        if (txfExe.Equals(".rtxt"))
                        {
                            if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                                {
                                    if (pt.display_speed == 1)
                                    {
                                        selectCmbIdx = 14;
                                    }
                                    else if (pt.display_speed == 2)
                                    {
                                        selectCmbIdx = 15;
                                    }
                                    else if (pt.display_speed == 3)
                                    {
                                        selectCmbIdx = 16;
                                    }
                                    else if (pt.display_speed == 4)
                                    {
                                        selectCmbIdx = 17;
                                    }
                                }
                                retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pt.file_path, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), selectCmbIdx, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);
                            }
                        }
                        else
                        {
                            retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pt.file_path, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), this.numUpDownDisplaySpeed.SelectedIndex + 1, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);
                        }
                    }
                    // The last added file becomes the item the handlers edit.
                    this.selectedIndex = this.listBoxPicture.SelectedIndex;
                    // Cleared only after all files are added, so none of the per-file selections
                    // run OnListBoxClick.
                    this.updating = false;

                    GobalData.MainForm.programSaved = false;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
                // On failure, the handlers are still pointed at whatever row is selected, and
                // updating is cleared.
                this.selectedIndex = this.listBoxPicture.SelectedIndex;
                this.updating = false;
            }
        }
        private void OnOpenFileAddBorder(object sender, EventArgs e)
        {
            try 
            {
                string[] fileNames = new string[0];
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "边框文件(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
                dialog.Multiselect = true;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                }
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnOpenFileAddBorder >> ERROR>{0:s}", ex.Message);
            }

        }
        /// <summary>
        /// Handler of the hidden toolStpBtnTxf button. It creates a new empty .txs subtitle in the
        /// project's picture folder, appends it to the model and node, registers it with LedScreen
        /// and opens the text editor panel.
        /// </summary>
        private void OnCreateText(object sender, EventArgs e)
        {
            try 
            {
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                string txfName = GetTxfName(path, "txs");
                string pathName = Path.Combine(path, txfName);
                PictureUnitType pt = new PictureUnitType();
                pt.unique_identifier = GlobalHelper.OnCreateGuid();
                pt.order = this.pictureType.Items.Count() + 1;
                // The device-side name uses a suffix taken from the generated path by
                // PopViewHelper.GetSuffixName.
                pt.file = "/share/" + pt.unique_identifier + "." + PopViewHelper.GetSuffixName(pathName);
                // The stored path is relative: the resource folder plus everything from the last
                // backslash. For example, "...\pic\<label>_3.txs" is stored as
                // projectResourcePicPath + "\<label>_3.txs".
                int s = pathName.LastIndexOf('\\');
                string ge = pathName.Substring(s);

                pt.file_path = GobalData.projectResourcePicPath + ge;
                pt.stay_time = (int)this.numUpDownStayTime.Value;
                pt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());
                pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                // New .txs items start with a transparent background, whatever the checkbox shows.
                pt.bg_transparency = 1;
                PictureUnitNode pun = new PictureUnitNode(pt);
                pun.Parent = this.pictureNode;
                this.pictureNode.Children.Add(pun);
                this.pictureType.Items.Add(pt);

                GobalData.MainForm.programSaved = false;

                int retIndex = 0;
                int selectCmbIdx = 0;
                // On Protocol_Second with effects 2..6 or 44..47, the speed list is cut to 4
                // levels and index 1 is selected. The speed sent comes from display_speed, which
                // was read from the combo before the rebuild, and maps 1 to 4 onto 14 to 17. Other
                // effects on that protocol send 0. Other protocols reset to index 0 and send 1.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        if (pt.display_speed == 1)
                        {
                            selectCmbIdx = 14;
                        }
                        else if (pt.display_speed == 2)
                        {
                            selectCmbIdx = 15;
                        }
                        else if (pt.display_speed == 3)
                        {
                            selectCmbIdx = 16;
                        }
                        else if (pt.display_speed == 4)
                        {
                            selectCmbIdx = 17;
                        }
                    }
                }
                else
                {
                    this.InitDisplaySpeed();
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    selectCmbIdx = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pathName, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), selectCmbIdx, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);
                // Focuses the new LedScreen item and remembers its returned index as the item the
                // handlers edit.
                LedScreen.SetFocusItem(this.screenInfo.DisplayKey, retIndex);
                // Opens the text editor panel for the new file, in mode 0 and 0, at the position
                // saved in the app config, sized to the panel.
                GobalData.PreviewMethod.OnPreviewTextPanel(0, 0, (int)GobalData.languageTypeEnum, pathName, GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, this.pictureType.w, this.pictureType.h, GobalData.MainForm );
                LedScreen.RefreshItem(this.screenInfo.DisplayKey);
                this.selectedIndex = retIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Creates a new .rtxt subtitle, appends it to the model, node and list, registers it with
        /// LedScreen, and asks the main window to open the editor in layout 0. The button is
        /// disabled during the work so it cannot be clicked again meanwhile.
        /// </summary>
        private void OnCreateRText(object sender, EventArgs e)
        {
            try 
            {
                this.rtextToolStripButton.Enabled = false;
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                string txfName = GetTxfName(path, "rtxt");
                string pathName = Path.Combine(path, txfName);
                PictureUnitType pt = new PictureUnitType();
                pt.unique_identifier = GlobalHelper.OnCreateGuid();
                pt.order = this.pictureType.Items.Count() + 1;
                pt.file = "/share/" + pt.unique_identifier + "." + PopViewHelper.GetSuffixName(pathName);
                int s = pathName.LastIndexOf('\\');
                string ge = pathName.Substring(s);

                pt.file_path = GobalData.projectResourcePicPath + ge;
                pt.stay_time = (int)this.numUpDownStayTime.Value;
                pt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());
                pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                // Unlike the other create handlers, the background setting follows the checkbox.
                pt.bg_transparency = FormPublicMethod.OnConvertBoolToInt32(this.checkBoxBackground.Checked);
                pt.file_type = 100;
                PictureUnitNode pun = new PictureUnitNode(pt);
                pun.Parent = this.pictureNode;
                this.pictureNode.Children.Add(pun);
                this.pictureType.Items.Add(pt);

                this.listBoxPicture.Items.Add(pt.file_path);
                this.listBoxPicture.SelectedIndex = this.listBoxPicture.Items.Count - 1;//依据新添加项序列计算出新添加项的位置

                GobalData.MainForm.programSaved = false;
                // The selection above ran OnListBoxClick for the new row if updating was false.
                // updating is raised only now, before the speed list is rebuilt.
                this.updating = true;

                int retIndex = 0;
                int selectCmbIdx = 0;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        // Protocol_Second with effects 2..6 or 44..47: 4 levels, index 1, so
                        // display_speed is 2 and 15 is sent. Other protocols: index 0, so
                        // display_speed is 1 and 15 + 0 + 1 = 16 is sent.
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                        if (pt.display_speed == 1)
                        {
                            selectCmbIdx = 14;
                        }
                        else if (pt.display_speed == 2)
                        {
                            selectCmbIdx = 15;
                        }
                        else if (pt.display_speed == 3)
                        {
                            selectCmbIdx = 16;
                        }
                        else if (pt.display_speed == 4)
                        {
                            selectCmbIdx = 17;
                        }
                    }
                }
                else
                {
                    this.InitDisplaySpeed();
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                    selectCmbIdx = 15 + this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pathName, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), selectCmbIdx, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);

                // The editor request is copied into unmanaged memory from Marshal.AllocHGlobal,
                // sized by Marshal.SizeOf, and the pointer is posted as the message argument.
                // PostMessage is asynchronous, so the main window reads the block after this
                // method returns.
                EditFormInfo editFormInfo = new EditFormInfo();
                editFormInfo.AreaW = this.pictureType.w;
                editFormInfo.AreaH = this.pictureType.h;
                editFormInfo.FilePath = pathName;
                // ItemIndex ties the editor to the LedScreen item just added. NewLayout 0 is the
                // plain subtitle layout used by this button.
                editFormInfo.Muti = 0;
                editFormInfo.ItemIndex = retIndex;
                editFormInfo.NewLayout = 0;
                Int32 size = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr pos = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(editFormInfo, pos, false);
                Win32API.PostMessage(GobalData.MainForm.formhand, WM_EDITORFORM, 0, pos);
                this.selectedIndex = retIndex;

                // Re-enabled on both success and failure, so the button cannot stay disabled after
                // an error.
                this.rtextToolStripButton.Enabled = true;
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.rtextToolStripButton.Enabled = true;
                this.updating = false;
            }
        }
        /// <summary>
        /// Same as OnCreateRText, but opens the editor in layout 3, which is the button labelled
        /// for Mongolian typography. The model speed is reset to the chosen level, as in OnCreateRText.
        /// </summary>
        private void OnCreateRText3(object sender, EventArgs e)
        {
            try 
            {
                // Disables the main subtitle button, not the one that was clicked, while the item
                // is created.
                this.rtextToolStripButton.Enabled = false;
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                string txfName = GetTxfName(path, "rtxt");
                string pathName = Path.Combine(path, txfName);
                PictureUnitType pt = new PictureUnitType();
                pt.unique_identifier = GlobalHelper.OnCreateGuid();
                pt.order = this.pictureType.Items.Count() + 1;
                pt.file = "/share/" + pt.unique_identifier + "." + PopViewHelper.GetSuffixName(pathName);
                int s = pathName.LastIndexOf('\\');
                string ge = pathName.Substring(s);

                pt.file_path = GobalData.projectResourcePicPath + ge;
                pt.stay_time = (int)this.numUpDownStayTime.Value;
                pt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());
                pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                // Background is fixed to transparent, as in OnCreateRText1, rather than read from
                // the checkbox.
                pt.bg_transparency = 1;
                pt.file_type = 100;
                PictureUnitNode pun = new PictureUnitNode(pt);
                pun.Parent = this.pictureNode;
                this.pictureNode.Children.Add(pun);
                this.pictureType.Items.Add(pt);

                this.listBoxPicture.Items.Add(pt.file_path);
                this.listBoxPicture.SelectedIndex = this.listBoxPicture.Items.Count - 1;//依据新添加项序列计算出新添加项的位置

                GobalData.MainForm.programSaved = false;

                int retIndex = 0;
                int selectCmbIdx = 0;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                        if (pt.display_speed == 1)
                        {
                            selectCmbIdx = 14;
                        }
                        else if (pt.display_speed == 2)
                        {
                            selectCmbIdx = 15;
                        }
                        else if (pt.display_speed == 3)
                        {
                            selectCmbIdx = 16;
                        }
                        else if (pt.display_speed == 4)
                        {
                            selectCmbIdx = 17;
                        }
                    }
                }
                else
                {
                    this.InitDisplaySpeed();
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    // Worked value: index 0 gives 15 + 0 + 1 = 16. pt.display_speed keeps the
                    // value read from the combo before the rebuild.
                    selectCmbIdx = 15 + this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pathName, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), selectCmbIdx, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);
                

                EditFormInfo editFormInfo = new EditFormInfo();
                editFormInfo.AreaW = this.pictureType.w;
                editFormInfo.AreaH = this.pictureType.h;
                editFormInfo.FilePath = pathName;
                editFormInfo.Muti = 0;
                editFormInfo.ItemIndex = retIndex;
                editFormInfo.NewLayout = 3;
                Int32 size = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr pos = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(editFormInfo, pos, false);
                Win32API.PostMessage(GobalData.MainForm.formhand, WM_EDITORFORM, 0, pos);

                this.rtextToolStripButton.Enabled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.rtextToolStripButton.Enabled = true;
            }
        }
        /// <summary>
        /// Handler of the button labelled for Arabic and Hebrew typography. It matches
        /// OnCreateRText3 except that the editor is opened with NewLayout 1.
        /// </summary>
        private void OnCreateRText1(object sender, EventArgs e)
        {
            try 
            {
                this.rtextToolStripButton.Enabled = false;
                string path = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                string txfName = GetTxfName(path, "rtxt");
                string pathName = Path.Combine(path, txfName);
                PictureUnitType pt = new PictureUnitType();
                pt.unique_identifier = GlobalHelper.OnCreateGuid();
                pt.order = this.pictureType.Items.Count() + 1;
                pt.file = "/share/" + pt.unique_identifier + "." + PopViewHelper.GetSuffixName(pathName);
                int s = pathName.LastIndexOf('\\');
                string ge = pathName.Substring(s);

                pt.file_path = GobalData.projectResourcePicPath + ge;
                pt.stay_time = (int)this.numUpDownStayTime.Value;
                pt.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString());
                pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                pt.bg_transparency = 1;
                pt.file_type = 100;
                PictureUnitNode pun = new PictureUnitNode(pt);
                pun.Parent = this.pictureNode;
                this.pictureNode.Children.Add(pun);
                this.pictureType.Items.Add(pt);

                this.listBoxPicture.Items.Add(pt.file_path);
                this.listBoxPicture.SelectedIndex = this.listBoxPicture.Items.Count - 1;//依据新添加项序列计算出新添加项的位置

                GobalData.MainForm.programSaved = false;

                int retIndex = 0;
                int selectCmbIdx = 0;
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        this.InitDisplaySpeed(4);
                        this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                        if (pt.display_speed == 1)
                        {
                            selectCmbIdx = 14;
                        }
                        else if (pt.display_speed == 2)
                        {
                            selectCmbIdx = 15;
                        }
                        else if (pt.display_speed == 3)
                        {
                            selectCmbIdx = 16;
                        }
                        else if (pt.display_speed == 4)
                        {
                            selectCmbIdx = 17;
                        }
                    }
                }
                else
                {
                    this.InitDisplaySpeed();
                    this.numUpDownDisplaySpeed.SelectedIndex = 0;
                    selectCmbIdx = 15 + this.numUpDownDisplaySpeed.SelectedIndex + 1;
                }

                retIndex = LedScreen.AddTxtItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier, pathName, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.cmbDisplayEffects.SelectedItem.ToString()), selectCmbIdx, (int)this.numUpDownStayTime.Value, 0, pt.bg_transparency, 0, 0, 0, 0);

                
                EditFormInfo editFormInfo = new EditFormInfo();
                editFormInfo.AreaW = this.pictureType.w;
                editFormInfo.AreaH = this.pictureType.h;
                editFormInfo.FilePath = pathName;
                editFormInfo.Muti = 0;
                editFormInfo.ItemIndex = retIndex;
                // Layout 1 is what separates this handler from OnCreateRText (layout 0) and
                // OnCreateRText3 (layout 3).
                editFormInfo.NewLayout = 1;
                Int32 size = Marshal.SizeOf(typeof(EditFormInfo));
                IntPtr pos = Marshal.AllocHGlobal(size);
                Marshal.StructureToPtr(editFormInfo, pos, false);
                Win32API.PostMessage(GobalData.MainForm.formhand, WM_EDITORFORM, 0, pos);

                this.rtextToolStripButton.Enabled = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.rtextToolStripButton.Enabled = true;
            }
        }
       
        /// <summary>
        /// Opens the selected item's file in the editor matching its extension: .txf, .txs and .grd
        /// go to the preview text panel, and .rtxt goes to the main window through
        /// WM_OPENEDITORFORM.
        /// </summary>
        private void OnListBoxDoubleClick(object sender, EventArgs e)

        {
            try
            {
                if (this.listBoxPicture.Items.Count <= 0)
                {
                    return;
                }
                PictureUnitType pt = this.pictureType.Items[this.listBoxPicture.SelectedIndex];
                string filePath = pt.file_path;
                // Stored paths may be absolute or relative. The candidates are tried in order: the
                // path as stored, then under ProjectPath, then ProjectPath + projectPath, then
                // ProjectPath + projectResourcePath, then ProjectPath + projectResourcePicPath.
                // The first one that exists is used.
                if (!File.Exists(pt.file_path))
                {
                    filePath = GobalData.ProjectPath + pt.file_path;
                    if (!File.Exists(filePath))
                    {
                        filePath = GobalData.ProjectPath + GobalData.projectPath + pt.file_path;
                    }
                    if (!File.Exists(filePath))
                    {
                        filePath = GobalData.ProjectPath + GobalData.projectResourcePath + pt.file_path;
                    }
                    if (!File.Exists(filePath))
                    {
                        filePath = GobalData.ProjectPath + GobalData.projectResourcePicPath + pt.file_path;
                    }
                }
                // If no candidate exists, the message shows the last path tried, and nothing is
                // opened.
                if (!File.Exists(filePath))
                {
                    MessageBox.Show(string.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), filePath));
                    return;
                }
                // The dialog index passed to the preview panel is 1 for .txf, 0 for .txs and 2 for
                // .grd.
                string exe = System.IO.Path.GetExtension(filePath);
                int dialogIndex = 0;
                if (exe == ".txf")
                    dialogIndex = 1;
                else if (exe == ".txs")
                {
                    dialogIndex = 0;
                }
                else if (exe == ".grd")
                {
                    dialogIndex = 2;
                }
                if (exe == ".txf" || exe == ".txs" || exe == ".grd")
                {
                    GobalData.PreviewMethod.OnPreviewTextPanel(dialogIndex, 1, (int)GobalData.languageTypeEnum, filePath, GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, this.pictureType.w, this.pictureType.h, GobalData.MainForm);
                }
                else if (exe.Equals(".rtxt"))
                {
                    // Only the area and file path are filled in. The main window gets no item
                    // index or layout for an existing file.
                    EditFormInfo editFormInfo = new EditFormInfo();

                    editFormInfo.AreaW = this.pictureType.w;
                    editFormInfo.AreaH = this.pictureType.h;
                    editFormInfo.FilePath = filePath;
                    editFormInfo.Muti = 0;
                    Int32 size = Marshal.SizeOf(typeof(EditFormInfo));
                    IntPtr pos = Marshal.AllocHGlobal(size);
                    Marshal.StructureToPtr(editFormInfo, pos, false);

                    Win32API.PostMessage(GobalData.MainForm.formhand, WM_OPENEDITORFORM, 0, pos);
                }

                GobalData.MainForm.programSaved = false;
                // Refreshes through MainForm.ScreenNode.DisplayKey rather than screenInfo. This is
                // the same key used by OnListBoxClick and OnDeleteClick.
                LedScreen.RefreshItem(GobalData.MainForm.ScreenNode.DisplayKey);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnListBoxDoubleClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs when the list selection changes while updating is false. It loads the chosen item
        /// into the controls, then focuses that item on LedScreen and pushes its mode and speed.
        /// </summary>
        private void OnListBoxClick(object sender, EventArgs e)
        {
            try 
            {
                if ((this.listBoxPicture.Items.Count <= 0) || this.updating)
                {
                    return;
                }
                this.updating = true;
                // This becomes the item that later effect, speed and stay edits apply to.
                PictureUnitType pt = this.pictureType.Items[this.listBoxPicture.SelectedIndex];
                this.selectedIndex = this.listBoxPicture.SelectedIndex;
                this.checkBoxBackground.Checked = pt.bg_transparency == 1;
                // Assigning the effect combo raises OnEffectsChanged, which returns early because
                // updating is true.
                this.cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(pt.display_effects));

                // The speed list size follows the same rule as Config, except that effect 2 is
                // included in the 4-level range here.
                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                {
                    if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        this.InitDisplaySpeed(4);
                    }
                    else
                    {
                        this.InitDisplaySpeed();
                    }
                }
                else
                {
                    this.InitDisplaySpeed();
                }
                this.cmbDisplayEffects.Enabled = true;
                this.numUpDownStayTime.Enabled = true;
                // Both the stay box and the speed combo are enabled before loading, then disabled
                // again for effects 44..47 and effect 2 respectively.
                this.numUpDownDisplaySpeed.SelectedIndex = pt.display_speed - 1;
                this.numUpDownStayTime.Value = pt.stay_time;
                this.numUpDownStayTime.Enabled = (pt.display_effects < 44 || pt.display_effects > 47);
                this.numUpDownDisplaySpeed.Enabled = (pt.display_effects != 2);
                // Cleared before the LedScreen calls, so the screen is updated after the controls
                // are consistent.
                this.updating = false;
                LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, this.listBoxPicture.SelectedIndex);
                LedScreen.ChangePicMode(GobalData.MainForm.ScreenNode.DisplayKey, pt.display_effects);
                // Other protocols add 15 to the 1-based speed; for example, 3 is sent as 18.
                // Protocol_Second maps speeds 1 to 4 to 14 to 17 for effects 3..6 and 44..47, so
                // effect 4 at speed 1 sends 14, while effect 10 at speed 7 sends 7.
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    LedScreen.ChangePicSpeed(GobalData.MainForm.ScreenNode.DisplayKey, pt.display_speed + 15);
                }
                else
                {
                    int selectCmbIdx = pt.display_speed;

                    if (((pt.display_effects > 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                    {
                        if (pt.display_speed == 1)
                        {
                            selectCmbIdx = 14;
                        }
                        else if (pt.display_speed == 2)
                        {
                            selectCmbIdx = 15;
                        }
                        else if (pt.display_speed == 3)
                        {
                            selectCmbIdx = 16;
                        }
                        else if (pt.display_speed == 4)
                        {
                            selectCmbIdx = 17;
                        }
                    }
                    LedScreen.ChangePicSpeed(GobalData.MainForm.ScreenNode.DisplayKey, selectCmbIdx);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnListBoxClick >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Renames the panel in the model, the selected tree node and LedScreen as the text
        /// changes. An empty box is ignored, so the model keeps the last non-empty name.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txtBoxName.Text))
                {
                    return;
                }
                this.pictureType.name = this.txtBoxName.Text;
                GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.pictureType.name;
                LedScreen.SetObjName(this.screenInfo.DisplayKey, this.pictureType.name);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnNameTextChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Applies a newly chosen effect to the item at selectedIndex. It resets stay time and
        /// speed to defaults suited to that effect, then sends mode, stay and speed to LedScreen.
        /// With no items, only the controls are adjusted.
        /// </summary>
        private void OnEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;

                string txt = this.cmbDisplayEffects.SelectedItem.ToString();
                int curDispEffects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(txt);
                if (this.listBoxPicture.Items.Count > 0)
                {
                    PictureUnitType pt = this.pictureType.Items[this.selectedIndex];
                    int preEffects = pt.display_effects;
                    pt.display_effects = curDispEffects;

                    this.numUpDownStayTime.Enabled = (curDispEffects < 44 || curDispEffects > 47);
                    this.numUpDownDisplaySpeed.Enabled = (curDispEffects != 2);

                    // Stay time defaults: effects 44..47 force 0. Leaving that range restores 5.
                    // Otherwise the item's own stay is kept. For example, changing from 45 to 3
                    // sets stay to 5.
                    if (curDispEffects >= 44 && curDispEffects <= 47)
                    {
                        this.numUpDownStayTime.Value = 0;
                    }
                    else
                    {
                        if (preEffects >= 44 && preEffects <= 47)
                        {
                            this.numUpDownStayTime.Value = 5;
                        }
                        else
                        {
                            this.numUpDownStayTime.Value = pt.stay_time;
                        }
                    }
                    // Protocol_Second: effects 3..6 and 44..47 get 4 levels at index 1 (speed 2);
                    // others get 16 levels at index 15 (speed 16). Other protocols always get 16
                    // levels at index 0 (speed 1).
                    if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        if ((curDispEffects >= 3 && curDispEffects <= 6) || ((curDispEffects >= 44) && (curDispEffects <= 47)))
                        {

                            this.InitDisplaySpeed(4);
                            this.numUpDownDisplaySpeed.SelectedIndex = 1;
                        }
                        else
                        {
                            this.InitDisplaySpeed();
                            this.numUpDownDisplaySpeed.SelectedIndex = 15;
                        }
                        this.updating = true;
                        pt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                    }
                    else
                    {
                        this.InitDisplaySpeed();
                        this.numUpDownDisplaySpeed.SelectedIndex = 0;
                        pt.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                    }
                    // The stay value chosen above is saved before being sent to LedScreen.
                    pt.stay_time = (int)this.numUpDownStayTime.Value;
                    LedScreen.ChangePicMode(this.screenInfo.DisplayKey, curDispEffects);
                    LedScreen.ChangePicStay(this.screenInfo.DisplayKey, pt.stay_time);
                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        // For example, speed 1 is sent as 16.
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, 15 + pt.display_speed);
                    }
                    else
                    {
                        // The Protocol_Second mapping uses the 3..6 range here. A speed of 2 under
                        // effect 5 sends 15.
                        int selectCmbIdx = pt.display_speed;

                        if ((curDispEffects >= 3 && curDispEffects <= 6) || ((curDispEffects >= 44) && (curDispEffects <= 47)))
                        {
                            if (pt.display_speed == 1)
                            {
                                selectCmbIdx = 14;
                            }
                            else if (pt.display_speed == 2)
                            {
                                selectCmbIdx = 15;
                            }
                            else if (pt.display_speed == 3)
                            {
                                selectCmbIdx = 16;
                            }
                            else if (pt.display_speed == 4)
                            {
                                selectCmbIdx = 17;
                            }
                        }
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, selectCmbIdx);
                    }
                }
                else
                {
                    // With no items, nothing is sent to LedScreen. Only the speed list, the
                    // default speed and the stay time are prepared for the next added item.
                    if (curDispEffects >= 44 && curDispEffects <= 47)
                    {
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            this.InitDisplaySpeed(4);
                        }
                        else
                        {
                            this.InitDisplaySpeed();
                        }
                        this.numUpDownDisplaySpeed.SelectedIndex = 0;
                        this.numUpDownStayTime.Value = 0;
                    }
                    else if (curDispEffects >= 3 && curDispEffects <= 6)
                    {
                        if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            this.InitDisplaySpeed(4);
                        }
                        else
                        {
                            this.InitDisplaySpeed();
                        }
                        this.numUpDownDisplaySpeed.SelectedIndex = 0;
                        this.numUpDownStayTime.Value = 5;
                    }
                    else if ((curDispEffects == 0) || (curDispEffects == 2))
                    {
                        // Effects 0 and 2 get 16 levels at index 15 and a stay of 5. Effects not
                        // matched by any branch keep the current speed list and stay.
                        this.InitDisplaySpeed();
                        this.numUpDownDisplaySpeed.SelectedIndex = 15;
                        this.numUpDownStayTime.Value = 5;
                    }
                    this.numUpDownStayTime.Enabled = (curDispEffects < 44 || curDispEffects > 47);
                    this.numUpDownDisplaySpeed.Enabled = (curDispEffects != 2);
                }
                this.updating = false;

                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnEffectsChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Saves a new stay time for the item at selectedIndex and sends it to LedScreen.
        /// </summary>
        private void OnStayTimeChange(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                if (this.listBoxPicture.Items.Count > 0)
                {
                    PictureUnitType pt = this.pictureType.Items[this.selectedIndex];
                    // Effect 0 needs a stay of at least 1, so a 0 entered under that effect is
                    // raised to 1. updating stops this assignment from re-entering.
                    if (pt.display_effects == 0 && this.numUpDownStayTime.Value == 0)
                    {
                        this.numUpDownStayTime.Value = 1;
                    }
                    pt.stay_time = (int)this.numUpDownStayTime.Value;
                    LedScreen.ChangePicStay(this.screenInfo.DisplayKey, pt.stay_time);
                }
                // The program is marked unsaved even when there are no items.
                GobalData.MainForm.programSaved = false;
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStayTimeChange >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Saves the chosen speed, 1-based, for the item at selectedIndex and sends the
        /// protocol-specific value to LedScreen.
        /// </summary>
        private void OnSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                if (this.listBoxPicture.Items.Count > 0)
                {
                    PictureUnitType pt = this.pictureType.Items[this.selectedIndex];
                    pt.display_speed = this.numUpDownDisplaySpeed.SelectedIndex + 1;
                    // Other protocols send 15 plus the speed. Protocol_Second maps speeds 1 to 4
                    // onto 14 to 17 for effects 2..6 and 44..47, and sends the plain speed
                    // otherwise.
                    if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                    {
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, 15 + pt.display_speed);
                    }
                    else
                    {
                        int selectCmbIdx = pt.display_speed;

                        if (((pt.display_effects >= 2) && (pt.display_effects <= 6)) || ((pt.display_effects >= 44) && (pt.display_effects <= 47)))
                        {
                            if (pt.display_speed == 1)
                            {
                                selectCmbIdx = 14;
                            }
                            else if (pt.display_speed == 2)
                            {
                                selectCmbIdx = 15;
                            }
                            else if (pt.display_speed == 3)
                            {
                                selectCmbIdx = 16;
                            }
                            else if (pt.display_speed == 4)
                            {
                                selectCmbIdx = 17;
                            }
                        }
                        LedScreen.ChangePicSpeed(this.screenInfo.DisplayKey, selectCmbIdx);
                    }
                    
                }
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnSpeedChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Switches the border to the chosen style. It applies the width lock for styles after
        /// index 15, builds or reuses the converted bitmap, and points LedScreen at it.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                

                string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;
                #region 
                // Same rule as Config: styles after index 15, except the last one, force width 8
                // and lock the size combo.
                if (borderStyleCmb.SelectedIndex > 15 && borderStyleCmb.SelectedIndex != borderStyleCmb.Items.Count - 1)
                {
                    this.styleSizeCmb.Enabled = false;
                    this.styleSizeCmb.SelectedIndex = 7;
                    this.selectBroderUnit.border_w = 8;
                }
                else
                {
                    this.styleSizeCmb.Enabled = true;
                }

                string convertPath;
                convertPath = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                string convertPathTmp = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertPath;
                if (!File.Exists(convertPathTmp))
                {
                    Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, this.selectBroderUnit.border_w), 0);
                    bmp.Save(convertPathTmp.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bmp.Dispose();
                    bmp = null;
                }
                // LedScreen gets the converted bitmap, while the model stores the source image
                // path.
                LedScreen.SetBolder(this.screenInfo.DisplayKey, convertPathTmp, "");
                this.selectBroderUnit.file_path = path;
                #endregion
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Saves the new border width and shows the border rebuilt at that width. Each width has
        /// its own cached file, for example "M3_6" for width 6, so changing the width back reuses
        /// the earlier file.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                this.selectBroderUnit.border_w = this.styleSizeCmb.SelectedIndex + 1;

                string path = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + borderStyleCmb.Text;

                string convertPath;
                convertPath = borderStyleCmb.Text + "_" + this.selectBroderUnit.border_w;
                string convertPathTmp = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertPath;
                if (!File.Exists(convertPathTmp))
                {
                    Bitmap bmp = FormPublicMethod.OnConvertPicture(path, new Size(64, this.selectBroderUnit.border_w), 0);
                    bmp.Save(convertPathTmp.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    bmp.Dispose();
                    bmp = null;
                }
                LedScreen.SetBolder(this.screenInfo.DisplayKey, convertPathTmp, "");
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderStyleSizeChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        /// <summary>
        /// Applies a new border effect. LedScreen receives the looked-up effect with the speed
        /// offset (index + 9, so index 2 sends 11). The model stores 65, 66 and 67 as 62, 63 and
        /// 64.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;


                string txt = this.borderEffectsCmb.SelectedItem.ToString();
                int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(txt, 3);

                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effects);
                if (effects == 65)
                {
                    this.selectBroderUnit.display_effects = 62;
                }
                else if (effects == 66)
                {
                    this.selectBroderUnit.display_effects = 63;
                }
                else if (effects == 67)
                {
                    this.selectBroderUnit.display_effects = 64;
                }
                else
                {
                    this.selectBroderUnit.display_effects = effects;
                }
                // flicker_grade is decided from the looked-up value, so 65..67 get 4 and 62..64
                // get 0. Config relies on this pair to show the right name again.
                if (effects == 62 || effects == 63 || effects == 64)
                {
                    this.selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    this.selectBroderUnit.flicker_grade = 4;
                }

                // Effects 62 and 65 have no speed setting, so the speed combo is disabled for
                // them.
                if (effects == 62 || effects == 65)
                {
                    this.borderSpeedCmb.Enabled = false;
                }
                else
                {
                    this.borderSpeedCmb.Enabled = true;
                }
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderEffectsChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
        /// <summary>
        /// The border speed is sent to LedScreen as the combo index plus 9 but stored 1-based. For
        /// example, index 7 sends 16 and stores 8.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;


                string txt = this.borderEffectsCmb.SelectedItem.ToString();
                int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(txt, 3);

                LedScreen.ChangeBolder(this.screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 1 + 8, 4, effects);
                this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Deletes the selected item from the preview files, the node children, the model items and
        /// the list, all at the same index. It then removes the active LedScreen item and selects a
        /// neighbouring row.
        /// </summary>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                int selIndex = this.listBoxPicture.SelectedIndex;
                if (selIndex < 0)
                {
                    return;
                }

                GobalData.MainForm.OnDeletePicturePreviewFile(this.pictureNode, this.pictureType.Items[selIndex]);
                this.pictureNode.Children.RemoveAt(selIndex);
                this.pictureType.Items.RemoveAt(selIndex);
                this.listBoxPicture.Items.RemoveAt(selIndex);

                LedScreen.RemoveActiveItem(GobalData.MainForm.ScreenNode.DisplayKey);

                // The previous row is selected, or row 0 when the first row was deleted and others
                // remain. For example, deleting index 2 of 3 selects 1, and deleting index 0
                // selects the new row 0. An empty list gives -1.
                selIndex--;
                if ((selIndex < 0) && (this.listBoxPicture.Items.Count > 0))
                {
                    selIndex = 0;
                }
                // Cleared before the selection so that OnListBoxClick reloads the controls and
                // selectedIndex for the new row.
                this.updating = false;
                this.listBoxPicture.SelectedIndex = selIndex;
                GobalData.MainForm.programSaved = false;
                // With nothing left, the LedScreen object is given the panel's name. Otherwise the
                // new row is focused.
                if (selIndex < 0)
                {
                    LedScreen.SetObjName(GobalData.MainForm.ScreenNode.DisplayKey, pictureNode.Obj.name);
                }
                else
                {
                    LedScreen.SetFocusItem(GobalData.MainForm.ScreenNode.DisplayKey, selIndex);
                    this.updating = false;
                }  
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteClick >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }

        /// <summary>
        /// Swaps the selected item with the one below in the model and in the list box, so indexes
        /// keep matching. pictureNode.Children is swapped too; the order fields are not swapped here.
        /// </summary>
        private void OnBtnDown(object sender, EventArgs e)
        {
            try
            {
                int selItemIndex = this.listBoxPicture.SelectedIndex;
                // The last row cannot move down, and -1 (no selection) fails the first test.
                if ((selItemIndex >= 0) && (selItemIndex < (this.listBoxPicture.Items.Count - 1)))
                {
                    PictureUnitType pt = this.pictureType.Items[selItemIndex];
                    this.pictureType.Items[selItemIndex] = this.pictureType.Items[selItemIndex + 1];
                    this.pictureType.Items[selItemIndex + 1] = pt;
                    var childNode = this.pictureNode.Children[selItemIndex];
                    this.pictureNode.Children[selItemIndex] = this.pictureNode.Children[selItemIndex + 1];
                    this.pictureNode.Children[selItemIndex + 1] = childNode;
                    // The list rows are swapped with SelectedItem standing in for the row at
                    // selItemIndex.
                    object objItem = this.listBoxPicture.Items[selItemIndex + 1];
                    this.listBoxPicture.Items[selItemIndex + 1] = this.listBoxPicture.SelectedItem;
                    this.listBoxPicture.Items[selItemIndex] = objItem;
                    
                    this.listBoxPicture.SelectedIndex = selItemIndex + 1;
                    GobalData.MainForm.programSaved = false;
                    // LedScreen is told only to push its active item down. No index is passed.
                    LedScreen.PushItemDown(this.screenInfo.DisplayKey);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnDown >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Moves the selected item up one place, keeping the model items, node children and list
        /// rows swapped together, then tells LedScreen to push its active item up.
        /// </summary>
        private void OnBtnUpClick(object sender, EventArgs e)
        {
            try
            {
                int selItemIndex = this.listBoxPicture.SelectedIndex;
                // Row 0 and no selection (-1) are both excluded by this test.
                if (selItemIndex > 0)
                {
                    PictureUnitType pt = this.pictureType.Items[selItemIndex];
                    this.pictureType.Items[selItemIndex] = this.pictureType.Items[selItemIndex - 1];
                    this.pictureType.Items[selItemIndex - 1] = pt;
                    var childNode = this.pictureNode.Children[selItemIndex];
                    this.pictureNode.Children[selItemIndex] = this.pictureNode.Children[selItemIndex - 1];
                    this.pictureNode.Children[selItemIndex - 1] = childNode;
                    object objItem = this.listBoxPicture.Items[selItemIndex - 1];
                    this.listBoxPicture.Items[selItemIndex - 1] = this.listBoxPicture.SelectedItem;
                    this.listBoxPicture.Items[selItemIndex] = objItem;
                    this.listBoxPicture.SelectedIndex = selItemIndex - 1;
                    GobalData.MainForm.programSaved = false;

                    LedScreen.PushItemUp(this.screenInfo.DisplayKey);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBtnUpClick >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 透明度调节
        /// </summary>
        /// <param name="alpha"></param>
        internal void OnAlphaChange(int alpha)
        {
            try 
            {
                // Stores the alpha as a percentage and sends it to LedScreen as a fraction. For
                // example, 75 is sent as 0.75.
                this.pictureType.transparency = alpha;
                LedScreen.ChangeAlpha(this.screenInfo.DisplayKey, (float)(this.pictureType.transparency / 100.0));
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnAlphaChange >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// After confirmation, copies the first item's effect, speed, pixel speed and stay time
        /// onto every later item. LedScreen then applies that effect to all items at once.
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxPicture.Items.Count > 0)
                {
                    if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        try
                        {
                            // The source item is always index 0, not the selected row. With a
                            // single item there is nothing to copy, and the method returns.
                            int i = 0;
                            if ((i+1) == this.pictureType.Items.Count)
                            {
                                return;
                            }
                            PictureUnitType firstUnit = this.pictureType.Items[i];
                            for (int j = i + 1; j < this.pictureType.Items.Count; j++)
                            {
                                PictureUnitType pt = this.pictureType.Items[j];
                                pt.display_effects = firstUnit.display_effects;
                                pt.display_speed = firstUnit.display_speed;
                                pt.pixel_speed = firstUnit.pixel_speed;
                                pt.stay_time = firstUnit.stay_time;
                            }
                            
                            // The speed sent follows the same rules as the single-item handlers.
                            // Other protocols add 15. Protocol_Second maps 1 to 4 onto 14 to 17
                            // for effects 3..6 and 44..47.
                            if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                            {
                                LedScreen.ChangeAllEffect(this.screenInfo.DisplayKey, firstUnit.display_effects, 15 + firstUnit.display_speed, firstUnit.stay_time);
                            }
                            else
                            {
                                int selectCmbIdx = firstUnit.display_speed;

                                if (((firstUnit.display_effects > 2) && (firstUnit.display_effects <= 6)) || ((firstUnit.display_effects >= 44) && (firstUnit.display_effects <= 47)))
                                {
                                    if (firstUnit.display_speed == 1)
                                    {
                                        selectCmbIdx = 14;
                                    }
                                    else if (firstUnit.display_speed == 2)
                                    {
                                        selectCmbIdx = 15;
                                    }
                                    else if (firstUnit.display_speed == 3)
                                    {
                                        selectCmbIdx = 16;
                                    }
                                    else if (firstUnit.display_speed == 4)
                                    {
                                        selectCmbIdx = 17;
                                    }
                                }
                                LedScreen.ChangeAllEffect(this.screenInfo.DisplayKey, firstUnit.display_effects, selectCmbIdx, firstUnit.stay_time);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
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
        /// Turns the border on or off in LedScreen and in pictureNode.Obj.broder_enable, which
        /// Config reads back. The border combos are enabled to match.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try 
            {
                if (this.updating)
                {
                    return;
                }
                this.updating = true;
                this.borderStyleCmb.Enabled = borderCheckBox.Checked;
                this.styleSizeCmb.Enabled = borderCheckBox.Checked;
                this.borderSpeedCmb.Enabled = borderCheckBox.Checked;
                this.borderEffectsCmb.Enabled = borderCheckBox.Checked;

                if (borderCheckBox.Checked)
                {
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 1);
                    pictureNode.Obj.broder_enable = 1;

                    // When the border is switched on, the speed combo is disabled again for
                    // effects 62 and 65, like in Config and OnBroderEffectsChanged.
                    int effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                    if (effects == 62 || effects == 65)
                    {
                        this.borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        this.borderSpeedCmb.Enabled = true;
                    }
                }
                else
                {
                    LedScreen.EnableBolderObj(this.screenInfo.DisplayKey, 0);
                    pictureNode.Obj.broder_enable = 0;
                }
                this.updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                this.updating = false;
                logger.ErrorFormat("OnBorderChecked >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Owner-draw handler for borderStyleCmb. It draws the style's preview image from imageList
        /// at the item's index, then its name to the right of the image.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try 
            {
                Graphics g = e.Graphics; /*获取该ListItem的Graphics 
                （ Graphics 是GDI+ 的主要对象。 Graphics 又被称为绘图图面，
                是用于创建图形图像的 GDI+ API 的核心，相当于 Windows GDI 中的设备上下文）*/ 

                Rectangle rect = e.Bounds; //获取第X项的Bounds      

                Size imgSize=imageList.ImageSize;

                // A FontDialog is created only to get its default Font for the item text.
                FontDialog fDialog = new FontDialog();

                Font font = fDialog.Font; //定义一个字体，用于输出文字

                // Index is -1 when there is no item to draw, and nothing is drawn then.
                if (e.Index >= 0)        //当存在数据时                
                {
                    string n = (string)borderStyleCmb.Items[e.Index]; //获取节点值

                    StringFormat strF = new StringFormat();
                    strF.Alignment = StringAlignment.Near; //StringFormat（这个对象决定了string的预定方位 StringAlignment.Far 对齐到右方

                    //画选中框(非焦点状态下的虚框)  
					if(e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)) 
					{
						imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
						// The text starts after the image width, which is 64 as set by
						// imageList.ImageSize.
						e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + imgSize.Width, rect.Top);
				        e.DrawFocusRectangle();   
					}
					else 
					{
						imageList.Draw(e.Graphics, rect.Left, rect.Top, e.Index);
						e.Graphics.DrawString(n, font, new SolidBrush(Color.Black), rect.Left + imgSize.Width, rect.Top);             
						e.DrawFocusRectangle();   
					}
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 获取字幕文件名称
        /// </summary>
        /// <param name="path">文件夹路径，如D:\/par1\/par2\</param>
        private String GetTxfName(string path,string extenName ="txs")
        {
            // Returns "" if the folder cannot be created or read, because the catch falls through
            // to the return.
            string txfName = "";
            try
            {
                // Numbering starts after the count of existing files with this extension, then
                // moves up until a name is free. For example, with two .rtxt files present it
                // tries "<label>_3.rtxt"; if that exists, it tries 4. A missing folder is created
                // and numbering starts at 1.
                int selIndex = 1;
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                if (dirInfo.Exists == false)
                {
                    dirInfo.Create();
                }
                else
                {
                    FileInfo[] txfInfo = dirInfo.GetFiles("*." + extenName);
                    selIndex += txfInfo.Length;
                }
                bool nameTaken = true;
                txfName = GobalData.allcatalog.GetString(extenName) + "_" + selIndex + "."+extenName;
                while (nameTaken)
                {
                    txfName = GobalData.allcatalog.GetString(extenName) + "_" + selIndex + "."+extenName;
                    // Joins with a literal backslash, so the path argument is expected without a
                    // trailing separator, as in the callers' ProjectPath + projectResourcePicPath.
                    nameTaken = File.Exists(path + @"\" + txfName);
                    selIndex++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetTxfName >> ERROR>{0:s}", ex.Message);
            }
            return txfName;
        }

        /// <summary>
        /// 初始化特效列表
        /// </summary>
        private void InitDisplayEffects(bool isAll)
        {
            // Fills cmbDisplayEffects with translated effect names in the order of
            // GobalData.DisplayEffects. The handlers map names back to indexes, so the combo order
            // does not need to match the keys.
            try
            {
                this.updating = true;
                this.cmbDisplayEffects.Items.Clear();
                string txt = "";
                int key = 0;
                foreach (KeyValuePair<int, string> pair in GobalData.DisplayEffects)
                {
					key = pair.Key;
                    // isAll lists every effect except key 1 when SynchronousDisplay is on.
                    // Otherwise only keys 0, 2..6, 44..47 and 10000..10002 are listed; Config uses
                    // this restricted list.
                    if (isAll)
                    {
                        if (GobalData.AppSoftConfigInfo.SynchronousDisplay && key == 1)
                        {
                            continue;
                        }
                        txt = GobalData.allcatalog.GetString(pair.Value);
                        this.cmbDisplayEffects.Items.Add(txt);
                    }
                    else
                    {

                        if (key == 0 || key == 10000 || key == 10001 || key == 10002 || (key >= 2 && key <= 6) || (key >= 44 && key <= 47))
                        {
                            txt = GobalData.allcatalog.GetString(pair.Value);
                            this.cmbDisplayEffects.Items.Add(txt);
                        }
                    }
                }
                // The flag is cleared here, which is why callers set updating true again after
                // calling this.
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 初始化边框特效列表
        /// </summary>
        private void InitBroderDisplayEffects()
        {
            // Fills the border effect combo with every translated name from
            // GobalData.BorderDisplayEffects, in enumeration order, then clears updating.
            try
            {
                this.updating = true;
                this.borderEffectsCmb.Items.Clear();
                int key = 0;
                string effectName = "";
                foreach (KeyValuePair<int, string> pair in GobalData.BorderDisplayEffects)
                {
					key = pair.Key;
                    effectName = GobalData.allcatalog.GetString(pair.Value);
                    this.borderEffectsCmb.Items.Add(effectName);
                }
                this.updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("InitBroderDisplayEffects >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 内码显示速度列表
        /// </summary>
        public void InitDisplaySpeed(int speedLevel = 16)
        {
            // Rebuilds the speed combo with the ints 1..speedLevel, so index k means speed k+1.
            // Callers set SelectedIndex afterwards. The default of 16 and the 4 used for some
            // Protocol_Second effects are the only sizes passed in this class.
            this.numUpDownDisplaySpeed.Items.Clear();
            for (int i = 1; i <= speedLevel; i++)
            {
                this.numUpDownDisplaySpeed.Items.Add(i);
            }
        }

        /// <summary>
        /// 初始化边框显示速度
        /// </summary>
        private void InitBroderSpeed()
        {
            // Both border combos hold 1..8, so border speed and border width are both stored as
            // the combo index plus 1.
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

        /// <summary>
        /// 初始化边框样式
        /// </summary>
        private void InitBorderStyle()
        {
            // Style names come from treePanelView.BroderStrs and images from
            // GobalData.BroderImages, added at the same index so that the draw handler pairs them
            // correctly.
            try
            {
                borderStyleCmb.Items.Clear();
                imageList.Images.Clear();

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
    }
}
