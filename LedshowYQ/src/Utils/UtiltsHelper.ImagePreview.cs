/*
 * Loads an image file as a standalone bitmap for preview, and returns null when the file cannot be
 * opened or decoded.
 */
using System;
using System.Drawing;
using System.IO;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// 把图片文件读成预览图(不占用文件)；读不成图片的文件返回 null，由预览控件按类型显示。
        /// </summary>
        public static Image OnConvertImage(string filePath)
        {
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                using (Image image = Image.FromStream(stream))
                {
                    // Copying into a new Bitmap lets both the stream and the decoded image close,
                    // so the file is not held.
                    return new Bitmap(image);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
