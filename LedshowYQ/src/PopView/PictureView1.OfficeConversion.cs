/*
 * Handles custom window messages that preview a picture item on the LED screen, and turns Office
 * files into numbered PNG page images in the project's picture resource folder. Excel workbooks
 * are converted either through Excel automation and the clipboard or through the native YBConvert
 * routines. Word documents have four interchangeable converters: Word page metafiles, clipboard
 * copies of a shrinking temporary copy, Aspose rendering, and per-page ranges. The excelApp/excel
 * and wordApp/word fields hold the live COM objects between calls, so a converter first calls the
 * matching OnClose method before it creates a new instance. Helpers at the end pick free numbered
 * file names and release the Office COM objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LedshowYQ.Utils;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using Alrerel.Xml;
using Microsoft.Office.Interop.Word;
using YBObjectPreview;
using Ledshow.Controller;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Aspose.Words;
using Aspose.Words.Saving;
using Application = System.Windows.Forms.Application;


namespace LedshowYQ.PopView
{
    public partial class PictureView1 : UserControl
    {
        /// <summary>
        /// Custom messages carry an ANSI string pointer in LParam or trigger a preview refresh;
        /// every other message goes to the base handler so normal window processing continues.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 1118://预览单行文字播放效果
                    String strShowKey_M = Marshal.PtrToStringAnsi(m.LParam);
                    OnSelectedChange(strShowKey_M, false);
                    break;
                // LParam is read as an ANSI C string and handed to OnDoubleClick unchanged.
                case 1119:
                    string itemInfo = Marshal.PtrToStringAnsi(m.LParam);
                    OnDoubleClick(itemInfo);
                    break;
                // Re-adds the currently selected picture unit to the screen preview, using the
                // first page image of that unit and the effect, speed and stay time shown in the
                // controls.
                case 1328:
                    if (pictureType.Items != null && pictureType.Items.Count > 0)
                    {
                        // selectedIndex must be a valid position in pictureType.Items; only an
                        // empty or null list is guarded against here.
                        PictureUnitType curr = pictureType.Items[selectedIndex];
                        // The screen's current active item is removed first, so the preview shows
                        // only the item added below.
                        LedScreen.RemoveActiveItem(screenInfo.DisplayKey);
                        int index;
                        // Both branches build the same call; they differ only in how the speed
                        // argument is derived.
                        if (screenInfo.Obj.potocol_version != (int)Protocol_G2.Protocol_Second)
                        {
                            uint key = screenInfo.DisplayKey;
                            string programID = pin.Obj.unique_identifier;
                            string ScreenItemID = pictureNode.Obj.unique_identifier;
                            string path = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + curr.unique_identifier + "_1.png";
                            // For older protocols the speed is offset by 15: a speed list index of
                            // 2 gives 15 + 2 + 1 = 18. The effect index comes from the effect's
                            // display name in the combo box.
                            index = LedScreen.AddPicItem(key, programID, ScreenItemID, path, UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0), (15 + numUpDownDisplaySpeed.SelectedIndex + 1), (int)numUpDownStayTime.Value);
                            LedScreen.SetFocusItem(screenInfo.DisplayKey, index);
                        }
                        else
                        {
                            // For Protocol_Second the speed defaults to the list index plus one,
                            // so index 0 gives 1.
                            int dispeed = numUpDownDisplaySpeed.SelectedIndex + 1;
                            // Only effect codes 3 to 6 and 44 to 47 get the remapped speed; all
                            // other effects keep the list value.
                            if (curr.display_effects >= 3 && curr.display_effects <= 6 || curr.display_effects >= 44 && curr.display_effects <= 47)
                            {
                                // Stored speeds 1 to 4 map to 14 to 17, for example display_speed
                                // 3 gives 16; any other stored speed leaves dispeed at the list
                                // value.
                                if (curr.display_speed == 1) dispeed = 14;
                                else if (curr.display_speed == 2) dispeed = 15;
                                else if (curr.display_speed == 3) dispeed = 16;
                                else if (curr.display_speed == 4) dispeed = 17;
                            }
                            uint key = screenInfo.DisplayKey;
                            string programID = pin.Obj.unique_identifier;
                            string ScreenItemID = pictureNode.Obj.unique_identifier;
                            string path = GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + curr.unique_identifier
                                          + "_1.png";
                            index = LedScreen.AddPicItem(key, programID, ScreenItemID, path,
                                UtiltsHelper.OnDisplayEffectNameGetEffectIndex(cmbDisplayEffects.SelectedItem.ToString(), 0),
                                dispeed,
                                (int)numUpDownStayTime.Value);
                            // AddPicItem returns the index of the new item, and that index is what
                            // SetFocusItem selects.
                            LedScreen.SetFocusItem(screenInfo.DisplayKey, index);
                        }
                    }
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        /// <summary>
        /// Renumbers the picture units in list order starting at 1, so three items get orders 1, 2
        /// and 3; any exception is logged and the remaining items keep their old order.
        /// </summary>
        private void OnRefreshOrder()
        {
            try
            {
                for (int i = 0; i < pictureNode.Obj.Items.Count; i++)
                {
                    PictureUnitType pictem = pictureNode.Obj.Items[i];
                    pictem.order = i + 1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnRefreshOrder >> ERROR>{0:s}", ex.Message);
            }
        }
        /// <summary>
        /// Splits each worksheet into pages whose rendered height reaches the picture area height
        /// (pictureType.h) and saves each page as "&lt;id&gt;_&lt;n&gt;.png". Rows are copied to
        /// the clipboard as a bitmap one row at a time, and a page is cut when the bitmap is tall
        /// enough or the last row is reached. It returns false when the file is missing or any step
        /// throws, and true after the workbook is closed.
        /// </summary>
        private bool OnExcelConvertPic(PictureUnitType put)
        {
            try
            {
                // OnCheckFileExist yields an empty or null path when the file cannot be found, and
                // that ends the conversion with false.
                string strPptFilePath = UtiltsHelper.OnCheckFileExist(put.file_path);
                if (String.IsNullOrEmpty(strPptFilePath))
                {
                    return false;
                }
                try
                {
                    // Closes any workbook and Excel instance left in the fields from an earlier
                    // run; a failure there is logged and does not stop this conversion.
                    OnCloseExcel();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnExcelConvertPic >> close excel ERROR>{0:s}", ex.Message);
                }
                object missing = Type.Missing;
                // Creates the application from its COM class id and stores it in excelApp, so
                // OnCloseExcel can later quit it.
                excelApp = (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                excel = excelApp.Application.Workbooks.Open(strPptFilePath, missing, missing, missing, missing, missing,
                    missing, missing, missing, missing, missing, missing, missing, missing, missing);

                try
                {
                    // Each sheet is processed on its own; an empty used range skips the sheet.
                    foreach (Excel.Worksheet sheet in excel.Worksheets)
                    {
                        // UsedRange.Count counts cells, not rows, so dividing by the column count
                        // below gives the row count: 30 cells over 3 columns gives 10 rows.
                        int rowtot = sheet.UsedRange.Count;
                        int columntot = sheet.UsedRange.Columns.Count;
                        if (rowtot <= 0 || columntot <= 0)
                        {
                            continue;
                        }
                        int rowpage = rowtot / columntot;
                        int rowIndex = 1;
                        int hang = 1;

                        // pageNumber, FengChi, tem and psttp are declared inside the sheet loop,
                        // so they start again at 1, false, 1 and "A1" for each sheet.
                        int pageNumber = 1;
                        bool FengChi = false;
                        int tem = 1;
                        string psttp = "A1"; //复制起始位置 excell

                        Byte[] bytes = new byte[1];
                        // The last column letter is the ASCII character at 64 plus the column
                        // count: 3 columns give 67, which is "C", so ranges run from column A to
                        // C.
                        bytes[0] = (byte)Convert.ToInt32((columntot + 64).ToString());
                        String lastColumn = Convert.ToString(System.Text.Encoding.ASCII.GetString(bytes));
                        // hang is the 1-based last row of the range being measured; it grows by
                        // one on each pass.
                        foreach (Excel.Range r in sheet.UsedRange.Rows)
                        {
                            rowIndex = 1; //为每次复制从 sheet的 第一列往后遍历。
                            // Stops the sheet once every used row has been covered.
                            if (hang > rowpage) break;
                            // Until the first page is saved the range always starts at A1; after a
                            // page is cut, FengChi moves the start to the row after the saved
                            // page.
                            if (pageNumber == 1)
                                //如果是s表格的第一次 开始开第一个。  如果已经分裂完成 则是下一个开始。
                                psttp = "A1";
                            else if (FengChi == true) //第二次开始往后，并且出现了分割。
                            {
                                tem = hang;
                                FengChi = false;
                                psttp = "A" + tem;
                            }
                            object Unite = DBNull.Value;
                            // Copies the range from the current start row through row hang onto
                            // the clipboard, and the bitmap read back is used to measure how tall
                            // that range renders.
                            sheet.Range[psttp, lastColumn + hang].Copy(Unite);
                            IDataObject paste = Clipboard.GetDataObject();
                            Bitmap bmp = (Bitmap)paste.GetData(DataFormats.Bitmap);
                            // A missing clipboard bitmap ends work on this sheet.
                            if (bmp == null) break;
                            //为什么是>= 是因为计算机精度的算法 需要减少误差。
                            if (bmp.Height >= pictureType.h || hang >= rowpage)
                            {
                                // The page range is copied once more and that fresh bitmap is the
                                // one saved.
                                Unite = DBNull.Value;
                                sheet.Range[psttp, lastColumn + hang].Copy(Unite);
                                paste = Clipboard.GetDataObject();
                                bmp = (Bitmap)paste.GetData(DataFormats.Bitmap);
                                // Skipping here also skips the hang increment, so the next row of
                                // the loop measures the same range end again.
                                if (bmp == null) continue;

                                // The clipboard bitmap is drawn into a new bitmap of the same size
                                // before saving. Example: with an area height of 100 and rows 20
                                // pixels tall, rows 1 to 5 reach 100 and become page 1 (A1 to C5),
                                // and page 2 starts at A6.
                                Bitmap bt = new Bitmap(bmp.Width, bmp.Height); //这个地方的宽高要传入、
                                Graphics g = Graphics.FromImage(bt);
                                g.DrawImage(bmp, 0, 0);
                                // Pages are written as "<id>_1.png", "<id>_2.png" and so on; pageNumber
                                // runs across all sheets, so numbering does not restart per sheet.
                                bt.Save((String.Format(GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\" + put.unique_identifier + "_" + pageNumber + ".png", Guid.NewGuid())).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                                // icon_h ends up holding the number of the last page written,
                                // which callers read as the page count.
                                pictureType.icon_h = pageNumber;//赋值过来了
                                Clipboard.Clear();
                                bt.Dispose();
                                bmp.Dispose();
                                pageNumber++;
                                // On the last row the split state is cleared; otherwise FengChi
                                // makes the next pass start a new page after this row.
                                if (hang >= rowpage)
                                {
                                    tem = 1;
                                    FengChi = false;
                                }
                                else
                                {
                                    tem = hang; //h1-2
                                    FengChi = true;
                                }
                            }
                            hang++;
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // On a failure while paging, the main form is re-enabled and the workbook and
                    // Excel are closed before returning false, so no instance is left running from
                    // this call.
                    GobalData.MainForm.Enabled = true;
                    excel.Close();
                    excelApp.Quit();
                    System.GC.Collect();
                    logger.ErrorFormat("OnExcelConvertPic >> Save ERROR>{0:s}", ex2.Message);
                    return false;
                }
                // On success the workbook and Excel are closed, and the method then waits two
                // seconds before returning true.
                excel.Close();
                excelApp.Quit();
                Thread.Sleep(1000);
                Thread.Sleep(1000);
                return true;
            }
            catch (Exception ex)
            {
                // This outer handler re-enables the main form and returns false, but it does not
                // close the workbook or Excel.
                logger.ErrorFormat("OnExcelConvertPic >> ERROR>{0:s}", ex.Message);
                GobalData.MainForm.Enabled = true;
                System.GC.Collect();
                return false;
            }
        }
        /// <summary>
        /// Converts a workbook through the native YBConvert routines instead of Excel automation.
        /// It starts a conversion in the slot GobalData.ExcelIndex, polls it until it finishes
        /// while showing progress in the main form's status bar, and stores the resulting page
        /// count in pictureType.icon_h.
        /// </summary>
        private bool OnExcelConvertPic1(PictureUnitType put)
        {
            try
            {
                string strPptFilePath = UtiltsHelper.OnCheckFileExist(put.file_path);
                if (String.IsNullOrEmpty(strPptFilePath))
                {
                    return false;
                }
                YBObjectPreview.YBConvert.PXlsInfo c = new YBConvert.PXlsInfo();
                // The strings are copied to unmanaged memory as UTF-16 because the native struct
                // receives raw pointers.
                c.filename = Marshal.StringToHGlobalUni(strPptFilePath);
                // Colour conversion is switched on only when the color field equals 1.
                c.ConvertColor = (color == 1);
                // The output path is the resource folder plus the unit id; the native side
                // receives the base name and the target area width and height.
                c.outfilename = Marshal.StringToHGlobalUni(GobalData.ProjectPath + GobalData.projectResourcePicPath + "\\\\" + put.unique_identifier);
                c.showmode = 1;
                c.areaw = pictureType.w;
                c.areah = pictureType.h;
                // The struct is copied into a block sized by Marshal.SizeOf, and that pointer is
                // what the native call receives; the block is freed only after the page count has
                // been read.
                IntPtr ipxls = Marshal.AllocHGlobal(Marshal.SizeOf(c));
                Marshal.StructureToPtr(c, ipxls, true);
                int openResult = YBObjectPreview.YBConvert.com_excel_Open_thread(GobalData.ExcelIndex, ipxls);
                GobalData.MainForm.statusTotalProgress.Visible = true;
                // Polls every 100 ms until GetxlsFinish_thread returns non-zero; DoEvents keeps
                // the window painting and the progress value current while the conversion runs.
                while (YBObjectPreview.YBConvert.GetxlsFinish_thread(GobalData.ExcelIndex) == 0)
                {
                    int progress = YBObjectPreview.YBConvert.Getxlsprogress_thread(GobalData.ExcelIndex);
                    GobalData.MainForm.statusTotalProgress.Value = progress;
                    GobalData.MainForm.statusInfoLabel.Text = progress + "%";
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                GobalData.MainForm.statusTotalProgress.Value = 100;
                GobalData.MainForm.statusInfoLabel.Text = 100 + "%";
                int pageCount = YBObjectPreview.YBConvert.GetxlsPagecount_thread(GobalData.ExcelIndex);
                pictureType.icon_h = pageCount;
                Marshal.FreeHGlobal(ipxls);
                GobalData.MainForm.statusTotalProgress.Value = 0;
                GobalData.MainForm.statusInfoLabel.Text = "";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception resets the progress display, re-enables the main form and returns
                // false.
                GobalData.MainForm.statusTotalProgress.Value = 0;
                GobalData.MainForm.statusInfoLabel.Text = "";
                logger.ErrorFormat("OnExcelConvertPic1 >> ERROR>{0:s}", ex.Message);
                GobalData.MainForm.Enabled = true;
                System.GC.Collect();
                return false;
            }
        }
        /// <summary>
        /// Renders every page of a Word document through Word automation. Each page's enhanced
        /// metafile is saved as "&lt;root&gt;&lt;fileKey&gt;&lt;n&gt;.emf" and, drawn on a white
        /// background, as "&lt;root&gt;&lt;fileKey&gt;&lt;n&gt;.png", with n starting at 1. It
        /// returns the page count, or -1 on any failure.
        /// </summary>
        private int OnWord2Image(string filePath, int w, int h, string fileKey = "PrintByOffice")
        {
            int result = 0;
            try
            {
                try
                {
                    // Closes a document and Word instance left from an earlier conversion; a
                    // failure there is only logged.
                    OnCloseWord();
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("OnWord2Image >> close word ERROR>{0:s}", ex.Message);
                }
                // fileKey is appended to the resource path with no separator, so page 2 with the
                // default key becomes "...PrintByOffice2.png".
                string savePicPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + fileKey;
                wordApp = (Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));

                object fileName = filePath;
                object missing = System.Reflection.Missing.Value;
                word = wordApp.Documents.Open(ref fileName, ref missing, ref missing,
                                             ref missing, ref missing, ref missing,
                                             ref missing, ref missing, ref missing,
                                             ref missing, ref missing, ref missing,
                                             ref missing, ref missing, ref missing, ref missing);

                // The result is the page count of the last pane visited, and every pane writes its
                // pages under the same numbers.
                foreach (Window w1 in word.Windows)
                {
                    
                    foreach (Pane p1 in w1.Panes)
                    {
                        result = p1.Pages.Count;
                        for (int i = 1; i <= p1.Pages.Count; i++)
                        {
                            Microsoft.Office.Interop.Word.Page pages = p1.Pages[i];
                            // Word's page collection is 1-based, and EnhMetaFileBits returns the
                            // page as enhanced metafile bytes, which Image.FromStream can read.
                            byte[] metaFileBytes = (byte[])pages.EnhMetaFileBits;

                            try
                            {
                                lock (metaFileBytes)
                                {
                                    byte[] bs = metaFileBytes;
                                    //将word页面转换为emf二进制数据转为内存流
                                    using (MemoryStream ms = new MemoryStream(metaFileBytes))
                                    {
                                        System.Drawing.Image image = Image.FromStream(ms);
                                        image.Save((System.IO.Path.ChangeExtension(savePicPath + i, "emf")).Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Emf);
                                        // The raster copy uses the metafile's own size and
                                        // resolution, so the PNG matches the page at the
                                        // resolution Word reports.
                                        using (Bitmap result_Bitmap = new Bitmap(image.Width, image.Height))
                                        {
                                            result_Bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                                            using (Graphics graphics = Graphics.FromImage(result_Bitmap))
                                            {
                                                // Clearing to white first makes areas the metafile
                                                // leaves transparent come out white in the PNG.
                                                graphics.Clear(Color.White);
                                                //在emf文件中绘制图片
                                                graphics.DrawImageUnscaled(image, 0, 0);
                                            }
                                            string filePath2 = System.IO.Path.ChangeExtension(savePicPath + i, "png");
                                            //保存为新的png图片
                                            result_Bitmap.Save(filePath2.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A failure on any page closes the document, quits Word and
                                // returns -1; PNG and EMF files already written for earlier pages
                                // stay on disk.
                                object nothing = System.Reflection.Missing.Value;

                                ((_Document)word).Close(ref nothing, ref nothing, ref nothing);

                                ((_Application)wordApp).Quit(ref nothing, ref nothing, ref nothing);
                                System.GC.Collect();

                                Console.WriteLine(e.ToString());
                                //关闭word进程
                                return -1;
                            }
                        }
                    }
                }
                // After the last page the document is closed and Word quits, followed by a
                // two-second pause around a garbage collection.
                object nothing1 = System.Reflection.Missing.Value;
                ((_Document)word).Close(ref nothing1, ref nothing1, ref nothing1);
                ((_Application)wordApp).Quit(ref nothing1, ref nothing1, ref nothing1);
                
                System.Threading.Thread.Sleep(1000);
                System.GC.Collect();
                System.Threading.Thread.Sleep(1000);
                return result;
            }
            catch (Exception ex)
            {
                System.GC.Collect();
                // Failures while opening the document land here and return -1 without quitting
                // Word; the wordApp field still holds the instance for OnCloseWord.
                return -1;
            }
        }
         
        /// <summary>
        /// Renders a Word document one page per pass on a temporary copy. Each pass copies the
        /// remaining content as a picture, saves it as "&lt;root&gt;&lt;fileKey&gt;&lt;n&gt;.png",
        /// then deletes the first page, until a pass finds no next page. It returns the number of
        /// images saved, or -1 on failure.
        /// </summary>
        private int OnWord2Image1(string filePath, int w, int h, string fileKey = "PrintByOffice")
        {
            try
            {
                string savePicPath = GobalData.ProjectPath + GobalData.projectResourcePicPath + fileKey;
                // The copy goes into the application folder with ".tmp" appended, so page
                // deletions never touch the source file.
                string copyPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + Path.GetFileName(filePath) + ".tmp";
                // File.Copy without overwrite throws when the copy already exists, and that makes
                // the method return -1.
                File.Copy(filePath, copyPath);
                List<Bitmap> imgList = new List<Bitmap>();
                wordApp = (Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                wordApp.Visible = false;
                object unknow = System.Reflection.Missing.Value;
                try
                {
                    object file = copyPath;
                    object readOnly = false;

                    word = wordApp.Documents.Open(ref file, ref unknow, ref readOnly, ref unknow,
                                             ref unknow, ref unknow, ref unknow, ref unknow,
                                             ref unknow, ref unknow, ref unknow, ref unknow,
                                             ref unknow, ref unknow, ref unknow, ref unknow);
                    // has turns true once the document has no page after the current first page,
                    // which ends the loop after that pass.
                    bool has = false;
                    while (!has)
                    {
                        // The whole remaining content goes to the clipboard, and the enhanced
                        // metafile read back below is what becomes this pass's image.
                        word.Content.CopyAsPicture();
                        IDataObject dataObject = Clipboard.GetDataObject();
                        if (dataObject.GetDataPresent(DataFormats.MetafilePict))
                        {
                            object obj = dataObject.GetData(DataFormats.MetafilePict);
                            Metafile mf = UtiltsHelper.MetafileHelper.GetEnhMetafileOnClipboard(IntPtr.Zero);
                            Bitmap bitmap = new Bitmap(mf.Width, mf.Height);
                            using (Graphics g = Graphics.FromImage(bitmap))
                            {
                                g.Clear(Color.White);
                                g.DrawImage(mf, 0, 0, bitmap.Width, bitmap.Height);
                            }
                            imgList.Add(bitmap);
                            // The file number is the count of images so far, so the first saved
                            // image is number 1.
                            string picPath = System.IO.Path.ChangeExtension(savePicPath + imgList.Count, "png");
                            bitmap.Save(picPath.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                            Clipboard.Clear();
                        }
                        object what = Word.WdGoToItem.wdGoToPage;
                        object which = Word.WdGoToDirection.wdGoToFirst;
                        object name = "1";
                        // The selection jumps to page 1, and the range of its first paragraph
                        // marks where that page starts.
                        word.ActiveWindow.Selection.GoTo(ref what, ref which, ref unknow, ref name);
                        Word.Range range = word.ActiveWindow.Selection.Paragraphs[1].Range;
                        Word.Range nextRange = range.GoToNext(Word.WdGoToItem.wdGoToPage);//移动到下一页
                        // When moving to the next page lands on the same start, there is no
                        // further page: the delete then runs to the end of the content and the
                        // loop stops.
                        has = range.Start == nextRange.Start;
                        if (has)
                        {
                            nextRange.Start = word.Content.End;
                        }
                        object start = range.Start;
                        object end = nextRange.Start;
                        // Deleting from the start of page 1 to the start of page 2 makes the next
                        // pass begin with what was page 2.
                        word.Range(ref start, ref end).Delete(ref unknow, ref unknow);
                    }
                    word.Close(ref unknow, ref unknow, ref unknow);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(word);
                    return imgList.Count;
                }
                finally
                {
                    // Runs on success and failure alike: Word quits, its COM reference is released
                    // and the temporary copy is deleted.
                    wordApp.Quit(ref unknow, ref unknow, ref unknow);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
                    File.Delete(copyPath);
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Renders each page with Aspose.Words to
        /// "&lt;root&gt;&lt;fileKey&gt;&lt;n&gt;.&lt;format&gt;" at 128 DPI. With the fixed values
        /// below it covers pages 1 to doc.PageCount and returns the page count; any exception is
        /// rethrown to the caller.
        /// </summary>
        private int OnWord2Image2(string filePath, int w, int h, string fileKey = "PrintByOffice")
        {
            try
            {
                string savePathRoot = GobalData.ProjectPath + GobalData.projectResourcePicPath + fileKey;
                string fileNameWithoutExtension = "";
                int startPageIndex = 0;
                int endPageIndex = 0;
                System.Drawing.Imaging.ImageFormat imageFormat = ImageFormat.Png;
                float horizontalResolution = 128f;
                Aspose.Words.Document doc = new Aspose.Words.Document(filePath);
                if (null == doc)
                {
                    throw new Exception("Word文件无效或者Word文件被加密！");
                }
                // An empty save root falls back to the source file's folder, and a missing folder
                // is created.
                if (savePathRoot.Trim().Length == 0) { savePathRoot = Path.GetDirectoryName(filePath); }
                if (!System.IO.Directory.Exists(savePathRoot)) { System.IO.Directory.CreateDirectory(savePathRoot); }
                if (fileNameWithoutExtension.Trim().Length == 0) { fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filePath); }

                // A start page of 0 or less becomes 1, and an end page out of range becomes the
                // document's page count.
                if (startPageIndex <= 0) startPageIndex = 1;
                if (endPageIndex > doc.PageCount || endPageIndex <= 0) endPageIndex = doc.PageCount; //若结束页非法，则置为文档总页数
                if (startPageIndex > endPageIndex) //页码反了，则交换
                {
                    int temp = startPageIndex;
                    startPageIndex = endPageIndex;
                    endPageIndex = startPageIndex;
                }

                if (imageFormat == null) imageFormat = ImageFormat.Png;
                if (horizontalResolution <= 0) horizontalResolution = 128f;

                // GetSaveFormat turns the GDI+ image format into the matching Aspose save format.
                Aspose.Words.Saving.ImageSaveOptions so = new Aspose.Words.Saving.ImageSaveOptions(GetSaveFormat(imageFormat));
                so.Resolution = horizontalResolution;
                so.PrettyFormat = true;

                for (int pageIndex = startPageIndex; pageIndex <= endPageIndex; pageIndex++)
                {
                    // Aspose page indexes are zero-based, so page 1 of the loop is rendered with
                    // PageIndex 0.
                    so.PageIndex = pageIndex - 1;
                    // The extension comes from ImageFormat.ToString, so PNG output ends in ".Png":
                    // page 3 with the default key is "...PrintByOffice3.Png".
                    doc.Save(savePathRoot + pageIndex.ToString() + "." + imageFormat.ToString(), so);
                }
                return endPageIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 自定义图片转发
        /// <summary>
        /// 获取SaveFormat格式
        /// </summary> 
        /// <param name="imageFormat">System.Drawing.Imaging.ImageFormat对象</param>
        private Aspose.Words.SaveFormat GetSaveFormat(System.Drawing.Imaging.ImageFormat imageFormat)
        {
            // Formats are matched with ImageFormat.Equals; PNG, JPEG, TIFF and BMP map to their
            // Aspose counterparts, and anything else gives SaveFormat.Unknown.
            SaveFormat sf = new SaveFormat();
            if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) sf = Aspose.Words.SaveFormat.Png;
            else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg)) sf = Aspose.Words.SaveFormat.Jpeg;
            else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff)) sf = Aspose.Words.SaveFormat.Tiff;
            else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp)) sf = Aspose.Words.SaveFormat.Bmp;
            else sf = Aspose.Words.SaveFormat.Unknown;
            return sf;
        }
        #endregion

        /// <summary>
        /// Renders a Word document page by page as ranges. It counts pages with ComputeStatistics,
        /// builds a range for each page number and saves it through SaveRangeToPng as
        /// "&lt;root&gt;&lt;fileKey&gt;&lt;n&gt;.png". It returns the page count, or 0 if anything
        /// throws, and Word is always quit in the finally block.
        /// </summary>
        private int OnWord2Image3(string wordFile, int w, int h, string fileKey = "PrintByOffice")
        {
            // This local variable hides the wordApp field, so OnCloseWord never sees the instance
            // created here; it is quit and released only in the finally block below.
            Word.Application wordApp = null;
            try
            {
                string savePathRoot = GobalData.ProjectPath + GobalData.projectResourcePicPath + fileKey;
                wordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                Word.Document doc = null;
                object oMissing = System.Type.Missing;
                wordApp.Visible = false;
                object wordFileName = wordFile;
                doc = wordApp.Documents.Open(ref wordFileName, ref oMissing, ref oMissing,
                                                       ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                                       ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                                       ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                int preint = doc.ComputeStatistics(Word.WdStatistic.wdStatisticPages, ref oMissing);
                object what = Word.WdGoToItem.wdGoToPage;
                object which = Word.WdGoToDirection.wdGoToNext;
                for (int i = 1; i < preint + 1; i++)
                {
                    object name = "" + (i);
                    // GoTo with the page number as the name returns a position at the start of
                    // page i.
                    Word.Range r = doc.GoTo(ref what, ref which, ref name, ref oMissing);

                    Word.Range s = r.GoToPrevious(Word.WdGoToItem.wdGoToPage);

                    // The range runs from the end of the range returned by GoToPrevious to the
                    // start of page i.
                    object start = s.End;
                    object end = r.Start;
                    Word.Range range1 = doc.Range(ref start, ref end);

                    // For the last page, the range is replaced by one running from the start of
                    // that page to the end of the document.
                    if (i == preint)
                    {
                        object unknow = Type.Missing;
                        range1 = doc.Range(ref end, ref unknow);
                    }
                    string s1 = range1.Text;
                    SaveRangeToPng(range1, savePathRoot + i + ".png");
                }

                object nothing1 = Type.Missing;
                object nothing2 = Type.Missing;
                object nothing3 = Type.Missing;
                doc.Close(ref nothing1, ref nothing2, ref nothing3);
                // The document is closed before returning the page count; quitting Word is left to
                // the finally block.
                return preint;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnWord2Image3 >> ERROR>{0:s}", ex.Message);
                return 0;
            }
            finally
            {
                // Quit and release run on success and on error; a failure while quitting is only
                // logged.
                if (wordApp != null)
                {
                    try
                    {
                        object q = Type.Missing;
                        ((_Application)wordApp).Quit(ref q, ref q, ref q);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
                    }
                    catch (Exception ex2)
                    {
                        logger.ErrorFormat("OnWord2Image3 >> quit word ERROR>{0:s}", ex2.Message);
                    }
                }
            }

        }


            /// <summary>
            /// Writes the range's enhanced metafile bytes to the target file, then copies the range
            /// to the clipboard as a picture. If an enhanced metafile is on the clipboard, it is
            /// drawn on white and overwrites the same file as a real PNG; if none is there, the
            /// file keeps the raw metafile bytes.
            /// </summary>
            private void SaveRangeToPng(Word.Range range, string saveFilePath)
            {
                byte[] buf = (byte[])range.EnhMetaFileBits;
                FileStream stream = new FileStream(saveFilePath, FileMode.Create);
                stream.Write(buf, 0, buf.Count());
                stream.Close();
                range.CopyAsPicture();
                IDataObject dataObject = Clipboard.GetDataObject();
                if (dataObject.GetDataPresent(DataFormats.MetafilePict))
                {
                    object obj = dataObject.GetData(DataFormats.MetafilePict);
                    Metafile mf = UtiltsHelper.MetafileHelper.GetEnhMetafileOnClipboard(IntPtr.Zero);
                    Bitmap bitmap = new Bitmap(mf.Width, mf.Height);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(mf, 0, 0, bitmap.Width, bitmap.Height);
                    }
                    // The PNG is written to the same path as the raw bytes above, so it replaces
                    // them.
                    bitmap.Save(saveFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                    Clipboard.Clear();
                }
            }

        //获取新的txf名字
        private string GetTxfName(string path, string extenName = "txf")
        {
            //txt_1.txt  txt_2.txt txt_3.txt 递增
            //获取目录下有几个文件

            int i = 1;
            // If the folder is missing it is created and numbering starts at 1; otherwise it
            // starts at one more than the number of files with that extension.
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] fi;
            if (!di.Exists)
            {
                di.Create();
            }
            else
            {
                fi = di.GetFiles("*." + extenName);
                i = i + fi.Length;
            }
            bool repeat = true;
            string newName = extenName + "_" + i + "." + extenName;
            // Probes upward until a name is free: with "txf_1.txf" and "txf_2.txf" present the
            // first try is 3, which returns "txf_3.txf". Gaps are not reused because counting
            // starts after the existing file count.
            while (repeat)
            {
                newName = extenName + "_" + i + "." + extenName;
                repeat = File.Exists(path + "\\" + newName);
                i++;
            }
            return newName;
        }

        //获取新的grd名字
        private string GetGridName(string path)
        {
            // Builds a free grid file name as the catalog's "grd" string, an underscore, a number
            // and ".grd", probing upward the same way GetTxfName does; any exception is logged and
            // an empty string is returned.
            try
            {
                int i = 1;
                String extenName = ".grd";
                DirectoryInfo di = new DirectoryInfo(path);
                FileInfo[] fi;
                if (!di.Exists)
                {
                    di.Create();
                }
                else
                {
                    fi = di.GetFiles("*." + extenName);
                    i = i + fi.Length;
                }
                bool repeat = true;
                string newName = GobalData.allcatalog.GetString("grd") + "_" + i + extenName;
                while (repeat)
                {
                    newName = GobalData.allcatalog.GetString("grd") + "_" + i + extenName;
                    repeat = File.Exists(path + "\\" + newName);
                    i++;
                }
                return newName;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetGridName >> ERROR>{0:s}", ex.Message);
                return "";
            }
        }

        #region Destroy对象池对象
        /// <summary>
        /// Closes the workbook, quits Excel and releases both COM objects. If a field is null or a
        /// call fails, the exception is logged and the remaining steps are skipped.
        /// </summary>
        public void OnCloseExcel()
        {
            try
            {
                excel.Close();
                excelApp.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCloseExcel >> ERROR>{0:s}", ex.Message);
                return;
            }
        }

        /// <summary>
        /// Same order for PowerPoint: close the presentation, quit the application, then release
        /// both references; errors are logged and swallowed.
        /// </summary>
        public void OnClosePPT()
        {
            try
            {
                ppt.Close();
                pptApp.Quit();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ppt);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(pptApp);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnClosePPT >> ERROR>{0:s}", ex.Message);
                return;
            }
        }
        /// <summary>
        /// 关闭word
        /// </summary>
        public void OnCloseWord()
        {
            // The document is closed before Word quits and both references are released last; any
            // failure, such as no earlier document, is logged and ignored.
            try
            {
                //关闭word文档
                object nothing = System.Reflection.Missing.Value;
                word.Close(ref nothing, ref nothing, ref nothing);
                // 关闭wordApp组件对象
                wordApp.Quit(ref nothing, ref nothing, ref nothing);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(word);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnCloseWord >> ERROR>{0:s}", ex.Message);
                return;
            }
        }
        #endregion
    }
}
