/*
 * Image helpers for previews: one scales an image to a given size, and the other returns a copy of
 * a bitmap with every pixel's alpha set to one value. ImagePath is the image folder under the
 * project path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using log4net;
namespace LedshowYQ.PopView
{
    public class PreviewHelper
    {
        public static  string ImagePath = GobalData.ProjectPath + "\\image\\";

        /// <summary>
        /// 截图处理
        /// </summary>
        /// <param name="image"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Bitmap CutImage(Image image, Size size)
        {
            // The Bitmap(Image, Size) constructor stretches the whole image to fit size rather
            // than trimming it.
            Bitmap bitmap = new Bitmap(image, size);
            return bitmap;
        }

        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="alapa"></param>
        /// <returns></returns>
        public static Bitmap CreateAlapaBitmap(Bitmap bmp, int alapa)
        {
            Bitmap image = bmp;
            Bitmap oldImage = new Bitmap(image.Width, image.Height);
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    // Each pixel keeps its RGB and gets the new alpha, so (255,10,20,30) with
                    // alapa 128 becomes (128,10,20,30). An alapa outside 0 to 255 makes FromArgb
                    // throw ArgumentException.
                    oldImage.SetPixel(x, y, Color.FromArgb(alapa, image.GetPixel(x, y)));
                }
            }
            // The source bitmap is left unchanged, and the new bitmap goes to the caller.
            return oldImage;
        }
    }
}
