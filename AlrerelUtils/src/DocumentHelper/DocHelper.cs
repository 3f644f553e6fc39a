/*
 * Converts Word documents to page images and HTML to Word format. Aspose.Words renders pages to
 * PNG files, and Spire.Doc loads .doc or .docx files into in-memory images and imports HTML. The
 * methods share no state: each one loads its own document from a path. Most of them catch
 * exceptions and print the message to the console, so a failure produces no output (or null)
 * instead of an exception, but OnDocToImage and ResetResolution let errors reach the caller.
 * ResetResolution rasterizes a Metafile at a chosen DPI.
 */
using Aspose.Words;
using Aspose.Words.Saving;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Spire.Doc;

namespace Alrerel.Utils.DocumentHelper
{
    public class DocHelper
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public void OnInit(string filePath)
        {
            try
            {
                Aspose.Words.Document doc = new Aspose.Words.Document(filePath);
                doc.UpdatePageLayout();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 把Doc文档转换成Jpeg图片
        /// </summary>
        /// <param name="filePath">Doc路径</param>
        /// <param name="savePath">Jpeg保存路径</param>
        public void OnDocToImg(string filePath, string savePath)
        {
            try
            {
                Console.WriteLine("load begin: " + DateTime.Now);
                Aspose.Words.Document doc = new Aspose.Words.Document(filePath);
                Console.WriteLine("load end: " + DateTime.Now);
                Console.WriteLine("SaveToImages begin: " + DateTime.Now);
                // PageCount sets the loop bound, and each pass renders one zero-based page to its
                // own file.
                for (int i = 0; i < doc.PageCount; i++)
                {
                    // A new options object is built for each page, with 300 DPI on both axes;
                    // PageIndex limits each save to that single page.
                    ImageSaveOptions imgsaveOption = new ImageSaveOptions(Aspose.Words.SaveFormat.Png);
                    imgsaveOption.HorizontalResolution = 300;
                    imgsaveOption.VerticalResolution = 300;
                    imgsaveOption.PageIndex = i;
                    // savePath is concatenated directly with the name, so it must end with a
                    // directory separator: for "out/" and page 2, the file is "out/imgDocx-2.png".
                    string saveName = string.Format("imgDocx-{0}.png", i);
                    doc.Save(savePath + saveName, imgsaveOption);
                }
                Console.WriteLine("SaveToImages end: " + DateTime.Now);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 把Doc文档转换成图片对象
        /// </summary>
        /// <param name="filePath">Doc路径</param>
        public Image[] OnDocToImage(string filePath)
        {
            // There is no try/catch here, so load or render errors propagate to the caller, unlike
            // OnDocxToImage.
            Spire.Doc.Document doc = new Spire.Doc.Document();
            Console.WriteLine("load begin: " + DateTime.Now);
            // The explicit FileFormat.Doc makes Spire parse the file as a binary .doc whatever its
            // extension.
            doc.LoadFromFile(filePath, FileFormat.Doc);
            Console.WriteLine("load end: " + DateTime.Now);
            Console.WriteLine("SaveToImages begin: " + DateTime.Now);
            Image[] images = null;
            for (int i = 0; i < 20; i++)
            {
                images = doc.SaveToImages(Spire.Doc.Documents.ImageType.Metafile);
                Console.WriteLine("SaveToImages end" + i + ": " + DateTime.Now);
            }
            Console.WriteLine("SaveToImages end: " + DateTime.Now);
            return images;
        }
        /// <summary>
        /// 把Docx文档转换成图片对象
        /// </summary>
        /// <param name="filePath">Docx路径</param>
        public Image[] OnDocxToImage(string filePath)
        {
            try
            {
                Spire.Doc.Document doc = new Spire.Doc.Document();
                Console.WriteLine("load begin: " + DateTime.Now);
                doc.LoadFromFile(filePath, FileFormat.Docx);
                Console.WriteLine("load end: " + DateTime.Now);
                Console.WriteLine("SaveToImages begin: " + DateTime.Now);
                Image[] images = null;
                for (int i = 0; i < 20; i++)
                {
                    images = doc.SaveToImages(Spire.Doc.Documents.ImageType.Metafile);
                    Console.WriteLine("SaveToImages end" + i + ": " + DateTime.Now);
                }
                Console.WriteLine("SaveToImages end: " + DateTime.Now);
                return images;
            }
            catch (Exception ex)
            {
                // Any failure ends in null, so callers must check the result before use.
                Console.WriteLine(ex.Message);
                return null;
            }
            
        }
        /// <summary>
        /// Html转换成word
        /// </summary>
        public void OnHtmlToDoc(string htmlFile, string docFile)
        {
            try
            {
                Spire.Doc.Document doc = new Spire.Doc.Document();

                //Loads a web page to the document. 
                using (TextReader htmlReader = File.OpenText(htmlFile))
                {
                    // XHTMLValidationType.None loads the markup without checking it against an
                    // XHTML schema.
                    doc.LoadHTML(htmlReader, Spire.Doc.Documents.XHTMLValidationType.None);
                }
                // The output is always written in .doc format, whatever extension docFile has.
                doc.SaveToFile(docFile, FileFormat.Doc);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// 设置分辨率
        /// </summary>
        public Image ResetResolution(Metafile mf, float resolution)
        {
            // Converts the metafile's pixel size to the target DPI and truncates the result: width
            // 1000 at 96 DPI and a resolution of 300 gives 1000*300/96 = 3125.
            int width = (int)(mf.Width * resolution / mf.HorizontalResolution);
            int height = (int)(mf.Height * resolution / mf.VerticalResolution);
            Bitmap bmp = new Bitmap(width, height);
            // The resolution is set before drawing so that DrawImage at a Point, which scales by
            // physical size, fills the new bitmap exactly.
            bmp.SetResolution(resolution, resolution);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(mf, System.Drawing.Point.Empty);
            }
            // The Graphics is already disposed; the caller owns the returned Bitmap and should
            // dispose it.
            return bmp;
        }
    }
}
