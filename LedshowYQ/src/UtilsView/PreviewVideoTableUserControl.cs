/*
 * Shows one media unit as a small table tile: a label holding a thumbnail, a short extension tag,
 * a check icon and a progress bar. The caller first puts the unit object in Tag, then calls the
 * OnDisplay method or OnStartGif that matches its type. Each of these frees the previous thumbnail
 * through OnStopGif, chooses an image, mostly by file extension, and loads it with ReadImageFile,
 * which can also write a rescaled JPEG copy under the project's resource picture folder. Clicks
 * and double clicks post window messages to SendMegHandle carrying TableOrder and the unit's
 * unique_identifier.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LedshowYQ.Utils;
using System.Runtime.InteropServices;
using Alrerel.Xml;
using System.Drawing.Imaging;

namespace LedshowYQ.UtilsView
{
    public partial class PreviewVideoTableUserControl : UserControl
    {
        /// <summary>
        /// 消息发送对象(单击)
        /// </summary>
        private IntPtr sendMegHandle = new IntPtr();
        /// <summary>
        /// Window handle that click and double-click messages are posted to; it is a zero handle
        /// until the owner assigns one.
        /// </summary>
        public IntPtr SendMegHandle
        {
            get { return sendMegHandle; }
            set { sendMegHandle = value; }
        }

        /// <summary>
        /// 发送消息的ID(单击)
        /// </summary>
        private uint sendMeg = new uint();
        /// <summary>
        /// Message ID posted on a single click, while SendMegDouble is posted on a double click;
        /// both start at 0.
        /// </summary>
        public uint SendMeg
        {
            get { return sendMeg; }
            set { sendMeg = value; }
        }

        /// <summary>
        /// 发送消息的ID(双击)
        /// </summary>
        private uint sendMegDouble = new uint();
        public uint SendMegDouble
        {
            get { return sendMegDouble; }
            set { sendMegDouble = value; }
        }

        /// <summary>
        /// 当前所在表格终的指针
        /// </summary>
        private int tableOrder;
        /// <summary>
        /// The tile's position in its table, sent with every click message after a cast to uint, so
        /// a negative value arrives wrapped: -1 is sent as 4294967295.
        /// </summary>
        public int TableOrder
        {
            get { return tableOrder; }
            set { tableOrder = value; }
        }

        /// <summary>
        /// 当前素材表格是不是显示选中图标
        /// </summary>
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public PreviewVideoTableUserControl()
        {
            InitializeComponent();
            // Only the flag is cleared here; the check icon's visibility comes from the designer,
            // where it is left visible, and only OnDisableCheckState changes it.
            IsSelected = false;
        }

        /// <summary>
        /// 显示图片缩略图
        /// </summary>
        /// <param name="imgFile">显示的图片绝对地址</param>
        /// <param name="img">显示的图片</param>
        public void OnDisplayPic(string imgFile, System.Drawing.Image img = null)
        {
            // Each display call starts by freeing the label's current image through OnStopGif, so
            // repeated calls do not keep earlier thumbnails alive.
            picLabel.Text = "";
            OnStopGif();
            System.Drawing.Image bitmap = img;
            // Tag must already hold a PictureUnitType: another type makes this cast throw outside
            // any try, and ct is read again after the try for the tooltip.
            PictureUnitType ct = (PictureUnitType)this.Tag;
            string extension = System.IO.Path.GetExtension(imgFile);
            // Drops every dot of the extension for the small black tag, e.g. "clip.jpg" gives
            // "jpg" and a name without an extension gives an empty tag.
            extensionLabel.Text = extension.Replace(".", "");
            // A caller-supplied img is shown unchanged and all file lookups below are skipped.
            if (img == null)
            {
                try
                {
                    string newImgFile;
                    // Extension tests are exact and case-sensitive, so ".TXF" falls through to the
                    // last branch. Text types look for a rendered sibling preview: for
                    // "D:\res\news.txf" that is "D:\res\news_0.png".
                    if (extension.Equals(".txf") || extension.Equals(".txs") || extension.Equals(".rtf") || extension.Equals(".rtxt"))
                    {
                        //跑马灯预览图
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            // Rendered text previews are shown at their own size, without the
                            // rescale and saved copy that the document branches use.
                            bitmap = ReadImageFile(newImgFile);
                        }
                        else
                        {
                            //跑马灯默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                        }
                    }
                    else if (extension.Equals(".docx") || extension.Equals(".doc") || extension.Equals(".rtfx"))
                    {
                        //word图片
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            // Document previews are rescaled and also written as a JPEG-encoded
                            // copy named after the unit's unique_identifier with a .png extension
                            // in the project resource picture folder; the returned image is that
                            // copy.
                            bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                        }
                        else
                        {
                            //word默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                        }
                    }
                    else if (extension.Equals(".grd"))
                    {
                        //exce预览图
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                        }
                        else
                        {
                            //exce默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                        }
                    }
                    else
                    {
                        // Any other extension is treated as an image file itself; its rescaled
                        // copy keeps the source extension, e.g. unique_identifier plus ".bmp",
                        // though its content is JPEG.
                        bitmap = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + extension);
                    }

                    // ReadImageFile catches its own errors and returns null, so a missing or
                    // undecodable file reaches the loading placeholder through this check; the
                    // catch below covers errors raised while building paths.
                    if (bitmap == null)
                    {
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception)
                {
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }
            toolTip.SetToolTip(picLabel, ct.file_path);
            // The label grows from its designer size of 90x48 to 120x80, the same width and height
            // ReadImageFile passes when rescaling.
            picLabel.Width = 120;
            picLabel.Height = 80;
            // If even loading.gif cannot be read, bitmap stays null and the tile shows no image.
            picLabel.Image = bitmap;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示图片缩略图
        /// </summary>
        /// <param name="imgFile">显示的图片绝对地址</param>
        /// <param name="img">显示的图片</param>
        public void OnDisplayDynamic(string imgFile, System.Drawing.Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            System.Drawing.Image bitmap = img;
            // Same flow as OnDisplayPic, but Tag must hold a DynamicUnitType and only ".txt" is
            // handled as text with a rendered "_0.png" preview.
            DynamicUnitType ct = (DynamicUnitType)this.Tag;
            string extension = System.IO.Path.GetExtension(imgFile);
            extensionLabel.Text = extension.Replace(".", "");
            if (img == null)
            {
                try
                {
                    string newImgFile;
                    if (extension.Equals(".txt"))
                    {
                        //动态文本预览图
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            bitmap = ReadImageFile(newImgFile);
                        }
                        else
                        {
                            //动态文本默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                        }
                    }
                    else if (extension.Equals(".docx") || extension.Equals(".doc") || extension.Equals(".rtfx"))
                    {
                        //word图片
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                        }
                        else
                        {
                            //word默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                        }
                    }
                    else if (extension.Equals(".grd"))
                    {
                        //exce预览图
                        newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                        if (File.Exists(newImgFile))
                        {
                            bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                        }
                        else
                        {
                            //exce默认图
                            bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                        }
                    }
                    else
                    {
                        // As in OnDisplayPic, other extensions are rescaled from the source file
                        // itself and saved under unique_identifier plus that extension.
                        bitmap = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + extension);
                    }

                    if (bitmap == null)
                    {
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception)
                {
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }

            toolTip.SetToolTip(picLabel, ct.file_path);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = bitmap;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示声音缩略图
        /// </summary>
        /// <param name="imgFile">显示的图片绝对地址</param>
        /// <param name="img">显示的图片</param>
        public void OnDisplayAudio(string imgFile, System.Drawing.Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            System.Drawing.Image bitmap = img;
            // Tag must hold an AudioUnitType; it is used only for the tooltip path, and the
            // extension only for the tag text.
            AudioUnitType ct = (AudioUnitType)this.Tag;
            string extension = System.IO.Path.GetExtension(imgFile);
            extensionLabel.Text = extension.Replace(".", "");
            if (img == null)
            {
                try
                {
                    // Audio has no preview of its own: the shared audio.png icon is read without
                    // rescaling, and nothing is written to the resource folder.
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\audio.png");
                    if (bitmap == null)
                    {
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception)
                {
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }

            toolTip.SetToolTip(picLabel, ct.file_path);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = bitmap;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 显示彩图缩略图
        /// </summary>
        /// <param name="imgFile">显示的图片绝对地址</param>
        /// <param name="img">显示的图片</param>
        public void OnDisplayColorful(string imgFile, System.Drawing.Image img = null)
        {
            picLabel.Text = "";
            OnStopGif();
            System.Drawing.Image bitmap = img;
            PictureColorfulUnitType ct = (PictureColorfulUnitType)this.Tag;
            string extension = System.IO.Path.GetExtension(imgFile);
            extensionLabel.Text = extension.Replace(".", "");
            if (img == null)
            {
                try
                {
                    // Unlike OnDisplayPic, text types never look for a rendered "_0.png" preview
                    // and always show the default file.png.
                    if (extension.Equals(".txf") || extension.Equals(".txs") || extension.Equals(".rtf") || extension.Equals(".rtxt"))
                    {
                        //跑马灯默认图
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\file.png");
                    }
                    else
                    {
                        string newImgFile;
                        if (extension.Equals(".docx") || extension.Equals(".doc") || extension.Equals(".rtfx"))
                        {
                            //word图片
                            newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                            if (File.Exists(newImgFile))
                            {
                                bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                            }
                            else
                            {
                                //word默认图
                                bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\word.png");
                            }
                        }
                        else if (extension.Equals(".grd"))
                        {
                            //exce预览图
                            newImgFile = Path.GetDirectoryName(imgFile) + "\\" + Path.GetFileNameWithoutExtension(imgFile) + "_0.png";
                            if (File.Exists(newImgFile))
                            {
                                bitmap = ReadImageFile(newImgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + ".png");
                            }
                            else
                            {
                                //exce默认图
                                bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\excel.png");
                            }
                        }
                        else
                        {
                            bitmap = ReadImageFile(imgFile, true, GobalData.ProjectPath + GobalData.projectResourcePicPath + ct.unique_identifier + extension);
                        }
                    }

                    if (bitmap == null)
                    {
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception)
                {
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }
            }

            // This unit type's tooltip comes from its file member rather than file_path.
            toolTip.SetToolTip(picLabel, ct.file);
            picLabel.Width = 120;
            picLabel.Height = 80;
            picLabel.Image = bitmap;
            picLabel.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 开始执行动态图标
        /// </summary>
        public void OnStartGif(string imgFile)
        {
            try
            {
                // Docking to Fill lets the label take the tile's whole area; the outer try
                // swallows any exception, so a failure leaves the tile as far as it got.
                picLabel.Dock = DockStyle.Fill;
                picLabel.Text = "";
                OnStopGif();
                System.Drawing.Image bitmap = null;
                string fileName = "";
                string toolTipText = "";
                // The unit in Tag only chooses the name shown in the extension tag and the
                // tooltip; the image itself always comes from imgFile. A Tag of any other type
                // leaves both strings empty.
                if (this.Tag is VideoUnitType)
                {
                    VideoUnitType ct = (VideoUnitType)this.Tag;
                    fileName = ct.src_file_path;
                    toolTipText = fileName;
                }
                else if (this.Tag is NvrUnitType)
                {
                    NvrUnitType vnv = (NvrUnitType)this.Tag;
                    // For an NvrUnitType the name is built from unique_identifier with ".gif"
                    // under the resource picture folder, so the extension tag reads "gif".
                    fileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + vnv.unique_identifier + ".gif";
                    toolTipText = vnv.name;
                }

                try
                {
                    string extension = System.IO.Path.GetExtension(fileName);
                    extensionLabel.Text = extension.Replace(".", "");
                    // imgFile is read as is, without rescaling or saving a copy.
                    bitmap = ReadImageFile(imgFile);
                    if (bitmap == null)
                    {
                        bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                    }
                }
                catch (Exception)
                {
                    bitmap = ReadImageFile(GobalData.ProjectPath + "\\image\\loading.gif");
                }

                toolTip.SetToolTip(picLabel, toolTipText);
                // The second call replaces the first, so an NvrUnitType tile's tooltip shows the
                // built .gif path, not its name.
                if (this.Tag is NvrUnitType)
                {
                    toolTip.SetToolTip(picLabel, fileName);
                }
                picLabel.Width = 120;
                // Height is 40 here rather than the 80 used by the OnDisplay methods.
                picLabel.Height = 40;
                picLabel.Image = bitmap;
                picLabel.ImageAlign = ContentAlignment.MiddleCenter;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 停止执行动态图标
        /// </summary>
        public void OnStopGif()
        {
            // The image is taken off the label before it is disposed, so the label never paints a
            // disposed image.
            if (picLabel.Image != null)
            {
                Image oldImage = picLabel.Image;
                picLabel.Image = null;
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// 更新播放进度
        /// </summary>
        /// <param name="prg"></param>
        public void OnUpdateProgress(int prg)
        {
            // The bar keeps the default 0 to 100 range, and Value throws outside it, so prg must
            // stay within it: 40 shows the bar at 40, 100 fills it and hides it at once, 150
            // throws before the hide is reached.
            convertProgressBar.Visible = true;
            convertProgressBar.Value = prg;
            if (prg >= 100)
            {
                convertProgressBar.Visible = false;
            }
        }

        /// <summary>
        /// 停止更新播放进度
        /// </summary>
        public void OnCancelUpdateProgress()
        {
            // Hides the bar and zeroes it, so the next OnUpdateProgress starts from an empty bar.
            convertProgressBar.Visible = false;
            convertProgressBar.Value = 0;
        }

        /// <summary>
        /// 启用勾选图标
        /// </summary>
        /// <param name="statu"></param>
        public void OnDisableCheckState(bool statu)
        {
            // true shows the check icon and sets IsSelected; false hides the icon and clears the
            // flag. Clicks call it with true for every unit type except VideoUnitType and
            // NvrUnitType.
            IsSelected = statu;
            selectPictureBox.Visible = statu;
        }

        /// <summary>
        /// 钩选变化状态事件
        /// </summary>
        private void OnCheckChange(object sender, EventArgs e)
        {
            // Fills the progress bar without making it visible.
            convertProgressBar.Value = 100;
        }


        /// <summary>
        /// 选择单元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnClick(object sender, EventArgs e)
        {
            try
            {
                // Each unit type posts SendMeg to SendMegHandle with TableOrder and a pointer to
                // an unmanaged ANSI copy of its unique_identifier made by
                // Marshal.StringToHGlobalAnsi; a Tag of any other type posts nothing, and any
                // exception is swallowed.
                if (this.Tag is VideoUnitType)
                {
                    VideoUnitType ct = (VideoUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is PictureUnitType)
                {
                    // Picture, dynamic, audio and colourful units mark the tile selected before
                    // posting; video and NvrUnitType tiles post without changing the check icon.
                    OnDisableCheckState(true);
                    PictureUnitType ct = (PictureUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is DynamicUnitType)
                {
                    OnDisableCheckState(true);
                    DynamicUnitType ct = (DynamicUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is AudioUnitType)
                {
                    OnDisableCheckState(true);
                    AudioUnitType ct = (AudioUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is PictureColorfulUnitType)
                {
                    OnDisableCheckState(true);
                    PictureColorfulUnitType ct = (PictureColorfulUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is NvrUnitType)
                {
                    NvrUnitType vnu = (NvrUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMeg, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(vnu.unique_identifier));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示单元
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDobleClick(object sender, EventArgs e)
        {
            try
            {
                // Same message layout as OnClick but with SendMegDouble; DynamicUnitType and
                // AudioUnitType have no branch here, so double-clicking those tiles posts no
                // SendMegDouble message.
                if (this.Tag is VideoUnitType)
                {
                    VideoUnitType ct = (VideoUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is PictureUnitType)
                {
                    OnDisableCheckState(true);
                    PictureUnitType ct = (PictureUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is PictureColorfulUnitType)
                {
                    OnDisableCheckState(true);
                    PictureColorfulUnitType ct = (PictureColorfulUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(ct.unique_identifier));
                }
                else if (this.Tag is NvrUnitType)
                {
                    NvrUnitType vnu = (NvrUnitType)this.Tag;
                    Win32API.PostMessage(SendMegHandle, SendMegDouble, (uint)TableOrder,
                      Marshal.StringToHGlobalAnsi(vnu.unique_identifier));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both mouse handlers are wired to picLabel in the designer but do nothing, so hovering
        /// over and leaving the tile have no effect.
        /// </summary>
        void OnMouseLeave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        private void OnMouseHover(object sender, EventArgs e)
        {
        }

        private void OnRight(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 释放动画控件
        /// </summary>
        public new void Dispose()
        {
            // Declared with new, it runs only through a reference typed as this control; calls
            // through Control or IDisposable reach the base Dispose instead. It releases only the
            // current thumbnail and ignores errors.
            try
            {
                OnStopGif();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 读取图片流
        /// </summary>
        /// <param name="path">图片地址</param>
        /// <param name="resetSize">调整图片尺寸、生成新图片</param>
        /// <param name="savePath">要保存的新位置</param>
        /// <returns></returns>
        public Image ReadImageFile(string path, bool resetSize = false, string savePath = "")
        {
            try
            {
                // Reading all bytes and closing the stream before decoding means the source file
                // is not held open while the returned image is in use.
                FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                int byteLength = (int)fs.Length;
                byte[] fileBytes = new byte[byteLength];
                fs.Read(fileBytes, 0, byteLength);
                fs.Close();
                //文件流转图片对象
                Image image = Image.FromStream(new MemoryStream(fileBytes));
                // Without resetSize the decoded image is returned directly and savePath is
                // ignored.
                if (resetSize && image != null)
                {
                    Color color = Color.FromArgb(0, 255, 255, 255);
                    Image newImg = GobalData.ImgUtils.ZoomPicture1(image, 120, 80, color); //根据源文的宽高重新调整成120(宽)*80(高)的图片

                    //将图片Image对象写成文件
                    ImageCodecInfo info = UtiltsHelper.GetEncoderInfo("image/jpeg"); //设置保存格式为JPEG
                    System.Drawing.Imaging.Encoder myEncoder1 = System.Drawing.Imaging.Encoder.Quality;
                    EncoderParameters myEncoderParameters = new EncoderParameters(1); //保存图片设置项，初始化一个存储项
                    EncoderParameter myEncoderParameter1 = new EncoderParameter(myEncoder1, 90L); //创建一个保存格式参数
                    myEncoderParameters.Param[0] = myEncoderParameter1; //将保存格式参数赋值给保存对象
                    // Backslashes become the platform separator for the save, and the file is
                    // JPEG-encoded at quality 90 whatever extension savePath has; a missing folder
                    // or other save failure ends in the catch and returns null.
                    newImg.Save(savePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), info, myEncoderParameters); //写图片文件，保存图片(系统自动创建文件)

                    //销毁被使用的Image对象
                    if (newImg != null)
                    {
                        newImg.Dispose();
                        newImg = null;
                    }
                    // Both images are disposed and image is set to null so that the final return
                    // decodes the saved copy instead.
                    if (image != null)
                    {
                        image.Dispose();
                        image = null;
                    }

                    //重新读取系统生成的图片
                    fs = new FileStream(savePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    byteLength = (int)fs.Length;
                    fileBytes = new byte[byteLength];
                    fs.Read(fileBytes, 0, byteLength);
                    fs.Close();
                }

                // image is non-null only without resetSize; with resetSize, the bytes of the saved
                // copy are decoded here, so the result comes from savePath rather than from the
                // rescaled image object.
                return image ?? Image.FromStream(new MemoryStream(fileBytes));
            }
            catch (Exception)
            {
                // Every error, from a missing file to an unreadable image or a failed save,
                // returns null instead of throwing; the display methods replace null with
                // loading.gif.
                return null;
            }
        }

    }
}
