/*
 * Handles the property-panel events of a picture window. Double-clicking a thumbnail opens its
 * file in a matching editor or viewer. Selecting a thumbnail loads that item's effect, speed, stay
 * time and transparency into the controls. The name, transparency, border and "apply to following"
 * controls write changes back to the model items and push them to the LED screen through LedScreen
 * calls keyed by screenInfo.DisplayKey. The shared updating flag makes a handler return early
 * while another one is changing controls from code, and it is reset in the catch blocks.
 * selectedIndex links the thumbnails in pictruePanel to pictureType.Items, and most edits set
 * programSaved to false so the project counts as modified.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using Alrerel.DBUtils;
using Alrerel.TextEdit;
using LedshowYQ.Utils;
using LedshowYQ.UtilsView;
using System.Runtime.InteropServices;
using LedshowYQ.Model;
using XPTable.Models;
using Ledshow.Controller;

namespace LedshowYQ.PopView
{
    /// <summary>
    /// 窗口功能
    /// </summary>
    public partial class PictureView1 : UserControl
    {
        /// <summary>
        /// Runs only when selectedIndex is not negative. It finds the thumbnail whose tagged item
        /// has the identifier csguid and marks it checked. It then resolves the file path of the
        /// item at selectedIndex and branches on the file extension to open a text or table editor,
        /// Word, Excel, an rtf editor, or an image info window. Each editor branch ends by marking
        /// the project unsaved and re-sending the item's effect to the screen. The image branch
        /// returns early and skips both of those steps.
        /// </summary>
        private void OnDoubleClick(string csguid)
        {
            try
            {
                // The info window is placed 280 pixels right of this control's left edge, at this
                // control's Y plus the middle view's Y. For example, Location (100, 20) with the
                // middle view at Y 60 gives (380, 80).
                int posx = 280 + this.Location.X;
                int posy = this.Location.Y + GobalData.MainForm.MiddleView.Location.Y;
                PreviewMoreInfoForm infoForm = new PreviewMoreInfoForm();
                // Any info window kept in the field from an earlier double-click is closed first.
                // The new local window is stored in the field only when the image branch shows it.
                if (this.infoForm != null)
                {
                    CloseAlphaForm();
                }
                PictureUnitType item = null;
                if (this.selectedIndex >= 0)
                {
                    item = this.pictureType.Items[selectedIndex];
                    // When the selected item is the one that was double-clicked, every thumbnail
                    // is unchecked first, so the next loop leaves only the match checked.
                    foreach (object tvi in pictruePanel.Controls)
                    {                       
                        PreviewTableUserControl picView = (PreviewTableUserControl)tvi;
                        if (item.unique_identifier.Equals(csguid))
                        {
                            picView.OnDisableCheckState(false);
                        }
                    }
                    foreach (object tvi in pictruePanel.Controls)
                    {                       
                        PreviewTableUserControl picView = (PreviewTableUserControl)tvi;
                        PictureUnitType v = (PictureUnitType)picView.Tag;
                        if (v.unique_identifier.Equals(csguid))
                        {
                            // updating is raised while the editor is opened, so control events
                            // fired meanwhile are ignored. Every exit path below resets it.
                            updating = true;
                            picView.OnDisableCheckState(true);
                            // The path is tried in this order: as stored, then ProjectPath plus
                            // the path, then ProjectPath plus projectPath, then
                            // projectResourcePath, then projectResourcePicPath. Each later form is
                            // tried only if the one before it does not exist, and the last form
                            // assigned is the one checked below.
                            string filepath = item.file_path;
                            if (!System.IO.File.Exists(item.file_path))
                            {
                                filepath = GobalData.ProjectPath + item.file_path;
                                if (!System.IO.File.Exists(filepath))
                                {
                                    filepath = GobalData.ProjectPath + GobalData.projectPath + item.file_path;
                                }
                                if (!System.IO.File.Exists(filepath))
                                {
                                    filepath = GobalData.ProjectPath + GobalData.projectResourcePath + item.file_path;
                                }
                                if (!System.IO.File.Exists(filepath))
                                {
                                    filepath = GobalData.ProjectPath + GobalData.projectResourcePicPath + item.file_path;
                                }
                            }
                            // If no candidate exists the handler stops before anything is opened,
                            // so updating is reset before it returns.
                            if (!System.IO.File.Exists(filepath))
                            {
                                System.Windows.Forms.MessageBox.Show(string.Format(GobalData.allcatalog.GetString("File no exists,[{0}]."), item.file_path));
                                updating = false;
                                return;
                            }
                            string ext = Path.GetExtension(filepath);
                            // textType is 1 for .txf, 0 for .txs and 2 for .grd, with 0 as the
                            // default. Only the .txs and .grd branches further down pass it on. A
                            // .txf file opens no editor here, but it still reaches the save flag
                            // and ChangePicMode.
                            int textType = 0;
                            if (ext == ".txf")
                            {
                                textType = 1;
                            }
                            else if (ext == ".txs")
                            {
                                textType = 0;
                            }
                            else if (ext == ".grd")
                            {
                                textType = 2;
                            }
                            else if (ext == ".rtxt" || ext == ".rtfx")
                            {

                            }
                            else if (ext.Equals(".doc") || ext.Equals(".docx"))
                            {
                                // Any Word instance opened before is closed first, so only one is
                                // kept in wordApp/word. Every optional argument of Open is
                                // Missing, so Word's defaults apply, and the window is then made
                                // visible.
                                string file = UtiltsHelper.OnCheckFileExist(filepath);
                                OnCloseWord();
                                wordApp = new Microsoft.Office.Interop.Word.Application();
                                word = wordApp.Documents.Open(
                               filepath,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value,
                               System.Reflection.Missing.Value
                               );
                                wordApp.Visible = true;
                            }
                            else if (ext.ToLower().Equals(".ppt") || ext.ToLower().Equals(".pptx"))
                            {

                            }
                            else if (ext.ToLower().Equals(".xlsx") || ext.ToLower().Equals(".xls"))
                            {
                                // Any earlier Excel instance is closed first. Workbooks.Add with a
                                // file argument creates a new workbook based on that file, using
                                // the path returned by OnCheckFileExist, and Excel is then shown.
                                string file = UtiltsHelper.OnCheckFileExist(filepath);
                                OnCloseExcel();
                                object missing = Type.Missing;
                                excelApp = new Microsoft.Office.Interop.Excel.Application();
                                excel = excelApp.Application.Workbooks.Add(file);
                                excelApp.Visible = true;
                            }
                            else
                            {
                                // Every other extension is treated as an image. The info text is
                                // the extension, a line break, width*height, the UTC last-write
                                // time and the image Size. For example, a 640x480 .png gives
                                // ".png", then "640*480", the time and "{Width=640, Height=480}".
                                // The bitmap is disposed once Config has the text.
                                Image smallPic = FormPublicMethod.ReadImageFile(filepath, false, "");
                                FileInfo file = new FileInfo(filepath);
                                infoForm.Icon = GobalData.MainForm.Icon;
                                infoForm.Location = new Point(posx, posy);
                                infoForm.Config(ext + "\r\n" + smallPic.Width + "*" + smallPic.Height + "   " + file.LastWriteTimeUtc + "   " + smallPic.Size, item.file_path);
                                infoForm.Show();
                                smallPic.Dispose();
                                this.infoForm = infoForm;
                                updating = false;
                                return;
                            }
                            // The text and table editor receives textType, a mode value of 1, the
                            // language, the editor position from the app config, and this window's
                            // width and height.
                            if (ext == ".txs" || ext == ".grd")
                            {
                                GobalData.PreviewMethod.OnPreviewTextPanel(textType, 1, (int)GobalData.languageTypeEnum, filepath, GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, this.pictureType.w, this.pictureType.h, GobalData.MainForm);
                            }
                            else if (ext == ".rtfx")
                            {
                                // The rtf editor receives the language value minus one and the
                                // main form's handle as its owner window.
                                LedPadLib.OpenRtf(GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY, this.pictureType.w, this.pictureType.h, (int)GobalData.languageTypeEnum - 1, filepath, 4, GobalData.MainForm.Handle);
                            }
                            else if (ext == ".rtxt")
                            {
                                // For .rtxt, the editor parameters are copied into an unmanaged
                                // block, and its pointer goes to the main form's formhand as
                                // message 1273 with wParam 1. PostMessage returns without waiting,
                                // so the block is not freed in this method.
                                EditFormInfo info = new EditFormInfo();
                                info.AreaW = this.pictureType.w;
                                info.AreaH = this.pictureType.h;
                                info.FilePath = filepath;
                                info.Muti = 1;

                                int m_size = Marshal.SizeOf(typeof(EditFormInfo));
                                IntPtr intPtr = Marshal.AllocHGlobal(m_size);
                                Marshal.StructureToPtr(info, intPtr, false);
                                Win32API.PostMessage(GobalData.MainForm.formhand, 1273, 1, intPtr);
                            }
                            // This point is reached only by extensions that did not return above.
                            // break stops the scan once the matching thumbnail has been handled.
                            GobalData.MainForm.programSaved = false;
                            LedScreen.ChangePicMode(screenInfo.DisplayKey, item.display_effects);
                            updating = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The catch resets updating, so later control events are not ignored after a
                // failure.
                logger.ErrorFormat("OnListBoxDoubleClick >> ERROR>{0:s}", e.Message);
                updating = false;
            }
        }
        /// <summary>
        /// Copies the selected item's effect, display speed, pixel speed and stay time to every
        /// item after it, once the user confirms. It then asks the screen to apply that effect,
        /// speed and stay time to all items. Nothing happens when the list is empty, the user
        /// answers No, or the selected item is the last one.
        /// </summary>
        private void OnSetting(object sender, EventArgs e)
        {
            if (this.pictureType.Items.Count > 0)
            {
                if (MessageBox.Show(GobalData.allcatalog.GetString("Confirm to set the following file as current state!"), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        int index = selectedIndex;
                        if (index + 1 == this.pictureType.Items.Count)
                        {
                            return;
                        }

                        PictureUnitType pu = this.pictureType.Items[index];
                        for (int i = index + 1; i < this.pictureType.Items.Count; i++)
                        {
                            PictureUnitType vpu = this.pictureType.Items[i];
                            string extension = System.IO.Path.GetExtension(vpu.file_path);
                            // The compare is case-sensitive, so only a lower-case ".gif" item
                            // keeps its own settings. A ".GIF" item is overwritten like the
                            // others.
                            if (extension.Equals(".gif"))
                            {

                            }
                            else
                            {
                                vpu.display_effects = pu.display_effects;
                                vpu.display_speed = pu.display_speed;
                                vpu.pixel_speed = pu.pixel_speed;
                                vpu.stay_time = pu.stay_time;
                            }


                        }
                        // With the second protocol, effects 3–6 and 44–47 map speeds 1–4 to 14–17,
                        // and every other effect or speed is sent unchanged. For example, effect
                        // 45 at speed 2 sends 15, while effect 10 at speed 2 sends 2. Other
                        // protocols send 15 plus the speed, so speed 3 sends 18.
                        if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            int speed = pu.display_speed;
                            if ((pu.display_effects >= 3 && pu.display_effects <= 6) || (pu.display_effects >= 44 && pu.display_effects <= 47))
                            {
                                if (pu.display_speed == 1)
                                {
                                    speed = 14;
                                }
                                else if (pu.display_speed == 2)
                                {
                                    speed = 15;
                                }
                                else if (pu.display_speed == 3)
                                {
                                    speed = 16;
                                }
                                else if (pu.display_speed == 4)
                                {
                                    speed = 17;
                                }
                            }
                            LedScreen.ChangeAllEffect(screenInfo.DisplayKey, pu.display_effects, speed, pu.stay_time);

                        }
                        else
                        {
                            LedScreen.ChangeAllEffect(screenInfo.DisplayKey, pu.display_effects, 15 + pu.display_speed, pu.stay_time);

                        }

                    }
                    catch (Exception ex)
                    {
                        logger.ErrorFormat("OnSetting >> ERROR>{0:s}", ex.Message);
                        updating = false;
                    }
                }
            }

        }

        /// <summary>
        /// Toggles the color field between 0 and 1 on every call, including for items that are not
        /// Excel files, because the toggle comes before the extension test. For Excel items it
        /// regenerates the picture with OnExcelConvertPic1. The main form is disabled during the
        /// conversion and the UI thread is held for 2 seconds, then message 1328 is posted to the
        /// main form.
        /// </summary>
        private void OnSetColor(object sender, EventArgs e)
        {
            if (this.pictureType.Items.Count > 0)
            {
                try
                {
                    color = color == 0 ? 1 : 0;                 
                    PictureUnitType item = pictureType.Items[selectedIndex];
                    string extension = System.IO.Path.GetExtension(item.file_path);
                    if (extension.ToLower().Equals(".xlsx") || extension.ToLower().Equals(".xls"))
                    {
                        GobalData.MainForm.Enabled = false;
                        OnExcelConvertPic1(item);
                        System.Threading.Thread.Sleep(2000);
                        GobalData.MainForm.Enabled = true;
                        Win32API.PostMessage(GobalData.MainForm.Handle, 1328, 0, IntPtr.Zero);
                    }
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnSetColor >> ERROR>{0:s}", ex.Message);
                    updating = false;
                    // Re-enabling here keeps a failed conversion from leaving the main form
                    // disabled.
                    GobalData.MainForm.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Runs when the transparency box changes. The effect list is rebuilt for the new state and
        /// the effect now selected in it is read back. Stay time, speed range, transparency and
        /// effect are then stored on the selected item and sent to the screen. Changes made by code
        /// while updating is true, and changes with nothing selected, are ignored.
        /// </summary>
        private void OnBackgroundTransparentCheckedChange(object sender, EventArgs e)
        {
            try
            {
                if (updating || selectedIndex < 0)
                {
                    return;
                }
                PictureUnitType item = null;               
                    int ie = -1;
                    if (selectedIndex >= 0 && this.pictureType.Items.Count > 0)
                    {
                        item = this.pictureType.Items[selectedIndex];
                        // ie keeps the item's effect from before the rebuild, so the stay-time
                        // rule below can compare the old effect with the new one.
                        ie = item.display_effects;
                    }
                    // The effect list passed in depends on whether the background is opaque, so
                    // its selection can change here.
                    InitDisplayEffects(!checkBoxBackground.Checked, this.screenInfo.Obj.device_type);
                    if (item != null)
                    {
                        int efficeIndex = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                        // Stay time is 0 for effects 44–47. It becomes 5 when the old effect was
                        // 44–47 or the effect changed, and otherwise keeps the item's value. For
                        // example, an item on effect 45 with stay 0 that ends on effect 1 gets
                        // stay time 5.
                        if (efficeIndex >= 44 && efficeIndex <= 47)
                        {
                            numUpDownStayTime.Value = 0;
                        }
                        else
                        {
                            if (ie >= 44 && ie <= 47)
                            {
                                numUpDownStayTime.Value = 5;
                            }
                            else if (efficeIndex != ie)
                            {
                                numUpDownStayTime.Value = 5;
                            }
                            else
                            {
                                numUpDownStayTime.Value = item.stay_time;
                            }
                        }
                    // With the second protocol, effects 3–6 and 44–47 get four speeds with index 1
                    // (speed 2) selected, and other effects get sixteen with index 15 (speed 16).
                    // Other protocols get sixteen speeds with index 0 (speed 1).
                    if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                    {
                        if ((efficeIndex >= 3 && efficeIndex <= 6) || (efficeIndex >= 44 && efficeIndex <= 47))
                        {
                            InitDisplaySpeed(4);
                            numUpDownDisplaySpeed.SelectedIndex = 1;
                        }
                        else
                        {
                            InitDisplaySpeed(16);
                            numUpDownDisplaySpeed.SelectedIndex = 15;
                        }
                    }
                    else
                    {
                        InitDisplaySpeed(16);
                        numUpDownDisplaySpeed.SelectedIndex = 0;
                    }
                        // The stored speed is 1-based, so index 1 is saved as speed 2.
                        item.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                        item.stay_time = (int)numUpDownStayTime.Value;
                        item.bg_transparency = checkBoxBackground.Checked ? 1 : 0;
                        // Transparency is sent as 1 for a checked box and 0 otherwise, and the new
                        // effect is then stored and sent.
                        LedScreen.ChangeTxtTransparent(screenInfo.DisplayKey, item.bg_transparency);

                        item.display_effects = efficeIndex;
                     
                        LedScreen.ChangePicMode(screenInfo.DisplayKey, efficeIndex);
                    }
                updating = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBackgroundTransparentCheckedChange >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// Ignores changes made by code and empty text, so the name is never set to blank.
        /// Otherwise it writes the text to the model, to the selected program tree node and to the
        /// screen object's name.
        /// </summary>
        private void OnNameTextChange(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.txtBoxName.Text))
            {
                return;
            }
            this.pictureType.name = this.txtBoxName.Text;
            GobalData.MainForm.LeftView.treePanelView.programTreeView.SelectedNode.Text = this.pictureType.name;
            LedScreen.SetObjName(this.screenInfo.DisplayKey, this.pictureType.name);
        }
        /// <summary>
        /// Enables the style, size, speed and effect border combos together with the checkbox. It
        /// stores broder_enable as 1 or 0 and tells the screen to turn the border on or off.
        /// updating is raised during this, so no border handler reacts to the changes.
        /// </summary>
        private void OnBorderChecked(object sender, EventArgs e)
        {
            try
            {
                if (updating)
                {
                    return;
                }
                updating = true;
                borderStyleCmb.Enabled = borderCheckBox.Checked;
                styleSizeCmb.Enabled = borderCheckBox.Checked;
                borderSpeedCmb.Enabled = borderCheckBox.Checked;
                borderEffectsCmb.Enabled = borderCheckBox.Checked;
                if (borderCheckBox.Checked)
                {
                    LedScreen.EnableBolderObj(screenInfo.DisplayKey, 1);
                    pictureNode.Obj.broder_enable = 1;
                    // Border effects are looked up in category 3. Effects 62 and 65 disable the
                    // speed combo, the same rule OnBroderEffectsChanged uses.
                    int index = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(this.borderEffectsCmb.SelectedItem.ToString(), 3);
                   
                    if(index==62 || index == 65)
                    {
                        borderSpeedCmb.Enabled = false;
                    }
                    else
                    {
                        borderSpeedCmb.Enabled = true;
                    }

                }
                else
                {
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
        /// Owner-draws each border-style entry. The image at the item's index in imageList is drawn
        /// at the left of the entry, then the item text in black beside it, then the focus
        /// rectangle. Both branches draw the same way, so the item state does not change the
        /// output. An index of -1 draws nothing.
        /// </summary>
        private void OnBorderStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // 绘制字体的焦点矩形区域

                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                Size imgSize = imageList.ImageSize;
                FontDialog fd = new FontDialog();
                // The text font is the default Font of a new FontDialog.
                Font font = fd.Font;
                if (e.Index >= 0)
                {
                    string text = (String)borderStyleCmb.Items[e.Index];
                    StringFormat strFormat = new StringFormat();
                    strFormat.Alignment = StringAlignment.Near;
                    if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                    {
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(
                         text,
                         font,
                         new SolidBrush(Color.Black),
                         r.Left + imgSize.Width,
                         r.Top);
                        e.DrawFocusRectangle();
                    }
                    else
                    {
                        imageList.Draw(e.Graphics, r.Left, r.Top, e.Index);
                        e.Graphics.DrawString(
                          text,
                          font,
                          new SolidBrush(Color.Black),
                          r.Left + imgSize.Width,
                          r.Top);
                        e.DrawFocusRectangle();
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBorderStyleDrawItem >> ERROR>{0:s}", ex.Message);
                updating = false;
            }

        }
        /// <summary>
        /// Applies the chosen border style. It fixes the width for some styles and makes sure a
        /// converted strip exists for the style and width. The screen is then pointed at that strip
        /// and the source path is stored on the border unit. Nothing happens with no styles, no
        /// speed selected or no border unit.
        /// </summary>
        private void OnBroderStyleChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || this.borderStyleCmb.Items.Count <= 0 || this.borderSpeedCmb.SelectedIndex < 0 || this.selectBroderUnit == null)
                {
                    return;
                }
                updating = true;
                // The source image is image\border\M followed by the style text, under the
                // application's base directory.
                string importFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;

                // Styles past index 15, except the last entry, use a fixed width of 8. The size
                // combo is disabled and set to index 7, which is width 8 because width is index
                // plus one. updating is already true, so OnBroderStyleSizeChanged returns when
                // that assignment raises its event.
                if (this.borderStyleCmb.SelectedIndex > 15 && this.borderStyleCmb.SelectedIndex != (this.borderStyleCmb.Items.Count - 1))
                {
                    styleSizeCmb.Enabled = false;
                    styleSizeCmb.SelectedIndex = 7;
                    selectBroderUnit.border_w = 8;
                }
                else
                {
                    styleSizeCmb.Enabled = true;
                }
                // Converted strips are cached under image\border\convert as M, the style text, an
                // underscore and the width. For example, style text "X" at width 8 is MX_8. A
                // strip is made only when that file is missing: the source is scaled to 64 by
                // width and saved.
                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;


                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap convert = FormPublicMethod.OnConvertPicture(importFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    convert.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    convert.Dispose(); convert = null;
                }

                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");

                // The model keeps the unconverted source path. The screen was given the converted
                // one.
                selectBroderUnit.file_path = importFilePath;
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
        /// Sets the border width to the size index plus one, so index 0 gives width 1. It uses the
        /// same cache as OnBroderStyleChanged, then points the screen at the strip. file_path is
        /// not changed here.
        /// </summary>
        private void OnBroderStyleSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || this.styleSizeCmb.Items.Count <= 0 || this.styleSizeCmb.SelectedIndex < 0 || this.selectBroderUnit == null)
                {
                    return;
                }

                updating = true;
                selectBroderUnit.border_w = styleSizeCmb.SelectedIndex + 1;
                string importFilePath = AppDomain.CurrentDomain.BaseDirectory + "image\\border\\M" + this.borderStyleCmb.Text;
                string convertedName = this.borderStyleCmb.Text + "_" + selectBroderUnit.border_w;
                if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName))
                {
                    Bitmap convert = FormPublicMethod.OnConvertPicture(importFilePath, new Size(64, selectBroderUnit.border_w), 0);
                    convert.Save((AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    convert.Dispose(); convert = null;
                }

                LedScreen.SetBolder(screenInfo.DisplayKey, AppDomain.CurrentDomain.BaseDirectory + "image\\border\\convert\\M" + convertedName, "");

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
        /// Sends the chosen border effect to the screen, then stores a model form of it together
        /// with a flicker grade. It also enables or disables the speed combo.
        /// </summary>
        private void OnBroderEffectsChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || this.borderEffectsCmb.Items.Count <= 0 || this.borderEffectsCmb.SelectedIndex < 0 || this.selectBroderUnit == null)

                {
                    return;
                }
                updating = true;
                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int ie = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                // The screen speed is the speed index plus 9, and the screen receives the effect
                // index unchanged, before the folding below.
                LedScreen.ChangeBolder(screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 9, 4, ie);
                // The stored effect folds 65, 66 and 67 onto 62, 63 and 64, and leaves every other
                // effect as it is.
                if (ie == 65)
                {
                    this.selectBroderUnit.display_effects = 62;
                }
                else if (ie == 66)
                {
                    this.selectBroderUnit.display_effects = 63;
                }
                else if (ie == 67)
                {
                    this.selectBroderUnit.display_effects = 64;
                }
                else
                {
                    this.selectBroderUnit.display_effects = ie;
                }

                // The flicker grade is tested on the unfolded index. Effects 62–64 get grade 0 and
                // everything else, including 65–67, gets grade 4. For example, effect 65 is stored
                // as 62 with grade 4 and disables the speed combo, while effect 63 gets grade 0
                // and keeps the speed combo enabled.
                if (((ie == 62) || (ie == 63) || (ie == 64)))
                {
                    this.selectBroderUnit.flicker_grade = 0;
                }
                else
                {
                    this.selectBroderUnit.flicker_grade = 4;
                }

                if (ie == 62 || ie == 65)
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
        /// The screen and the model count border speed differently. Index 0 sends speed 9 to the
        /// screen but stores display_speed 1, so the two always differ by 8.
        /// </summary>
        private void OnBroderSpeedChanged(object sender, EventArgs e)
        {
            try
            {
                if (updating || this.borderEffectsCmb.Items.Count <= 0 || this.borderEffectsCmb.SelectedIndex < 0 || this.borderSpeedCmb.SelectedIndex < 0 || this.selectBroderUnit == null)
                {
                    return;
                }
                updating = true;
                string item = this.borderEffectsCmb.SelectedItem.ToString();
                int ie = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(item, 3);
                LedScreen.ChangeBolder(screenInfo.DisplayKey, this.borderSpeedCmb.SelectedIndex + 9, 4, ie);
                this.selectBroderUnit.display_speed = this.borderSpeedCmb.SelectedIndex + 1;
                updating = false;
                GobalData.MainForm.programSaved = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnBroderSpeedChanged >> ERROR>{0:s}", ex.Message);
                updating = false;
            }
        }
        /// <summary>
        /// Re-selecting the current item only refreshes whether the background box is enabled and
        /// whether the colour button is visible, then returns, unless isDelete is true. Otherwise
        /// every thumbnail is scanned. The one tagged with csguid becomes the selection: its
        /// settings are loaded into the controls and sent to the screen. All other thumbnails are
        /// unchecked.
        /// </summary>
        private void OnSelectedChange(string csguid,bool isDelete=false)
        {           
            try
            {
                PictureUnitType item = null;
                string ext = "";
                if (this.selectedIndex >= 0 && this.selectedIndex < this.pictruePanel.Controls.Count)
                {
                    // The colour button is hidden here, and shown again below only for .xlsx and
                    // .xls items.
                    colorToolStripButton.Visible = false;
                    item = this.pictureType.Items[selectedIndex];
                    ext = System.IO.Path.GetExtension(item.file_path);
                    if ((item.unique_identifier.Equals(csguid)) &&!isDelete)
                    {
                        try
                        {
                            // Only .txf, .rtfx, .rtf, .txs, .grd and .rtxt items can have a
                            // transparent background, compared case-sensitively. Any other item is
                            // forced to opaque, and the box is disabled.
                            if (ext.Equals(".txf") || ext.Equals(".rtfx") || ext.Equals(".rtf") || ext.Equals(".txs") || ext.Equals(".grd") || ext.Equals(".rtxt"))
                            {
                                checkBoxBackground.Enabled = true;
                            }
                            else
                            {

                                item.bg_transparency = 0;
                                checkBoxBackground.Enabled = false;
                            }
                            if (ext.ToLower().Equals(".xlsx") || ext.ToLower().Equals(".xls"))
                            {                               
                                colorToolStripButton.Visible = true;
                            }
                        }
                        catch (Exception e)
                        {
                            logger.ErrorFormat("OnSelectedChange >> ERROR>{0:s}", e.Message);
                        }

                        return;
                    }
                    // When the current selection is not the target, every thumbnail is unchecked
                    // before the scan checks the new one.
                    if (this.pictruePanel.Controls.Count > 1)
                    {

                        foreach (object tvi in pictruePanel.Controls)
                        {
                            
                            PreviewTableUserControl picView = (PreviewTableUserControl)tvi;
                            if (!item.unique_identifier.Equals(csguid))
                            {
                                picView.OnDisableCheckState(false);
                            }
                        }
                    }
                   
                }

                int index = 0;
                foreach (object tvi in pictruePanel.Controls)
                {                   
                    
                    PreviewTableUserControl picView = (PreviewTableUserControl)tvi;                   
                    PictureUnitType v = (PictureUnitType)picView.Tag;
                   
                    if (v.unique_identifier.Equals(csguid))
                    {

                        ext = System.IO.Path.GetExtension(v.file_path);
                        // updating stays raised while the controls are filled, so their change
                        // handlers do not write values back into the item.
                        updating = true;
                        selectedIndex = index;
                        item = v;
                        // selectedIndex is first set to the scan position and then replaced by the
                        // thumbnail's TableOrder, so TableOrder decides the final index.
                        selectedIndex = picView.TableOrder;
                        if (ext.Equals(".txf") || ext.Equals(".rtfx") || ext.Equals(".rtf")  || ext.Equals(".txs")|| ext.Equals(".grd") || ext.Equals(".rtxt"))
                        {

                        }
                        else
                        {
                            item.bg_transparency = 0;
                        }
                        checkBoxBackground.Checked = (item.bg_transparency == 1) ? true : false;
                        InitDisplayEffects(!checkBoxBackground.Checked, this.screenInfo.Obj.device_type);

                        updating = true;
                        // The effect combo is matched by the localized name of the item's effect
                        // number.
                        cmbDisplayEffects.SelectedItem = GobalData.allcatalog.GetString(UtiltsHelper.OnDisplayEffectIndexGetEffectName(item.display_effects));
                        // GIF items get 500 speed entries and effect 0, with effect index 1
                        // selected and the effect combo locked. With the second protocol only stay
                        // time is editable, and with other protocols only speed is.
                        if (ext.Equals(".gif"))
                        {                            
                            InitDisplaySpeed(500);
                            this.cmbDisplayEffects.SelectedIndex = 1;
                            this.cmbDisplayEffects.Enabled = false;
                            
                            item.display_effects = 0;
                            if(this.screenInfo.Obj.potocol_version==(int)Protocol_G2.Protocol_Second)
                            {
                                this.numUpDownStayTime.Enabled = true;
                                this.numUpDownDisplaySpeed.Enabled = false;
                            }
                            else
                            {
                                this.numUpDownStayTime.Enabled = false;
                                this.numUpDownDisplaySpeed.Enabled = true;
                            }
                            
                        }
                        else
                        {
                            // The speed list has four entries for effects 3–6 and 44–47 under the
                            // second protocol, and sixteen otherwise.
                            if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                if ((item.display_effects >= 3 && item.display_effects <= 6) || (item.display_effects >= 44 && item.display_effects <= 47))
                                {
                                    InitDisplaySpeed(4);
                                }
                                else
                                {
                                    InitDisplaySpeed(16);
                                }
                            }
                            else
                            {
                                InitDisplaySpeed(16);
                            }
                          
                            this.cmbDisplayEffects.Enabled = true;
                            numUpDownStayTime.Enabled = true;
                        }
                        if (ext.Equals(".txf") || ext.Equals(".rtfx") || ext.Equals(".rtf") || ext.Equals(".txs") || ext.Equals(".grd") || ext.Equals(".rtxt"))
                        {
                            checkBoxBackground.Enabled = true;
                        }
                        else
                        {
                           
                            checkBoxBackground.Enabled = false;
                        }
                      
                        if (ext.ToLower().Equals(".xlsx") || ext.ToLower().Equals(".xls"))
                        {                       
                            colorToolStripButton.Visible = true;
                        }
                        updating = true;
                        // display_speed is 1-based, so speed 3 selects index 2.
                        this.numUpDownDisplaySpeed.SelectedIndex = item.display_speed - 1;
                        numUpDownStayTime.Value = item.stay_time;
                        // Stay time is disabled for effects 44–47, and speed is disabled for
                        // effects 0 and 2. A GIF is stored as effect 0, so its speed box is
                        // disabled here. The GIF block below then reapplies the per-protocol rule.
                        numUpDownStayTime.Enabled = item.display_effects >= 44 && item.display_effects <= 47 ? false : true;
                        numUpDownDisplaySpeed.Enabled = (item.display_effects == 2 || item.display_effects == 0) ? false : true;
                        updating = false;
                        picView.OnDisableCheckState(true);
                        // The screen focuses the item at selectedIndex, which is TableOrder, and
                        // then receives the item's effect.
                        LedScreen.SetFocusItem(screenInfo.DisplayKey, selectedIndex);
                        LedScreen.ChangePicMode(screenInfo.DisplayKey, item.display_effects);
                        if (ext.Equals(".gif"))
                        {
                            cmbDisplayEffects.Enabled = false;
                            if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                            {
                                this.numUpDownStayTime.Enabled = true;
                                this.numUpDownDisplaySpeed.Enabled = false;
                            }
                            else
                            {
                                this.numUpDownStayTime.Enabled = false;
                                this.numUpDownDisplaySpeed.Enabled = true;
                            }
                        }
                        // The speed mapping is the same as in OnSetting. For example, effect 4 at
                        // speed 1 sends 14 under the second protocol, and other protocols send
                        // speed 1 as 16.
                        if (this.screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                        {
                            int speed = item.display_speed;
                            if ((item.display_effects >= 3 && item.display_effects <= 6) || (item.display_effects >= 44 && item.display_effects <= 47))
                            {
                                if (item.display_speed == 1)
                                {
                                    speed = 14;
                                }
                                else if (item.display_speed == 2)
                                {
                                    speed = 15;
                                }
                                else if (item.display_speed == 3)
                                {
                                    speed = 16;
                                }
                                else if (item.display_speed == 4)
                                {
                                    speed = 17;
                                }
                            }
                            LedScreen.ChangePicSpeed(screenInfo.DisplayKey, speed);
                        }
                        else
                        {
                            LedScreen.ChangePicSpeed(screenInfo.DisplayKey, item.display_speed + 15);
                        }
                        updating = false;
                    }
                    else
                    {
                        // Non-matching thumbnails are unchecked, so only the selected one stays
                        // checked.
                        picView.OnDisableCheckState(false);
                    }
                    index++;
                }

            }
            catch (Exception e)
            {
                updating = false;
                logger.ErrorFormat("OnSelectedChange >> ERROR>{0:s}", e.Message);
            }
        }

        /// <summary>
        /// 关闭预览详细信息窗口
        /// </summary>
        public void CloseAlphaForm()
        {
            // Only closes the window. The field keeps its reference, and the callers here check it
            // for null first.
            infoForm.Close();
        }
    }
}
