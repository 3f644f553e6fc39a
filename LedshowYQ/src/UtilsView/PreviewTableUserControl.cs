/*
 * Shows one thumbnail tile for a program unit, with the unit object kept in Tag and read back by
 * each display method and click handler. The display methods pick an image by Tag type and file
 * extension: a sibling "_0.png" thumbnail, a fixed icon under the project's image folder, or the
 * source file scaled by ReadImageFile, which also writes the scaled copy into the project resource
 * folder. loading.gif stands in whenever reading yields null or throws. Every display call first
 * releases the previous image through OnStopGif. Clicks and double clicks post window messages to
 * SendMegHandle carrying TableOrder and the unit key, while the progress bar and corner marker are
 * driven from outside through OnUpdateProgress and OnDisableCheckState.
 */
using Alrerel.Utils;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LedshowYQ.UtilsView
{
    public class PreviewTableUserControl : UserControl
    {
        /// <summary>
        /// Methods that wrap their body in try log the message here and swallow the exception, so
        /// their callers never see it.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(PreviewTableUserControl));
        private Label picLabel;
        private System.ComponentModel.IContainer components = null;
        private ProgressBar convertProgressBar;
        private ToolTip toolTip;
        private PictureBox selectPictureBox;
        private Label extensionLabel;
        private IntPtr gr;
        private uint gu;
        private uint gv;
        private int gw;
        private bool gx;
        private string gy;
        private string gz;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// picLabel fills the tile and is the only child wired to click, double click and hover
        /// events, so clicks on the marker, extension label or progress bar do not reach the
        /// handlers. Because a control added later sits lower in the z-order, picLabel, added last,
        /// is drawn behind the extension label, the marker and the bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewTableUserControl));
            this.picLabel = new System.Windows.Forms.Label();
            this.convertProgressBar = new System.Windows.Forms.ProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.selectPictureBox = new System.Windows.Forms.PictureBox();
            this.extensionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.selectPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // picLabel
            // 
            this.picLabel.BackColor = System.Drawing.Color.Transparent;
            this.picLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLabel.Font = new System.Drawing.Font("等线", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.picLabel.Location = new System.Drawing.Point(0, 0);
            this.picLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.picLabel.Name = "picLabel";
            this.picLabel.Size = new System.Drawing.Size(90, 64);
            this.picLabel.TabIndex = 0;
            this.picLabel.Click += new System.EventHandler(this.OnClick);
            this.picLabel.DoubleClick += new System.EventHandler(this.OnDobleClick);
            this.picLabel.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.picLabel.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // convertProgressBar
            // 
            this.convertProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.convertProgressBar.Location = new System.Drawing.Point(0, 56);
            this.convertProgressBar.Margin = new System.Windows.Forms.Padding(2);
            this.convertProgressBar.Name = "convertProgressBar";
            this.convertProgressBar.Size = new System.Drawing.Size(90, 8);
            this.convertProgressBar.TabIndex = 2;
            this.convertProgressBar.Visible = false;
            // 
            // selectPictureBox
            // 
            this.selectPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.selectPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.selectPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("selectPictureBox.Image")));
            this.selectPictureBox.Location = new System.Drawing.Point(81, 0);
            this.selectPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.selectPictureBox.Name = "selectPictureBox";
            this.selectPictureBox.Size = new System.Drawing.Size(10, 9);
            this.selectPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.selectPictureBox.TabIndex = 9;
            this.selectPictureBox.TabStop = false;
            // 
            // extensionLabel
            // 
            this.extensionLabel.AutoSize = true;
            this.extensionLabel.BackColor = System.Drawing.Color.Black;
            this.extensionLabel.Font = new System.Drawing.Font("Calibri", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.extensionLabel.ForeColor = System.Drawing.Color.White;
            this.extensionLabel.Location = new System.Drawing.Point(0, 0);
            this.extensionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.extensionLabel.Name = "extensionLabel";
            this.extensionLabel.Size = new System.Drawing.Size(0, 11);
            this.extensionLabel.TabIndex = 10;
            // 
            // PreviewTableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.extensionLabel);
            this.Controls.Add(this.selectPictureBox);
            this.Controls.Add(this.convertProgressBar);
            this.Controls.Add(this.picLabel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PreviewTableUserControl";
            this.Size = new System.Drawing.Size(90, 64);
            ((System.ComponentModel.ISupportInitialize)(this.selectPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 属 性
        /// <summary>
        /// Window that receives every message posted by OnClick and OnDobleClick; it has to be set
        /// before the first click.
        /// </summary>
        public IntPtr SendMegHandle
        {
            get { return gr; }
            set { gr = value; }
        }

        /// <summary>
        /// Message number posted on a single click, and also on a double click of a video tile.
        /// </summary>
        public uint SendMeg
        {
            get { return gu; }
            set { gu = value; }
        }

        /// <summary>
        /// Message number posted on a double click of a picture or colorful tile.
        /// </summary>
        public uint SendMegDouble
        {
            get { return gv; }
            set { gv = value; }
        }

        /// <summary>
        /// Sent as the wParam of every posted message so the receiver can tell tiles apart; a
        /// negative value wraps when cast to uint, so -1 arrives as 0xFFFFFFFF.
        /// </summary>
        public int TableOrder
        {
            get
            {
                return gw;
            }
            set
            {
                gw = value;
            }
        }

        /// <summary>
        /// OnDisableCheckState sets this together with the marker's visibility; assigning the
        /// property directly leaves the marker as it is.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return gx;
            }
            set
            {
                gx = value;
            }
        }

        /// <summary>
        /// Set only by OnDisplayPic, to the unit's file_path or the gallery node's PicPath; the
        /// other display methods leave the previous value.
        /// </summary>
        public string DisplayFile
        {
            get
            {
                return gy;
            }
            private set
            {
                gy = value;
            }
        }

        /// <summary>
        /// Set only by OnDisplayPic, to the unit's unique_identifier or the gallery node's
        /// AliasName.
        /// </summary>
        public string UnitKey
        {
            get
            {
                return gz;
            }
            private set
            {
                gz = value;
            }
        }
        #endregion

        /// <summary>
        /// Width and Height are assigned before InitializeComponent, which applies its own designer
        /// size afterwards.
        /// </summary>
        public PreviewTableUserControl(int w = 120, int h = 80)
        {
            this.Width = w;
            this.Height = h;
            InitializeComponent();
            IsSelected = false;
            // Mono paints the label into a back buffer and copies it to the screen before libgdiplus has
            // drawn a decoded picture (the JPEG thumbnail) into it, so a new tile stayed blank until an
            // exposure repainted it; the drawing is flushed before the copy.
            picLabel.Paint += (s, e) => e.Graphics.Flush();
        }

        /// <summary>
        /// Handles PictureUnitType and GalleryNode tags; with any other tag only the image and
        /// visibility change. A non-null img is shown as given and skips every file read, though
        /// the extension label and tooltip are still refreshed.
        /// </summary>
        public void OnDisplayPic(string imgFile, Image img = null, bool isDisplay = true)
        {
            try
            {
                picLabel.Text = "";
                // Detaches and disposes the previous image before a new one is loaded, so repeated
                // calls do not keep old bitmaps alive.
                OnStopGif();
                Image file = img;
                if (this.Tag is PictureUnitType)
                {
                    PictureUnitType pu = (PictureUnitType)this.Tag;
                    this.UnitKey = pu.unique_identifier;
                    // The comparisons below are ordinal and case-sensitive, so ".DOCX" falls to
                    // the last branch; a file without an extension gives "" and an empty extension
                    // label.
                    var ext = Path.GetExtension(imgFile);
                    extensionLabel.Text = ext.Replace(".", "");
                    if (img == null)
                    {
                        try
                        {
                            // Text units use a prepared thumbnail as is, without scaling or
                            // caching, and fall back to the generic file icon when none exists.
                            if (ext.Equals(".txf") || ext.Equals(".txs") || ext.Equals(".rtf") || ext.Equals(".rtxt"))
                            {
                                // For "C:\p\a.txf" the thumbnail looked for is "C:\p\a_0.png".
                                string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                                if (File.Exists(Thumbnail))
                                {
                                    file = ReadImageFile(Thumbnail, false);
                                }
                                else
                                {
                                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                                }
                            }
                            else if (ext.Equals(".docx") || ext.Equals(".doc") || ext.Equals(".rtfx"))
                            {
                                string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                                if (File.Exists(Thumbnail))
                                {
                                    // Document thumbnails are scaled and cached under the unit
                                    // identifier with a ".png" name, whatever the source
                                    // extension.
                                    file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                                }
                                else
                                {
                                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                                }
                            }
                            else if (ext.Equals(".grd"))
                            {
                                string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                                if (File.Exists(Thumbnail))
                                {
                                    file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                                }
                                else
                                {
                                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                                }
                            }
                            else
                            {
                                // Any other file is scaled and cached under the identifier plus
                                // its own extension, though ReadImageFile writes JPEG data into
                                // that file.
                                file = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ext);
                            }
                            // ReadImageFile returns null on any read or decode failure, so this
                            // covers an unreadable file as well as a missing one.
                            if (file == null)
                            {
                                file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                            }
                        }
                        catch (Exception ex)
                        {
                            // If loading.gif itself cannot be read, file stays null and the tile
                            // shows no image.
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                        }
                    }
                    toolTip.SetToolTip(picLabel, pu.file_path);
                    this.DisplayFile = pu.file_path;
                }
                else if (this.Tag is GalleryNode)
                {
                    #region  图库pic显示
                    GalleryNode pu = (GalleryNode)this.Tag;
                    this.UnitKey = pu.AliasName;
                    if (img == null)
                    {
                        try
                        {
                            // A new GUID names the cache file, so each gallery display writes a
                            // fresh file instead of reusing one.
                            file = ReadImageFile(pu.PicPath, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + GlobalHelper.OnCreateGuid() + "1" + ".png");
                            if (file == null)
                            {
                                file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                            }
                        }
                        catch (Exception ex)
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                        }
                    }
                    toolTip.SetToolTip(picLabel, pu.PicPath);
                    this.DisplayFile = pu.PicPath;
                    #endregion
                }
                // 120×80 matches ReadImageFile's default scaling size.
                picLabel.Width = 120;
                picLabel.Height = 80;
                picLabel.Image = file;
                picLabel.ImageAlign = ContentAlignment.MiddleCenter;
                // Visibility is applied last, so a hidden tile is already filled when it is shown.
                this.Visible = isDisplay;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the tile keeps whatever state the failed step left.
                logger.ErrorFormat("OnDisplayPic >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// 显示动态文本
        /// </summary>
        /// <param name="imgFile"></param>
        /// <param name="img"></param>
        public void OnDisplayDynamic(string imgFile, Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            Image file = img;
            // The cast throws if Tag is not a DynamicUnitType, and this method has no outer try,
            // so the exception reaches the caller.
            DynamicUnitType pu = (DynamicUnitType)this.Tag;
            var ext = Path.GetExtension(imgFile);
            extensionLabel.Text = ext.Replace(".", "");
            if (img == null)
            {
                try
                {
                    // Only ".txt" counts as text here, unlike the four text extensions in
                    // OnDisplayPic.
                    if (ext.Equals(".txt"))
                    {
                        string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(Thumbnail))
                        {
                            file = ReadImageFile(Thumbnail, false);
                        }
                        else
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                        }
                    }
                    else if (ext.Equals(".docx") || ext.Equals(".doc") || ext.Equals(".rtfx"))
                    {
                        string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(Thumbnail))
                        {
                            file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                        }
                        else
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                        }
                    }
                    else if (ext.Equals(".grd"))
                    {
                        string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(Thumbnail))
                        {
                            file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                        }
                        else
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                        }
                    }
                    else
                    {
                        file = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ext);
                    }
                    if (file == null)
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception ex)
                {
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }
            // Unlike OnDisplayPic, this method does not update UnitKey, DisplayFile or visibility.
            toolTip.SetToolTip(picLabel, pu.file_path);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = file;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示音频
        /// </summary>
        /// <param name="imgFile"></param>
        /// <param name="img"></param>
        public void OnDisplayAudio(string imgFile, Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            Image file = img;
            // Throws on a Tag of another type, as in OnDisplayDynamic.
            AudioUnitType pu = (AudioUnitType)this.Tag;
            var ext = Path.GetExtension(imgFile);
            extensionLabel.Text = ext.Replace(".", "");
            if (img == null)
            {
                try
                {
                    // Every audio unit shows the same icon; imgFile only supplies the extension
                    // label.
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\audio.png");
                    if (file == null)
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception ex)
                {
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }
            toolTip.SetToolTip(picLabel, pu.file_path);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = file;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示特技
        /// </summary>
        /// <param name="imgFile"></param>
        /// <param name="img"></param>
        public void OnDisplayColorful(string imgFile, Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            Image file = img;
            PictureColorfulUnitType pu = (PictureColorfulUnitType)this.Tag;
            var ext = Path.GetExtension(imgFile);
            extensionLabel.Text = ext.Replace(".", "");
            if (img == null)
            {
                try
                {
                    // Text units here always get the generic icon; no sibling thumbnail is looked
                    // for.
                    if (ext.Equals(".txf") || ext.Equals(".txs") || ext.Equals(".rtf") || ext.Equals(".rtxt"))
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                    }
                    else if (ext.Equals(".docx") || ext.Equals(".doc") || ext.Equals(".rtfx"))
                    {
                        string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(Thumbnail))
                        {
                            file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                        }
                        else
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                        }
                    }
                    else if (ext.Equals(".grd"))
                    {
                        string Thumbnail = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(Thumbnail))
                        {
                            file = ReadImageFile(Thumbnail, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ".png");
                        }
                        else
                        {
                            file = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                        }
                    }
                    else
                    {
                        file = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + pu.unique_identifier + ext);
                    }
                    if (file == null)
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception ex)
                {
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }
            // The tooltip comes from the unit's file member rather than file_path.
            toolTip.SetToolTip(picLabel, pu.file);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = file;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示时钟
        /// </summary>
        /// <param name="imgFile"></param>
        /// <param name="img"></param>
        public void OnDisplayClock(string imgFile, Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            Image file = img;
            // A clock tile's Tag is a plain int, which also names its cache file.
            int cache_id = (int)this.Tag;
            var ext = Path.GetExtension(imgFile);
            extensionLabel.Text = "";
            if (img == null)
            {
                try
                {
                    if (file == null)
                    {
                        // With cache_id 7 and ".png", the scaled copy is written to the resource
                        // folder as "7.png".
                        file = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + cache_id + ext);
                    }
                    if (file == null)
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception ex)
                {
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }
            // The tooltip shows the cache number, since a clock tile has no file path to show.
            toolTip.SetToolTip(picLabel, cache_id.ToString());
            // Clock tiles are 85 wide instead of 120.
            picLabel.Width = 85;
            picLabel.Height = 80;
            picLabel.Image = file;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// For VideoUnitType tags: imgFile is the preview to show, while the extension label and
        /// tooltip come from the unit's src_file_path.
        /// </summary>
        public void OnStartGif(string imgFile)
        {
            try
            {
                // Re-applies Fill docking so the label covers the tile again.
                picLabel.Dock = DockStyle.Fill;
                picLabel.Text = "";
                OnStopGif();
                Image file = null;
                VideoUnitType pu = (VideoUnitType)this.Tag;
                try
                {
                    var ext = Path.GetExtension(pu.src_file_path);
                    extensionLabel.Text = ext.Replace(".", "");
                    // The preview is read at its own size, with no scaling and no cache copy.
                    file = ReadImageFile(imgFile);
                    if (file == null)
                    {
                        file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception ex)
                {
                    file = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
                toolTip.SetToolTip(picLabel, pu.src_file_path);
                picLabel.Width = 120;
                picLabel.Height = 40;
                picLabel.Image = file;
                picLabel.ImageAlign = ContentAlignment.MiddleCenter;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStartGif >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Releases the image the label shows; display methods and the parameterless Dispose call
        /// it before replacing or dropping the image.
        /// </summary>
        public void OnStopGif()
        {
            try
            {
                if (picLabel.Image != null)
                {
                    // The label's reference is cleared before Dispose so it never paints an image
                    // that has already been disposed.
                    Image oldImage = picLabel.Image;
                    picLabel.Image = null;
                    oldImage.Dispose();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnStopGif >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// prg has to stay within the bar's range, 0 to 100 by default; outside that range
        /// ProgressBar.Value throws before the bar can be hidden. With 50 the bar shows half full;
        /// with 100 it is set full and hidden at once.
        /// </summary>
        public void OnUpdateProgress(int prg)
        {
            convertProgressBar.Visible = true;
            convertProgressBar.Value = prg;
            if (prg >= 100)
            {
                convertProgressBar.Visible = false;
            }
        }
        /// <summary>
        /// Hides the bar and rewinds it, so the next OnUpdateProgress starts from 0.
        /// </summary>
        public void OnCancelUpdateProgress()
        {
            convertProgressBar.Visible = false;
            convertProgressBar.Value = 0;
        }

        /// <summary>
        /// true marks the tile selected and shows the corner marker; false clears both.
        /// </summary>
        public void OnDisableCheckState(bool statu)
        {
            this.IsSelected = statu;
            selectPictureBox.Visible = statu;
        }

        public void OnVisibleCheck(bool isChecked, bool isEnable, bool isVisible)
        {
        }

        private void OnCheckChange(object sender, EventArgs e)
        {
            convertProgressBar.Value = 100;
        }
        /// <summary>
        /// Single click: video tiles post without changing the selection, and every other known tag
        /// type first marks the tile selected.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            try
            {
                if (this.Tag is VideoUnitType)
                {
                    VideoUnitType pu = (VideoUnitType)this.Tag;
                    // PostMessage returns before the receiver runs, so the identifier is copied
                    // into unmanaged ANSI memory that outlives this handler, and the receiver gets
                    // a pointer to that copy as lParam.
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is PictureUnitType)
                {
                    OnDisableCheckState(true);
                    PictureUnitType pu = (PictureUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is DynamicUnitType)
                {
                    OnDisableCheckState(true);
                    DynamicUnitType pu = (DynamicUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is AudioUnitType)
                {
                    OnDisableCheckState(true);
                    AudioUnitType pu = (AudioUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is PictureColorfulUnitType)
                {
                    OnDisableCheckState(true);
                    PictureColorfulUnitType pu = (PictureColorfulUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is GalleryNode)
                {
                    OnDisableCheckState(true);
                    GalleryNode pu = (GalleryNode)this.Tag;
                    // Gallery tiles send their picture path rather than an identifier.
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.PicPath));
                }
                else if (this.Tag is int)
                {
                    OnDisableCheckState(true);
                    int pu = (int)this.Tag;
                    // An int tag travels directly as lParam, with no unmanaged copy.
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, (uint)pu);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClick >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// WinForms raises Click before DoubleClick, so the receiver first gets SendMeg from
        /// OnClick and then the message posted here; tags of any other type post nothing extra.
        /// </summary>
        private void OnDobleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (this.Tag is VideoUnitType)
                {
                    VideoUnitType pu = (VideoUnitType)this.Tag;
                    // Video tiles post SendMeg again, not SendMegDouble.
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is PictureUnitType)
                {
                    OnDisableCheckState(true);
                    PictureUnitType pu = (PictureUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
                else if (this.Tag is PictureColorfulUnitType)
                {
                    OnDisableCheckState(true);
                    PictureColorfulUnitType pu = (PictureColorfulUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder, Marshal.StringToHGlobalAnsi(pu.unique_identifier));
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDobleClick >> ERROR>{0:s}", ex.Message);
            }
        }
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnMouseLeave >> ERROR>{0:s}", ex.Message);
            }
        }

        private void OnMouseHover(object sender, System.EventArgs e)
        {
        }

        private void OnRight(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// This parameterless Dispose releases the shown image and then the control itself, whose
        /// child controls and components container are released through Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            // Only a call made through a PreviewTableUserControl reference reaches this method;
            // Dispose through Control, Component or IDisposable goes straight to Dispose(bool),
            // which does not release the shown image.
            try
            {
                OnStopGif();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Dispose >> ERROR>{0:s}", ex.Message);
            }
            // Runs even when releasing the image failed, so the control is still torn down.
            base.Dispose();
        }

        /// <param name="path">图片位置</param>
        /// <param name="resetSize">是否重置尺寸</param>
        ///  <param name="savePath">保存地址</param>
        /// <param name="w">图片宽</param>
        /// <param name="h">图片高</param>
        /// <returns></returns>
        public System.Drawing.Image ReadImageFile(string path, bool resetSize = false, string savePath = "", int w = 120, int h = 80)
        {
            // Any failure, from a missing file to an undecodable image or a failed save, is logged
            // and turns into null, which the display methods replace with loading.gif.
            try
            {
                // The file is read fully into memory and closed before decoding; GDI+ needs the
                // stream for the image's lifetime, so decoding from a MemoryStream leaves the file
                // free to be overwritten or deleted.
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                int byteLength = (int)fs.Length;
                byte[] fileBytes = new byte[byteLength];
                fs.Read(fileBytes, 0, byteLength);
                fs.Close();
                Image tempImg = System.Drawing.Image.FromStream(new MemoryStream(fileBytes));
                if (resetSize && tempImg != null)
                {
                    // Alpha 0, so the padding passed to the scaler is fully transparent.
                    Color color = Color.FromArgb(0, 255, 255, 255);//背景颜色,透明
                    Image bmp = GobalData.ImgUtils.ZoomPicture1(tempImg, w, h, color);
                    // The copy is always encoded as JPEG at quality 90, whatever extension
                    // savePath has, and JPEG keeps no transparency.
                    System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = UtiltsHelper.GetEncoderInfo("image/jpeg");
                    System.Drawing.Imaging.Encoder qualityEncoder = System.Drawing.Imaging.Encoder.Quality;
                    System.Drawing.Imaging.EncoderParameter encoderParameter;
                    System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                    encoderParameter = new System.Drawing.Imaging.EncoderParameter(qualityEncoder, (long)90);
                    encoderParameters.Param[0] = encoderParameter;

                    // Backslashes become the platform separator so the save path also works where
                    // '\' is not a separator.
                    bmp.Save(savePath.Replace('\\', Path.DirectorySeparatorChar), imageCodecInfo, encoderParameters);
                    if (bmp != null)
                    {
                        bmp.Dispose();
                        bmp = null;
                    }
                    // tempImg is nulled on purpose, so the return below decodes the saved scaled
                    // copy instead of the full-size source.
                    if (tempImg != null)
                    {
                        tempImg.Dispose();
                        tempImg = null;
                    }
                    // The saved copy is read back into memory so the returned image does not hold
                    // the cache file open.
                    fs = new FileStream(savePath, FileMode.Open, FileAccess.Read);
                    byteLength = (int)fs.Length;
                    fileBytes = new byte[byteLength];
                    fs.Read(fileBytes, 0, byteLength);
                    fs.Close();
                }
                // Without resetSize this is the image decoded from the source bytes; with it, a
                // fresh decode of the scaled copy.
                return tempImg ?? Image.FromStream(new MemoryStream(fileBytes));
            }
            catch (Exception ex)
            {
                // A null result here is the signal every caller checks before falling back to
                // loading.gif.
                logger.ErrorFormat("ReadImageFile >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
    }
}
