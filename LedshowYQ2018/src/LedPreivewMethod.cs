/*
 * Renders one sensor glyph or unit string into a PNG and returns the file's bytes, or null on any
 * error. The glyph's width is how much a reference string shrinks when the text is removed, and
 * its height is the full string's height. Unit strings are drawn with a font scaled by the
 * sensor's unit_scale percentage. The image goes through a temporary file under GobalData.appPath,
 * which is deleted after it is read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Alrerel.Utils.Helper;
using Alrerel.Xml;


namespace LedshowYQ2018
{
    /// <summary>
    /// LED预览相关方法
    /// </summary>
    public class LedPreivewMethod
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 获取文本型传感器自定义模式置Bitmap

        /// <summary>
        /// 获取文本型传感器自定义字型数据
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="sensorpanel"></param>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public Byte[] OnGetSensorFontModelMaxtriInfo(System.IO.FileStream fs, SensorType sensorpanel, String text, Color color)
        {
            // Any failure below, from font creation to file I/O, is logged and turned into a null
            // return, so callers must check for null.
            try
            {
                int x, y;

                FontFamily ftf = new FontFamily(OnGetFontName(sensorpanel.font));
                System.Drawing.FontStyle ftstyle = System.Drawing.FontStyle.Regular;
                // Each flag adds its style bit only when it equals 1; any other value leaves the
                // style unchanged.
                if (sensorpanel.font_bold == 1)
                {
                    ftstyle |= System.Drawing.FontStyle.Bold;
                }
                if (sensorpanel.font_italic == 1)
                {
                    ftstyle |= System.Drawing.FontStyle.Italic;
                }
                if (sensorpanel.font_underline == 1)
                {
                    ftstyle |= System.Drawing.FontStyle.Underline;
                }
                var ft = new Font(ftf, sensorpanel.font_size, ftstyle);
                // Holds every character and unit a sensor value can show. A glyph's width is
                // measured as the drop in this string's width when the glyph is removed.
                string allValue = "0123456789.+-℃℉%RHdBnitcmmug/m3m/skpa";
                var bmp = new Bitmap(sensorpanel.w, sensorpanel.h);
                var gfx = Graphics.FromImage(bmp);
                SizeF sizeF0 = gfx.MeasureString(allValue, ft);
                Size size0 = TextRenderer.MeasureText(allValue, ft);
                // For "3" the "5" is removed instead, so "3" gets the width measured for "5".
                // Otherwise the first ordinal match is cut out, and text that is not found leaves
                // the string whole.
                if (text.Equals("3"))
                {
                    allValue = allValue.Replace("5", "");
                }
                else
                {
                    int idx = allValue.IndexOf(text, StringComparison.Ordinal);
                    allValue = idx >= 0 ? allValue.Remove(idx, text.Length) : allValue;
                }
                SizeF sizeF1 = gfx.MeasureString(allValue, ft);
                Size size1 = TextRenderer.MeasureText(allValue, ft);
                x = (int)Math.Ceiling(sizeF0.Width - sizeF1.Width);
                y = (int)sizeF0.Height;
                // The TextRenderer sizes decide the bitmap. For example, a full string 300 px wide
                // that measures 290 px without "1" gives a 10 px glyph.
                x = size0.Width - size1.Width;
                if (text == ".")
                {
                    x -= 2;
                }
                // Every glyph takes the full string's height, so all glyph bitmaps share one
                // height.
                y = size0.Height;
                // Zero means nothing was removed, as for text missing from the reference string,
                // so a 5 px width keeps the Bitmap constructor from rejecting a zero width.
                if (x == 0)
                {
                    x = 5;
                }
                bmp = new Bitmap(sensorpanel.font_italic == 1 ? x : x, y);
                gfx = Graphics.FromImage(bmp);
                var p = new Pen(color);

                // Unit strings use a smaller font. unit_scale is a percentage, so font_size 16
                // with unit_scale 50 gives size 8, truncated to an integer.
                if (text == "℃" || text == "℉" || text == "%RH" || text == "dB" || text == "nit" || text == "cm" || text == "m" || text == "ug/m3" || text == "m/s" || text == "kpa")
                {
                    var unit_font = (int)(sensorpanel.font_size * ((double)sensorpanel.unit_scale / 100));
                    ft = new Font(ftf, unit_font, ftstyle);

                    // NoPadding drops TextRenderer's side padding so the text starts at the
                    // bitmap's left edge.
                    TextRenderer.DrawText(gfx
                   , text
                   , ft
                   , new Rectangle(0, 0, sensorpanel.font_italic == 1 ? x + 5: x, y)
                    , color
                   , TextFormatFlags.NoPadding
                    );
                }
                else
                {
                    TextRenderer.DrawText(gfx
                   , text
                   , ft
                    , new Rectangle(0, 0, sensorpanel.font_italic == 1 ? (x) : x, y)
                   , color
                   , TextFormatFlags.NoPadding );
                }


                // A new GUID per call keeps repeated calls from sharing a temp file. The existence
                // check clears any leftover file with the same name.
                string tmpFile = GobalData.appPath + "\\\\" + GlobalHelper.OnCreateGuid() + ".png";
                if (System.IO.File.Exists(tmpFile))
                {
                    System.IO.File.Delete(tmpFile);
                }
                bmp.Save(tmpFile.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                Thread.Sleep(35);
                //释放内存
                gfx.Dispose();
                gfx = null;
                bmp.Dispose();
                bmp = null;
                //读取文件
                FileStream pFileStream = new FileStream(tmpFile, FileMode.Open, FileAccess.Read);
                // The whole PNG is read into one array sized from the stream length.
                long length = pFileStream.Length;
                Byte[] fileBytes = new Byte[length];
                Int32 result = pFileStream.Read(fileBytes, 0, (int)length);
                pFileStream.Close();
                pFileStream.Dispose();
                pFileStream = null;
                if (System.IO.File.Exists(tmpFile))
                {
                    logger.InfoFormat("OnGetSensorFontModelMaxtriInfo >> Delete tmpFile>{0:s}", tmpFile);
                    System.IO.File.Delete(tmpFile);
                }
                return fileBytes;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetSensorFontModelMaxtriInfo >> ERROR>{0:s}", ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Only an empty name is replaced by the default family; null and every other value are
        /// returned unchanged.
        /// </summary>
        private string OnGetFontName(String fontname)
        {
            string name = "Microsoft YaHei";
            if (fontname == "")
            {
                return name;
            }
            return fontname;
        }
        #endregion

    }
}
