namespace LedshowYQ.PopView
{
    using CCWin;
    using CCWin.SkinControl;
    using GNU.Gettext.WinForms;
    using LedshowYQ.Model;
    using LedshowYQ.UtilsView;
    using LedshowYQ.Utils;
    using Alrerel.Utils.Helper;
    using Alrerel.TextEdit;
    using System;
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using log4net;
    using System.Reflection;
using Ledshow.Controller;

    public partial class PictureView1 : UserControl
    {
        /// <summary>
        /// 日志对象
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 选择图片或动画文件回调事件，内容放置滚动窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void OnOpenFile(object sender, EventArgs e)
        {
            // picPath is overwritten with each file's source path as the loop advances.
            string picPath = "";
            try
            {
                // Starts empty so the variable is defined even when the dialog is cancelled; it is
                // filled only when the user confirms.
                string[] fileNames = new string[0];
                //创建并设置打开文件对话框
                OpenFileDialog openDlg = new OpenFileDialog();
                // The dialog offers a single combined entry. The loop below chooses a handler by
                // each file's extension, and any extension without its own branch falls to the
                // image branch.
                openDlg.Filter = "图像文件(*.jpg;*.jpeg;*.png;*.bmp;*.doc;*.docx;*.xlsx;*.xls;*.rtf;*.rtxt)|*.jpg;*.jpeg;*.png;*.bmp;*.DOC;*.DOCX;*.XLSX;*.XLS;*.rtf;*.rtxt";
                //打开对话框允许用户选择多个文件
                openDlg.Multiselect = true;
                // Holds the LedScreen index returned by the most recent AddPicItem or AddTxtItem
                // call; after the loop it decides which item gets focus. If no call was made it
                // stays 0, so item 0 is focused.
                int addNewIndex = 0;
                // Hidden up front; it is shown again only if the item selected after the loop is
                // an Excel file.
                colorToolStripButton.Visible = false;
                //判断对话框返回值是否为OK
                if (openDlg.ShowDialog() == DialogResult.OK)
                {
                    //获得被选中文件的文件名数组
                    fileNames = openDlg.FileNames;
                    //是否对后面的照片作为相同的显示效果
                    bool spesonalUpdate = false;
                    // Each file is handled completely (model, tree, panel and LedScreen) before
                    // the next one. A break in a branch ends the whole batch but keeps the files
                    // already added, and a continue skips only the current file.
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        //更改标识
                        updating = true;
                        // Each file gets a fresh guid. file is the device-side name "/share/" +
                        // guid + extension, e.g. guid abc with ".png" gives "/share/abc.png".
                        // file_path is where the content lives on this computer and is replaced
                        // below for rtf, rtxt and ppt sources.
                        Alrerel.Xml.PictureUnitType picType = new Alrerel.Xml.PictureUnitType();
                        //设置照片Unit标识
                        picType.unique_identifier = GlobalHelper.OnCreateGuid();
                        string fileExt = Path.GetExtension(openDlg.FileNames[i]);
                        picType.file = "/share/" + picType.unique_identifier + fileExt;
                        picType.file_path = openDlg.FileNames[i];
                        // order is 1-based. With 3 units already present, the new one gets 4;
                        // because Items.Add runs later in the same pass, each file in the batch
                        // gets the next number.
                        picType.order = pictureType.Items.Count() + 1;
                        picType.stay_time = (int)numUpDownStayTime.Value;
                        picPath = picType.file_path;
                        // This comparison is case-sensitive. LedPadLib.NewRtf writes the source
                        // into a new .rtfx file in the project resource folder under its own guid,
                        // and file_path is set to that absolute path. bg_transparency 0 marks an
                        // opaque background.
                        if (fileExt.Equals(".rtf") || fileExt.Equals(".rtfx"))
                        {
                            picType.bg_transparency = 0;
                            picType.file_path = GobalData.ProjectPath + GobalData.projectResourcePicPath + GlobalHelper.OnCreateGuid() + ".rtfx";
                            // Collapses doubled backslashes to single ones before the path is
                            // passed on.
                            string FilePath = openDlg.FileNames[i].Replace("\\\\", "\\");
                            LedPadLib.NewRtf(FilePath, picType.file_path);
                        }
                        else if (fileExt.Equals(".rtxt"))
                        {
                            // rtxt files are copied into the resource folder under a name from
                            // GetTxfName, and file_path keeps only the relative form. The project
                            // path is prepended again whenever the file goes to LedScreen.
                            // File.Copy without overwrite throws if the target exists, and the
                            // outer catch then ends the import.
                            picType.bg_transparency = 1;
                            string FilePath = openDlg.FileNames[i].Replace("\\\\", "\\");
                            string PathDir = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                            string fileRelPath = GobalData.projectResourcePicPath + this.GetTxfName(PathDir, "rtxt");
                            picType.file_path = fileRelPath;
                            File.Copy(FilePath, GobalData.ProjectPath + fileRelPath);
                        }
                        else if (fileExt.ToLower().Equals(".doc") || fileExt.ToLower().Equals(".docx"))
                        {
                            //判断是否安装office
                            try
                            {
                                // Starting and quitting a PowerPoint Application only probes
                                // whether Office automation can start. Any exception goes to the
                                // catch, which logs, warns and breaks out of the loop. On success
                                // the main form stays disabled until a later branch or the end of
                                // the method enables it.
                                Microsoft.Office.Interop.PowerPoint.Application TestApp = new Microsoft.Office.Interop.PowerPoint.Application();
                                TestApp.Quit();
                                MessageBox.Show(GobalData.allcatalog.GetString("Please make sure that the office in the computer is authorized by genuine, non-genuine authorized will affect the conversion efficiency!"));
                                GobalData.MainForm.Enabled = false;
                            }
                            catch (Exception ex)
                            {
                                logger.ErrorFormat("Check office >> ERROR>{0:s}", ex.Message);
                                MessageBox.Show(GobalData.allcatalog.GetString("Please install genuine office!"));
                                break;
                            }
                            // Word files are rendered by OnWord2Image2 at the window's width and
                            // height under the unit's guid. A positive return value is stored in
                            // the window's icon_h; zero or less skips this file. The later
                            // LedScreen step reads the image named guid + "1.png" from the
                            // resource folder.
                            picType.bg_transparency = 1;
                            picType.file_path = openDlg.FileNames[i].Replace("\\\\", "\\");
                            int createpichei = OnWord2Image2(picType.file_path, pictureType.w, pictureType.h, picType.unique_identifier);
                            if (createpichei > 0)
                            {
                                pictureType.icon_h = createpichei;
                            }
                            else
                                continue;
                        }
                        else if (fileExt.ToLower().Equals(".ppt") || fileExt.ToLower().Equals(".pptx"))
                        {
                            //判断是否安装office
                            try
                            {
                                // Same Office probe as the Word branch; a failure here also ends
                                // the whole batch.
                                Microsoft.Office.Interop.PowerPoint.Application TestApp = new Microsoft.Office.Interop.PowerPoint.Application();
                                TestApp.Quit();
                                MessageBox.Show(GobalData.allcatalog.GetString("Please make sure that the office in the computer is authorized by genuine, non-genuine authorized will affect the conversion efficiency!"));
                                GobalData.MainForm.Enabled = false;
                            }
                            catch (Exception ex)
                            {
                                logger.ErrorFormat("Check office >> ERROR>{0:s}", ex.Message);
                                MessageBox.Show(GobalData.allcatalog.GetString("Please install genuine office!"));
                                break;
                            }
                            // The presentation is copied into the resource folder under a
                            // GetTxfName name built from the extension without its dot, e.g.
                            // ".pptx" gives "pptx". Its first slide is exported later for the
                            // preview.
                            picType.bg_transparency = 1;
                            string PathDir = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                            string fileRelPath = GobalData.projectResourcePicPath + this.GetTxfName(PathDir, fileExt.Replace(".", ""));
                            picType.file_path = fileRelPath;
                            string FilePath = openDlg.FileNames[i].Replace("\\\\", "\\");
                            File.Copy(FilePath, GobalData.ProjectPath + fileRelPath);
                        }
                        else if (fileExt.ToLower().Equals(".xlsx") || fileExt.ToLower().Equals(".xls"))
                        {
                            // Excel checks use the native GetOfficeState call instead of starting
                            // an Office application.
                            logger.InfoFormat("add excel >> {0:s}", DateTime.Now.ToString("hh:mm:ss"));
                            YBObjectPreview.YBConvert.PofficeInfo officeInfo = new YBObjectPreview.YBConvert.PofficeInfo { vers = Marshal.StringToHGlobalUni(""), usestate = false, errorstr = Marshal.StringToHGlobalUni(""), usestyle = 0 };
                            try
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Please make sure that the office in the computer is authorized by genuine, non-genuine authorized will affect the conversion efficiency!"));
                                // An unmanaged block the size of PofficeInfo is passed to
                                // GetOfficeState to fill. PtrToStructure copies it back into the
                                // managed struct and the block is freed; the strings inside the
                                // struct are pointers that are read after the try.
                                IntPtr office = Marshal.AllocHGlobal(Marshal.SizeOf(officeInfo));
                                YBObjectPreview.YBConvert.GetOfficeState(office);
                                officeInfo = (YBObjectPreview.YBConvert.PofficeInfo)Marshal.PtrToStructure(office, typeof(YBObjectPreview.YBConvert.PofficeInfo));
                                Marshal.FreeHGlobal(office);
                                GobalData.MainForm.Enabled = false;
                            }
                            catch (Exception ex)
                            {
                                logger.ErrorFormat("Check office >> ERROR>{0:s}", ex.Message);
                                MessageBox.Show(GobalData.allcatalog.GetString("Please install genuine office!"));
                                break;
                            }
                            // vers and errorstr are read as UTF-16 strings from the pointers the
                            // native call filled in.
                            string vers = Marshal.PtrToStringUni(officeInfo.vers);//office 版本
                            string errorstr = Marshal.PtrToStringUni(officeInfo.errorstr);//缺少插件
                            bool usestate = officeInfo.usestate;//是否完全安装
                            int usestyle = officeInfo.usestyle;//是否转换成功过图片
                            // If Office is not reported as fully installed, errorstr is appended
                            // to the warning and the batch stops.
                            if (usestate)
                            {
                                logger.InfoFormat("Check office >> version>{0:s}", vers);
                            }
                            else
                            {
                                MessageBox.Show(GobalData.allcatalog.GetString("Please install genuine office!") + errorstr);
                                break;
                            }
                            // No conversion happens here; OnExcelConvertPic produces the images
                            // after the unit is registered.
                            picType.bg_transparency = 1;
                        }
                        else
                        {
                            // Any other extension is treated as an image with an opaque
                            // background. ReadImageFile loads it only to check its size, and the
                            // image is disposed right after.
                            picType.bg_transparency = 0;
                            Image imageFile = FormPublicMethod.ReadImageFile(picType.file_path, false, "");
                            if (imageFile != null)
                            {
                                // Images over 8,294,400 pixels trigger a prompt once per batch;
                                // for example, 4000*3000 = 12,000,000 prompts. OK sets
                                // spesonalUpdate so later large images in the same batch pass
                                // without asking, and Cancel skips only this file.
                                if (imageFile.Width * imageFile.Height > 8294400 && !spesonalUpdate)
                                {
                                    if (MessageBox.Show(this, string.Format(GobalData.allcatalog.GetString("Current picture resolution {0}*{1}, after loading the program may appear carton, continue?"), imageFile.Width, imageFile.Height), GobalData.allcatalog.GetString("Prompt"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                                    { spesonalUpdate = true; }
                                    else
                                        continue;
                                }
                                imageFile.Dispose();
                                imageFile = null;
                            }
                            else
                            {
                                // A null result means the image could not be read. The rest of
                                // the batch is skipped, and files already added are kept.
                                MessageBox.Show(GobalData.allcatalog.GetString("Picture is too big! Please convert! Path: ") + picType.file_path);
                                updating = false;
                                break;
                            }
                            // GIFs (case-sensitive match) get file_type 1 and a speed list rebuilt
                            // with InitDisplaySpeed(500) with index 99 selected, so display_speed
                            // becomes 100 below. The effect list is locked at index 1. Under
                            // Protocol_Second stay time is editable and speed locked; other
                            // protocols reverse this.
                            if (fileExt == ".gif")
                            {
                                InitDisplaySpeed(500);
                                numUpDownDisplaySpeed.SelectedIndex = 99;
                                picType.file_type = 1;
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
                                cmbDisplayEffects.SelectedIndex = 1;
                            }
                            else
                            {
                                // Under Protocol_Second the speed list depends on the selected
                                // effect. Effects 3–6 and 44–47 get 4 speeds with index 1
                                // selected, giving display_speed 2; other effects get 16 speeds
                                // with index 15, giving 16. Other protocols get 16 speeds with
                                // index 0, giving display_speed 1.
                                if (screenInfo.Obj.potocol_version == (int)Protocol_G2.Protocol_Second)
                                {
                                    picType.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                                    if ((picType.display_effects >= 3 && picType.display_effects <= 6) || (picType.display_effects >= 44 && picType.display_effects <= 47))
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
                                cmbDisplayEffects.Enabled = true;
                                this.numUpDownStayTime.Enabled = true;
                            }
                        }
                        // The checkbox mirrors the unit's transparency. InitDisplayEffects then
                        // rebuilds the effect list for that background and device type, so
                        // display_effects is read again at the next step and may differ from the
                        // value set in the image branch.
                        this.checkBoxBackground.Checked = picType.bg_transparency == 1;
                        // Read after the branches above have set the speed list, so the stored
                        // speed is selected index + 1.
                        picType.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;

                        this.InitDisplayEffects(!this.checkBoxBackground.Checked, this.screenInfo.Obj.device_type);
                        picType.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                        // The unit is joined to the tree, the model list and the thumbnail panel
                        // in that order. After that, updating is cleared and the project is marked
                        // unsaved, before the unit is registered with LedScreen.
                        PictureUnitNode pictureItemNode = new PictureUnitNode(picType);
                        pictureItemNode.Parent = pictureNode;
                        pictureNode.Children.Add(pictureItemNode);
                        pictureType.Items.Add(picType);
                        this.OnAddDisplayControl(picType, true);
                        updating = false;
                        GobalData.MainForm.programSaved = false;
                        // For protocols other than Protocol_Second, LedScreen receives speed 15 +
                        // index + 1; for example, index 0 gives 16 and index 15 gives 31.
                        if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                        {
                            #region 4k及以下的2.5没有备屏操作，图片窗口显示点击操作
                            // rtxt paths are stored relative, so the project path is prepended.
                            // rtf and rtfx paths were already made absolute above.
                            if (fileExt.Equals(".rtfx") || fileExt.Equals(".rtf") || fileExt.Equals(".rtxt"))
                            {
                                logger.Info("Add txt item");
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddTxtItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , fileExt.Equals(".rtxt") ? GobalData.ProjectPath + picType.file_path : picType.file_path
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , (15 + numUpDownDisplaySpeed.SelectedIndex + 1), (int)numUpDownStayTime.Value
                                    , 1, picType.bg_transparency, 0, 0, 0, 0f);
                                this.checkBoxBackground.Checked = picType.bg_transparency == 1;
                            }
                            else if (fileExt.ToLower().Equals(".ppt") || fileExt.ToLower().Equals(".pptx"))
                            {
                                // An empty result from OnCheckFileExist skips LedScreen
                                // registration for this file. The unit has already been added to
                                // the model and the panel.
                                string tempPath = UtiltsHelper.OnCheckFileExist(picType.file_path);
                                if (string.IsNullOrEmpty(tempPath))
                                    continue;
                                GobalData.MainForm.Enabled = false;
                                GobalData.MainForm.statusInfoLabel.Text = GobalData.allcatalog.GetString("Please wait,Initialize directory information ...");
                                // pptApp and ppt are fields of the control. The presentation is
                                // opened writable and without a window. Interop slides are
                                // 1-based, so Slides[1] is the first slide, exported as a PNG at
                                // the window size to guid + "page1.png" for the preview.
                                pptApp = new Microsoft.Office.Interop.PowerPoint.Application();
                                ppt = pptApp.Presentations.Open(tempPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                                if (ppt.Slides.Count > 0)
                                {
                                    string firstFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + picType.unique_identifier + "page1.png";
                                    ppt.Slides[1].Export(firstFileName, "png", pictureType.w, pictureType.h);
                                    logger.Info("Add pic item");
                                    addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier
                                        , this.pictureNode.Obj.unique_identifier, firstFileName
                                        , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                        , (15 + numUpDownDisplaySpeed.SelectedIndex + 1)
                                        , (int)numUpDownStayTime.Value);
                                }
                                // Close and Quit release PowerPoint. The two one-second sleeps
                                // around GC.Collect block the UI thread for about two seconds per
                                // presentation before the form is enabled again.
                                ppt.Close();
                                pptApp.Quit();
                                Thread.Sleep(1000);
                                System.GC.Collect();
                                Thread.Sleep(1000);
                                GobalData.MainForm.Enabled = true;
                            }
                            else if (fileExt.ToLower().Equals(".xlsx") || fileExt.ToLower().Equals(".xls"))
                            {
                                // OnExcelConvertPic writes the sheet images, and the preview uses
                                // guid + "_1.png". This name pattern differs from Word's guid +
                                // "1.png" and the slide's guid + "page1.png".
                                GobalData.MainForm.Enabled = false;
                                this.OnExcelConvertPic(picType);
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\"
                                    + picType.unique_identifier + "_1.png"
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , (15 + numUpDownDisplaySpeed.SelectedIndex + 1)
                                    , (int)numUpDownStayTime.Value);
                                GobalData.MainForm.Enabled = true;
                            }
                            else if (fileExt.ToLower().Equals(".doc") || fileExt.ToLower().Equals(".docx"))
                            {
                                GobalData.MainForm.Enabled = false;
                                // Uses the first page image that OnWord2Image2 wrote during
                                // preparation.
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\"
                                    + picType.unique_identifier + "1.png"
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , (15 + numUpDownDisplaySpeed.SelectedIndex + 1)
                                    , (int)numUpDownStayTime.Value);
                                GobalData.MainForm.Enabled = true;
                            }
                            else
                            {
                                logger.Info("Add pic item");
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , picType.file_path
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , (15 + numUpDownDisplaySpeed.SelectedIndex + 1)
                                    , (int)numUpDownStayTime.Value);
                                // Plain images are always opaque, so the background checkbox is
                                // cleared after registration.
                                this.checkBoxBackground.Checked = false;
                            }
                            #endregion
                        }
                        else
                        {
                            #region 备屏操作
                            // Under Protocol_Second the speed starts as index + 1. For effects 3–6
                            // and 44–47, display_speed 1 to 4 maps to 14 to 17; for example,
                            // display_speed 2 becomes 15. Other values keep index + 1, and a GIF
                            // always gets 1.
                            int displaySpeed = numUpDownDisplaySpeed.SelectedIndex + 1; //快速播出
                            if (
                                (picType.display_effects >= 3 && picType.display_effects <= 6)
                                || (picType.display_effects >= 44 && picType.display_effects <= 47)
                                )
                            {
                                if (picType.display_speed == 1)
                                {
                                    displaySpeed = 14;
                                }
                                else if (picType.display_speed == 2)
                                {
                                    displaySpeed = 15;
                                }
                                else if (picType.display_speed == 3)
                                {
                                    displaySpeed = 16;
                                }
                                else if (picType.display_speed == 4)
                                {
                                    displaySpeed = 17;
                                }
                            }
                            if (fileExt == ".gif")
                            {
                                displaySpeed = 1;
                            }
                            // rtf and rtfx units already hold an absolute file_path, while the
                            // rtxt branch below must prepend the project path.
                            if (fileExt.Equals(".rtfx") || fileExt.Equals(".rtf"))
                            {
                                logger.Info("Add txt item");
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddTxtItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , picType.file_path
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , displaySpeed, (int)numUpDownStayTime.Value
                                    , 1, picType.bg_transparency, 0, 0, 0, 0f);
                            }
                            else if (fileExt.Equals(".rtxt"))
                            {
                                logger.Info("Add txt item");
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddTxtItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , GobalData.ProjectPath + picType.file_path
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , displaySpeed, (int)numUpDownStayTime.Value
                                    , 1, picType.bg_transparency, 0, 0, 0, 0f);
                            }
                            else if (fileExt.ToLower().Equals(".ppt") || fileExt.ToLower().Equals(".pptx"))
                            {
                                string tempPath = UtiltsHelper.OnCheckFileExist(picType.file_path);
                                if (string.IsNullOrEmpty(tempPath))
                                    continue;
                                // Same first-slide export as the other protocol branch, but with
                                // local COM objects instead of the pptApp and ppt fields, followed
                                // by the same release pause.
                                Microsoft.Office.Interop.PowerPoint.Application TestApp = new Microsoft.Office.Interop.PowerPoint.Application();
                                Microsoft.Office.Interop.PowerPoint.Presentation temppresentation = TestApp.Presentations.Open(tempPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                                if (temppresentation.Slides.Count > 0)
                                {
                                    string firstFileName = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + picType.unique_identifier + "page1.png";
                                    temppresentation.Slides[1].Export(firstFileName, "png", pictureType.w, pictureType.h);
                                    logger.Info("Add pic item");
                                    addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey, this.pin.Obj.unique_identifier
                                        , this.pictureNode.Obj.unique_identifier, firstFileName
                                        , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                        , displaySpeed, (int)numUpDownStayTime.Value);
                                }
                                temppresentation.Close();
                                TestApp.Quit();
                                Thread.Sleep(1000);
                                System.GC.Collect();
                                Thread.Sleep(1000);
                                GobalData.MainForm.Enabled = true;
                            }
                            else if (fileExt.ToLower().Equals(".xlsx") || fileExt.ToLower().Equals(".xls"))
                            {
                                // Conversion runs first so that guid + "_1.png" exists when
                                // LedScreen loads it.
                                this.OnExcelConvertPic(picType);
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\"
                                    + picType.unique_identifier + "_1.png"
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , displaySpeed
                                    , (int)numUpDownStayTime.Value);
                                // Clears the status bar progress and text before enabling the main
                                // form.
                                GobalData.MainForm.statusTotalProgress.Value = 0;
                                GobalData.MainForm.statusInfoLabel.Text = "";
                                GobalData.MainForm.Enabled = true;
                            }
                            else if (fileExt.ToLower().Equals(".doc") || fileExt.ToLower().Equals(".docx"))
                            {
                                // Reads the first page image rendered by OnWord2Image2 in the
                                // preparation step.
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\"
                                    + picType.unique_identifier + "1.png"
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , displaySpeed
                                    , (int)numUpDownStayTime.Value);
                                GobalData.MainForm.Enabled = true;
                            }
                            else
                            {
                                logger.Info("Add pic item");
                                addNewIndex = Alrerel.DynamicallyPre.LedScreen.AddPicItem(this.screenInfo.DisplayKey
                                    , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                                    , picType.file_path
                                    , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                                    , displaySpeed
                                    , (int)numUpDownStayTime.Value);
                            }
                            #endregion
                        }
                    }
                    //选中最后插入的新图片
                    if (this.pictruePanel.Controls.Count > 0)
                    {
                        // selectedIndex still points at the previously selected thumbnail. It is
                        // unchecked and the list box selection is set to it; then LedScreen focus
                        // moves to addNewIndex and that thumbnail is checked. This relies on the
                        // panel's control order matching LedScreen item indexes.
                        PreviewTableUserControl pictureControl = (PreviewTableUserControl)this.pictruePanel.Controls[selectedIndex];
                        pictureControl.OnDisableCheckState(false);
                        this.picListBox.SelectedIndex = selectedIndex;
                        logger.Info("set focus item");
                        Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, addNewIndex);
                        pictureControl = (PreviewTableUserControl)this.pictruePanel.Controls[addNewIndex];
                        pictureControl.OnDisableCheckState(true);
                        this.selectedIndex = addNewIndex;
                        this.updating = false;
                        // The thumbnail's Tag holds its unit. The extension of file_path decides
                        // whether the Excel color button appears, and OnSelectedChange uses the
                        // guid to update the rest of the view.
                        Alrerel.Xml.PictureUnitType picChangeUnitType = (Alrerel.Xml.PictureUnitType)pictureControl.Tag;
                        string picChangeUnitTypetreamer = Path.GetExtension(picChangeUnitType.file_path);
                        if (picChangeUnitTypetreamer.ToLower().Equals(".xlsx") || picChangeUnitTypetreamer.ToLower().Equals(".xls"))
                        {
                            colorToolStripButton.Visible = true;
                        }
                        OnSelectedChange(picChangeUnitType.unique_identifier);
                    }
                    // Only reached when the dialog returned OK; a cancelled dialog leaves the
                    // saved state unchanged.
                    GobalData.MainForm.programSaved = false;
                }
                // Runs on both OK and cancel, so any branch that left the main form disabled is
                // recovered here.
                GobalData.MainForm.Enabled = true;
            }
            catch (Exception ex)
            {
                // Only the message is logged. Files processed before the exception remain in the
                // model, tree and panel.
                logger.ErrorFormat("OnOpenFile >> ERROR>{0:s}", ex.Message);
                GobalData.MainForm.Enabled = true;
                this.updating = false;
            }
        }
        /// <summary>
        /// 创建文字回调事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void OnCreateText(object sender, EventArgs e)
        {
            try
            {
                // GetTxfName picks a name with the "txf" suffix in the resource folder. filename
                // stays relative, and the project path is prepended whenever it goes to LedScreen
                // or the editor.
                string tempPath = GobalData.ProjectPath + GobalData.projectResourcePicPath;
                string filename = GobalData.projectResourcePicPath + this.GetTxfName(tempPath, "txf");
                this.checkBoxBackground.Enabled = true;
                Alrerel.Xml.PictureUnitType picType = new Alrerel.Xml.PictureUnitType();
                //设置照片Unit标识
                picType.unique_identifier = GlobalHelper.OnCreateGuid();
                picType.order = pictureType.Items.Count() + 1;
                // The device-side name uses the suffix returned by GetSuffixName; for example,
                // guid abc with suffix "txf" gives "/share/abc.txf".
                picType.file = "/share/" + picType.unique_identifier + "." + PopViewHelper.GetSuffixName(filename);
                picType.file_path = filename;
                picType.stay_time = (int)numUpDownStayTime.Value;
                // Effect and speed are taken from the controls before any speed list rebuild
                // below, so the stored display_speed reflects the earlier selection.
                picType.display_effects = UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString());
                picType.display_speed = numUpDownDisplaySpeed.SelectedIndex + 1;
                //默认为透明背景
                picType.bg_transparency = 1;
                // Same order as in OnOpenFile: tree, model list, thumbnail panel, then LedScreen.
                PictureUnitNode pictureItemNode = new PictureUnitNode(picType);
                pictureItemNode.Parent = pictureNode;
                pictureNode.Children.Add(pictureItemNode);
                pictureType.Items.Add(picType);
                this.OnAddDisplayControl(picType, true);
                GobalData.MainForm.programSaved = false;
                int currentNewIndex = 0;
                if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                {
                    // For protocols other than Protocol_Second the list is reset to 16 speeds at
                    // index 0, so LedScreen gets 15 + 0 + 1 = 16, while the unit keeps the
                    // display_speed stored above.
                    InitDisplaySpeed(16);
                    numUpDownDisplaySpeed.SelectedIndex = 0;
                    currentNewIndex = Alrerel.DynamicallyPre.LedScreen.AddTxtItem(this.screenInfo.DisplayKey
                        , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                        , GobalData.ProjectPath + filename
                        , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                    , (15 + numUpDownDisplaySpeed.SelectedIndex + 1), (int)numUpDownStayTime.Value
                    , 1, picType.bg_transparency, 0, 0, 0, 0f);
                }
                else
                {
                    // errorCode carries the speed passed to AddTxtItem, starting at index + 1. For
                    // effects 3–6 and 44–47 the list is rebuilt to 4 entries at index 1, and
                    // stored display_speed 1 to 4 maps to 14 to 17; for example, 3 becomes 16.
                    // Higher values keep index + 1.
                    int errorCode = numUpDownDisplaySpeed.SelectedIndex + 1; //快速播出
                    if (
                    (picType.display_effects >= 3 && picType.display_effects <= 6)
                    || (picType.display_effects >= 44 && picType.display_effects <= 47)
                    )
                    {
                        InitDisplaySpeed(4);
                        numUpDownDisplaySpeed.SelectedIndex = 1;
                        if (picType.display_speed == 1)
                        {
                            errorCode = 14;
                        }
                        else if (picType.display_speed == 2)
                        {
                            errorCode = 15;
                        }
                        else if (picType.display_speed == 3)
                        {
                            errorCode = 16;
                        }
                        else if (picType.display_speed == 4)
                        {
                            errorCode = 17;
                        }
                    }
                    currentNewIndex = Alrerel.DynamicallyPre.LedScreen.AddTxtItem(this.screenInfo.DisplayKey
                        , this.pin.Obj.unique_identifier, this.pictureNode.Obj.unique_identifier
                        , GobalData.ProjectPath + filename
                        , UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString())
                        , errorCode, (int)numUpDownStayTime.Value
                        , 1, picType.bg_transparency, 0, 0, 0, 0f);
                }
                // Focuses the new item, then opens the text editor panel on its file at the saved
                // position, sized to the window. RefreshItem redraws the preview after
                // OnPreviewTextPanel returns.
                Alrerel.DynamicallyPre.LedScreen.SetFocusItem(this.screenInfo.DisplayKey, currentNewIndex);
                GobalData.PreviewMethod.OnPreviewTextPanel(1, 0, (int)GobalData.languageTypeEnum,
                    GobalData.ProjectPath + filename,
                    GobalData.AppSoftConfigInfo.SubtitleShowEditFormX, GobalData.AppSoftConfigInfo.SubtitleShowEditFormY,
                    pictureType.w, pictureType.h, GobalData.MainForm);
                Alrerel.DynamicallyPre.LedScreen.RefreshItem(this.screenInfo.DisplayKey);
            }
            catch (Exception ex)
            {
                // On error only updating is reset. A unit already added to the tree, the list or
                // the panel stays there.
                logger.ErrorFormat("OnCreateText >> ERROR>{0:s}", ex.Message);
                this.updating = false;
            }
        }
    }
}
