/*
 * Turns text and images into display-sized bitmaps with System.Drawing, driven by the DisplayInfo
 * held in Info: its display size, font, colours, alignments and the icon, deviation and spacing
 * sizes. The text paths measure growing substrings to find where each line or page must break.
 * They work out an x and y from the alignment and pass each piece to the private Create overload,
 * which paints one frame with an optional icon. Some calls write back into Info (vertical
 * alignment, display height), so later calls on the same instance see those values. The remaining
 * members scale, tile, convert and save images and draw simple pie and bar graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;

namespace Alrerel.Utils
{
    /// <summary>
    /// Each instance carries its own Info, and every layout method reads it at call time, so
    /// changing Info between calls changes the next result.
    /// </summary>
    public class ImageUtils
    {
        /// <summary>
        /// 显示信息
        /// </summary>
        public DisplayInfo Info { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        public ImageUtils()
        {
            // Defaults describe a 64×32 horizontal panel with red text on black, top-aligned and
            // horizontally centred. IconSize, DeviationSize and SpacingSize are not set here, so
            // icon and spacing offsets keep whatever values DisplayInfo starts with until a caller
            // assigns them.
            this.Info = new DisplayInfo();
            this.Info.Horizontal = true;
            this.Info.DisplaySize = new Size(64, 32);
            this.Info.VerticalAlignment = StringAlignment.Near;
            this.Info.HorizontalAlignment = StringAlignment.Center;
            this.Info.Foreground = Color.Red;
            this.Info.Background = Color.Black;
            Info.DisplayAutoFit = false;
            this.Info.DisplayFont = new Font("宋体", 10.0f);
        }

        #region 创建文本内容

        /// <summary>
        /// 创建一个文本图片
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="autoFit">计算字体自动大小</param>
        /// <param name="aligment">水平对齐方式</param>
        /// <returns>文本位图</returns>
        public Bitmap CreateContent2(string text, bool autoFit = true, StringAlignment aligment = StringAlignment.Center)
        {
            // The canvas is always display width by display height and is filled black, whatever
            // Info.Background says; a vertical result is produced only at the end, by rotating
            // this canvas.
            Bitmap bmp = new Bitmap(this.Info.DisplaySize.Width, this.Info.DisplaySize.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(new SolidBrush(Color.Black), 0, 0, bmp.Width, bmp.Height);

            Font fBase = this.Info.DisplayFont;
            // This first measurement at the configured font decides whether the auto-fit search
            // below grows or shrinks the font.
            SizeF size = g.MeasureString(text, fBase);

            Font font = this.Info.DisplayFont;
            Font tFont;
            #region 自动计算字体大小

            if (autoFit)
            {
                // Growing branch: the text already fits strictly inside the display, so the size
                // climbs in 0.2 pt steps until a size no longer fits, and tFont keeps the last
                // size that did. For example, if 10 pt fits and 10.8 pt is the first size whose
                // width reaches 64, tFont ends at about 10.6 pt.
                if (size.Width < this.Info.DisplaySize.Width && size.Height < this.Info.DisplaySize.Height)
                {
                    do
                    {
                        tFont = font;
                        font = new Font(this.Info.DisplayFont.FontFamily, tFont.Size + 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Width < this.Info.DisplaySize.Width && size.Height < this.Info.DisplaySize.Height);
                    size = g.MeasureString(text, tFont);
                }
                else
                {
                    // Shrinking branch: the size drops in 0.2 pt steps until width and height both
                    // fit strictly, and that first fitting font is used. Each step builds the font
                    // from DisplayFont's family alone, so it is Regular style; if no positive size
                    // fits, the Font constructor throws once the size reaches zero.
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size - 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Width >= this.Info.DisplaySize.Width || size.Height >= this.Info.DisplaySize.Height);
                    tFont = font;
                }
            }
            else
            {
                // Without auto-fit the target is the font's own Size number compared with the
                // measured text height in pixels: the size grows until the measured height reaches
                // that number, or shrinks until it falls below it.
                if (size.Height < this.Info.DisplayFont.Size)
                {
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size + 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Height < this.Info.DisplayFont.Size);
                    tFont = font;
                }
                else
                {
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size - 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Height >= this.Info.DisplayFont.Size);
                    tFont = font;
                }
            }
            #endregion


            // With LineAlignment set to Center, the y given to DrawString becomes the vertical
            // centre of the text rather than its top.
            StringFormat format = new StringFormat();
            format.Alignment = aligment;
            format.LineAlignment = StringAlignment.Center;//居中显示

            float dpx = 0;
            // Integer division puts the centre a sixteenth of the height below the middle; for a
            // 32-pixel-high canvas that is 16 + 2 = 18.
            float dpy = bmp.Height / 2 + bmp.Height / 16;
            // Because the format's Alignment matches, the point x is the text's left edge for
            // Near, its centre for Center and its right edge for Far, keeping one pixel of margin
            // at the left or right.
            switch (aligment)
            {
                case StringAlignment.Near:
                    dpx = 1;
                    break;
                case StringAlignment.Center:
                    dpx = bmp.Width / 2;
                    break;
                case StringAlignment.Far:
                    dpx = bmp.Width - 1;
                    break;
            }
            g.DrawString(text, tFont, new SolidBrush(this.Info.Foreground), dpx, dpy, format);
            // Vertical output is the horizontal rendering turned 90° clockwise, so a 64×32 display
            // yields a 32×64 bitmap.
            if (!this.Info.Horizontal)
                bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            return bmp;
        }

        /// <summary>
        /// Like CreateContent2, but a vertical display is drawn on a swapped canvas with vertical
        /// text direction and rotated back, so the returned bitmap always has the display's own
        /// width and height.
        /// </summary>
        public Bitmap CreateContent(string text, bool autoFit = true, StringAlignment aligment = StringAlignment.Center)
        {
            // These limits stay the unswapped display width and height even when the canvas is
            // swapped, so auto-fit always tests the text against the horizontal box.
            int width = this.Info.DisplaySize.Width;
            int height = this.Info.DisplaySize.Height;


            //创建位图，创建位图画布
            Bitmap bmp = this.Info.Horizontal ? new Bitmap(this.Info.DisplaySize.Width, this.Info.DisplaySize.Height) : new Bitmap(this.Info.DisplaySize.Height, this.Info.DisplaySize.Width);
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(new SolidBrush(Color.Black), 0, 0, bmp.Width, bmp.Height);

            //创建绘制文本的基础字体，测量文本大小
            Font fBase = this.Info.DisplayFont;
            SizeF size = g.MeasureString(text, fBase);

            Font font = this.Info.DisplayFont;
            Font tFont;

            #region 自动计算字体大小

            if (autoFit)
            {
                // Same fit search as CreateContent2: grow in 0.2 pt steps keeping the last fitting
                // font, or shrink until the first one fits.
                if (size.Width < width && size.Height < height)
                {
                    do
                    {
                        tFont = font;
                        font = new Font(this.Info.DisplayFont.FontFamily, tFont.Size + 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Width < width && size.Height < height);
                    size = g.MeasureString(text, tFont);
                }
                else
                {
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size - 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Width >= width || size.Height >= height);
                    tFont = font;
                }
            }
            else
            {
                // Without auto-fit, the font is stepped until the measured height crosses the
                // font's own Size value, as in CreateContent2.
                if (size.Height < this.Info.DisplayFont.Size)
                {
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size + 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Height < this.Info.DisplayFont.Size);
                    tFont = font;
                }
                else
                {
                    do
                    {
                        font = new Font(this.Info.DisplayFont.FontFamily, font.Size - 0.2f);
                        size = g.MeasureString(text, font);
                    } while (size.Height >= this.Info.DisplayFont.Size);
                    tFont = font;
                }
            }

            #endregion

            StringFormat format = new StringFormat();
            format.Alignment = aligment;
            format.LineAlignment = StringAlignment.Center;

            #region 横纵显示


            // Horizontal layout uses the same anchor points as CreateContent2, with y a sixteenth
            // of the height below centre.
            if (this.Info.Horizontal)
            {
                float x = 0;
                float y = bmp.Height / 2 + bmp.Height / 16;
                switch (aligment)
                {
                    case StringAlignment.Near:
                        x = 1;
                        break;
                    case StringAlignment.Center:
                        x = bmp.Width / 2;
                        break;
                    case StringAlignment.Far:
                        x = bmp.Width - 1;
                        break;
                }
                g.DrawString(text, tFont, new SolidBrush(this.Info.Foreground), x, y, format);
            }
            else
            {
                // On the swapped canvas x is its centre column; Near anchors the text two pixels
                // below the top and Far two pixels above the bottom. For a 64×32 display the
                // canvas is 32×64, so x is 16 and Center puts y at 32.
                float x = bmp.Width / 2;
                float y = 0;
                switch (aligment)
                {
                    case StringAlignment.Near:
                        y = 2;
                        break;
                    case StringAlignment.Center:
                        y = bmp.Height / 2;
                        break;
                    case StringAlignment.Far:
                        y = bmp.Height - 2;
                        break;
                }
                // DirectionVertical makes the text run down the swapped canvas; the rotation below
                // then returns the canvas to display proportions.
                format.FormatFlags = StringFormatFlags.DirectionVertical;
                g.DrawString(text, tFont, new SolidBrush(this.Info.Foreground), x, y, format);
            }
            #endregion

            // Rotate270 turns the Height×Width canvas back to Width×Height, so a 64×32 display
            // again yields 64×32.
            if (!this.Info.Horizontal)
                bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            return bmp;
        }

        /// <summary>
        /// 创建位图
        /// </summary>
        private Bitmap Create(string content, bool single, int x, int y, Image bmp = null)
        {
            // With neither text nor image there is nothing to draw and null is returned, so arrays
            // built from this method can contain null entries.
            if (string.IsNullOrEmpty(content) && bmp == null)
                return null;
            // Icon-only frame: the bitmap is IconSize wide and IconSize height plus
            // DeviationSize.Height tall, not display-sized, and the image is scaled into the top
            // IconSize box.
            if (string.IsNullOrEmpty(content) && bmp != null)
            {
                var w = Info.IconSize.Width;
                var h = Info.IconSize.Height + Info.DeviationSize.Height;
                var bm = new Bitmap(w, h);
                var gp = Graphics.FromImage(bm);
                gp.Clear(Info.Background);
                // These settings keep the scaled icon's pixels hard-edged, using nearest-neighbour
                // scaling with a half-pixel offset.
                gp.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                gp.InterpolationMode = InterpolationMode.NearestNeighbor;
                gp.PixelOffsetMode = PixelOffsetMode.Half;
                gp.PageUnit = GraphicsUnit.Pixel;
                if (bmp != null)
                {
                    gp.DrawImage(bmp, new Rectangle(0, 0, Info.IconSize.Width, Info.IconSize.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                    x = x + bmp.Width + Info.DeviationSize.Width;
                }
                return bm;
            }

            //创建一个用于指定字符的位图
            Bitmap picture = new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height);
            Graphics ph = Graphics.FromImage(picture);
            ph.Clear(Info.Background);
            //将图片按自定义区域的大小，进行缩放
            if (bmp != null)
            {
                // The image is scaled into the IconSize box at the top-left corner, whatever its
                // own size.
                ph.DrawImage(bmp, new Rectangle(0, 0, Info.IconSize.Width, Info.IconSize.Height), 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                // single keeps icon and text on one row, moving text right by icon width plus
                // DeviationSize.Width; otherwise the text moves down by icon height plus
                // DeviationSize.Height. With IconSize 16×16, DeviationSize 2×2 and x 0, single
                // gives x 18.
                if (single)
                {
                    x = x + Info.IconSize.Width + Info.DeviationSize.Width;

                }
                else
                    y = y + Info.IconSize.Height + Info.DeviationSize.Height;
            }
            ph.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            if (!string.IsNullOrEmpty(content))
                ph.DrawString(content, Info.DisplayFont, new SolidBrush(Info.Foreground), x, y);
            return picture;
        }

        /// <summary>
        /// Returns the left offset that places text of valueSize inside areaSize under
        /// Info.HorizontalAlignment. The difference is truncated to int before halving: area 64 and
        /// text 41.7 give 22 / 2 = 11. Near and any other value give 0; Center and Far go negative
        /// when the text is wider than the area.
        /// </summary>
        private int FindX(Size areaSize, SizeF valueSize)
        {
            switch (Info.HorizontalAlignment)
            {
                case StringAlignment.Center:
                    return (int)(areaSize.Width - valueSize.Width) / 2;
                case StringAlignment.Far:
                    return (int)(areaSize.Width - valueSize.Width);
            }
            return 0;
        }

        /// <summary>
        /// Same calculation on heights, under Info.VerticalAlignment.
        /// </summary>
        private int FindY(Size areaSize, SizeF valueSize)
        {
            switch (Info.VerticalAlignment)
            {
                case StringAlignment.Center:
                    return (int)(areaSize.Height - valueSize.Height) / 2;
                case StringAlignment.Far:
                    return (int)(areaSize.Height - valueSize.Height);
            }
            return 0;
        }

        /// <summary>
        /// Splits content into display-width lines, each returned as its own display frame at the
        /// same y. content must be non-empty, because the line height is taken from its first
        /// character.
        /// </summary>
        public Bitmap[] Lines(string content)
        {
            Graphics pGraphics = Graphics.FromImage(new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height));
            //需要计算出一行高度
            var lineHeight = (int)pGraphics.MeasureString(content.Substring(0, 1), Info.DisplayFont).Height;
            //计算出Y
            var y = 0;
            // y places a single line's height in the display: Near keeps 0, Center halves the
            // spare space, Far uses all of it.
            switch (Info.VerticalAlignment)
            {
                case StringAlignment.Center:
                    y = (Info.DisplaySize.Height - lineHeight) / 2;
                    break;
                case StringAlignment.Far:
                    y = Info.DisplaySize.Height - lineHeight;
                    break;
            }

            List<string> lines = new List<string>();
            List<int> lineXs = new List<int>();

            int lastIndex = 0;
            // Greedy wrap: the window from lastIndex grows by one character until it measures
            // wider than the display, then all but the newest character becomes a line and the
            // next window starts at that character. A single character too wide on its own becomes
            // a line by itself. For example, if "ABCD" measures 60 and "ABCDE" 75 on a 64-wide
            // display, "ABCD" is emitted and scanning restarts at "E".
            for (int i = 1; i <= content.Length; i++)
            {
                string current = content.Substring(lastIndex, i - lastIndex);
                double w = pGraphics.MeasureString(current, Info.DisplayFont).Width;
                if (w > Info.DisplaySize.Width)
                {
                    string showLine = current.Length > 1 ? content.Substring(lastIndex, i - lastIndex - 1) : current;
                    SizeF size = pGraphics.MeasureString(showLine, Info.DisplayFont);
                    lines.Add(showLine);
                    lineXs.Add(FindX(Info.DisplaySize, size));
                    lastIndex = current.Length > 1 ? i - 1 : i;
                }
            }
            // Whatever is left after the last break becomes the final line; when the last
            // character was emitted on its own this is empty, and Create returns null for that
            // entry.
            string lastLine = content.Substring(lastIndex, content.Length - lastIndex);
            lines.Add(lastLine);
            lineXs.Add(FindX(Info.DisplaySize, pGraphics.MeasureString(lastLine, Info.DisplayFont)));
            Bitmap[] bmps = new Bitmap[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                // Each line is drawn with no image and single set to false, so the offsets passed
                // here are used unchanged.
                bmps[i] = Create(lines[i], false, lineXs[i], y);
            }
            return bmps.ToArray();
        }


        /// <summary>
        /// Splits content into display frames in one of three layouts chosen by style: 1 packs
        /// wrapped lines into pages, 2 keeps paragraphs and an optional icon on the first page, and
        /// any other value makes single-line frames beside an optional icon. size only sets the
        /// measuring canvas. content must be non-empty, since its first character is measured.
        /// </summary>
        public Bitmap[] Lines(string content, Size size, int style, Image bmp = null)
        {
            //创建画布,计算字体所占大小
            Graphics pGraphics = Graphics.FromImage(new Bitmap(size.Width, size.Height));
            var measure = pGraphics.MeasureString(content.Substring(0, 1), Info.DisplayFont);
            //根据起对齐方式进行计算
            Graphics tg = Graphics.FromImage(new Bitmap((int)measure.Width, bmp != null && style == 0 ? bmp.Height : (int)measure.Height));
            var y = 0;
            var x = 0;
            //先求X
            if (style == 0)
                Info.VerticalAlignment = StringAlignment.Center;
            // x and y are based on one character's measured size, not on whole lines; styles 1 and
            // 2 reuse this x for every page.
            switch (Info.HorizontalAlignment)
            {
                case StringAlignment.Center:
                    x = (Info.DisplaySize.Width - (int)measure.Width) / 2;
                    break;
                case StringAlignment.Far:
                    x = Info.DisplaySize.Width - (int)measure.Width;
                    break;
            }
            //求Y
            switch (Info.VerticalAlignment)

            {
                case StringAlignment.Center:
                    y = (Info.DisplaySize.Height - (int)measure.Height) / 2;
                    break;
                case StringAlignment.Far:
                    y = Info.DisplaySize.Height - (int)measure.Height;
                    break;
            }

            List<string> lines = new List<string>();
            List<int> lineXs = new List<int>();
            List<int> lineYs = new List<int>();

            int lastIndex = 0;
            // Style 1 ignores newlines and packs wrapped lines into pages: each line that
            // overflows the width adds its height to MeasureHeight and is appended with "\n", and
            // once the total reaches the display height the page closes. With a 32-pixel display
            // and 16-pixel lines, every two wrapped lines make a page.
            if (style == 1)
            {
                string lastLine = "";
                //带换行
                content = content.Replace("\n", "");

                int MeasureHeight = 0;
                for (int i = 1; i <= content.Length; i++)
                {
                    string current = content.Substring(lastIndex, i - lastIndex);
                    var currentSize = tg.MeasureString(current, Info.DisplayFont);
                    double w = currentSize.Width;
                    if (w > Info.DisplaySize.Width)
                    {
                        MeasureHeight += (int)currentSize.Height;
                        lastLine += current.Length > 1 ? content.Substring(lastIndex, i - lastIndex - 1) + "\n" : current + "\n";
                        if (MeasureHeight >= Info.DisplaySize.Height)
                        {
                            lines.Add(lastLine);
                            lineYs.Add(y);
                            lastLine = "";
                            MeasureHeight = 0;
                        }

                        lastIndex = current.Length > 1 ? i - 1 : i;
                    }
                } string line2 = content.Substring(lastIndex, content.Length - lastIndex);
                // The final page is the still-open page text plus whatever followed the last
                // break.
                var line3 = lastLine + line2;
                lineYs.Add(y);
                lines.Add(line3);

                Bitmap[] bmps2 = new Bitmap[lines.Count];
                for (int i = 0; i < lines.Count; i++)
                {
                    // Pages are drawn from the top with the shared x; DrawString honours the
                    // embedded newlines, so each page stacks its lines.
                    bmps2[i] = Create(lines[i], false, x, 0);
                }
                return bmps2.ToArray();
            }
            else if (style == 2)
            {
                string lastLine = "";
                #region 满行显示\共用代码上移

                //每一行的高度

                string[] paragraphs = content.Split('\n');

                // lineHeight counts page height at paragraph level, starting with the deviation
                // and spacing gaps; ty below tracks height while one paragraph is being wrapped.
                var lineHeight = Info.DeviationSize.Height + Info.SpacingSize.Height;

                bool isStyleAll = false;

                var closedPageCount = 0;

                // Each paragraph is wrapped on its own and its remainder joins the open page, so
                // one page may span several paragraphs.
                for (int j = 0; j < paragraphs.Count(); j++)
                {
                    isStyleAll = false;
                    lastIndex = 0;
                    string paragraph = paragraphs[j];
                    // ty restarts at the spacing height for every paragraph, not only for every
                    // page.
                    var ty = Info.SpacingSize.Height;

                    for (int i = 1; i <= paragraph.Length; i++)
                    {
                        // On the first page with an icon, ty also counts the icon height plus its
                        // gap, so text pages start their height budget below the icon.
                        if (closedPageCount == 0 && bmp != null && i == 1)
                        {
                            ty += bmp.Height + Info.DeviationSize.Height;
                        }

                        string current = paragraph.Substring(lastIndex, i - lastIndex).Replace("\n\n", "\n");
                        var currentSize = tg.MeasureString(current, Info.DisplayFont);
                        // On the first page, when even the current segment cannot fit under the
                        // icon, an empty entry is added so the first frame shows the icon alone;
                        // scanning then restarts from the paragraph's start on a fresh page, with
                        // i decremented so the loop retries the same position. With a 32-pixel
                        // display, a 16-pixel icon, DeviationSize.Height 2 and spacing 0, ty is
                        // 18, so any line taller than 14 pixels forces this.
                        if (closedPageCount == 0 && bmp != null && (Info.DisplaySize.Height - ty) < currentSize.Height)
                        {
                            if ((Info.DisplaySize.Height - ty) < currentSize.Height)
                            {
                                lines.Add("");
                                lineYs.Add(y);
                                lastLine = "";
                                //新值置为0
                                ty = 0;
                                lineHeight = 0;
                                closedPageCount++;
                                lastIndex = 0;
                                i--;

                            }
                        }
                        else
                        {
                            // Here a break happens when the width reaches the display width, not
                            // only when it exceeds it.
                            double w = currentSize.Width;
                            if (w >= Info.DisplaySize.Width)
                            {
                                ty += (int)currentSize.Height;
                                lastLine += current.Length > 1 ? paragraph.Substring(lastIndex, i - lastIndex - 1) + "\n" : current + "\n";
                                lastLine = lastLine.Replace("\n\n", "\n");
                                // When the page height is reached, the page closes only if the
                                // second line of the page text measures at least the display
                                // width; otherwise the height just added is taken back and the
                                // page stays open. Text ending in "\n" always splits into at least
                                // two parts, so index 1 exists.
                                if (ty >= Info.DisplaySize.Height)
                                {
                                    var lastLine2 = lastLine.Split('\n');

                                    var size2 = tg.MeasureString(lastLine2[1], Info.DisplayFont);

                                    if (size2.Width >= Info.DisplaySize.Width)
                                    {
                                        lines.Add(lastLine);
                                        lineYs.Add(y);
                                        lastLine = "";

                                        //新值置为0
                                        ty = 0;
                                        lineHeight = 0;

                                        closedPageCount++;
                                    }
                                    else
                                    {
                                        //消除排第二的字长度所占高度
                                        ty -= (int)currentSize.Height;
                                    }
                                }
                                else
                                {
                                    // Even below the limit, a page closes under the same
                                    // second-line test when the space left is smaller than one
                                    // line.
                                    if ((Info.DisplaySize.Height - ty) < currentSize.Height)
                                    {
                                        var lastLine2 = lastLine.Split('\n');

                                        var size2 = tg.MeasureString(lastLine2[1], Info.DisplayFont);

                                        if (size2.Width >= Info.DisplaySize.Width)
                                        {
                                            lines.Add(lastLine);
                                            lineYs.Add(y);
                                            lastLine = "";

                                            //新值置为0
                                            ty = 0;
                                            lineHeight = 0;
                                            closedPageCount++;
                                        }
                                        else
                                        {
                                            //消除排第二的字长度所占高度
                                            ty -= (int)currentSize.Height;
                                        }

                                    }
                                }

                                lastIndex = current.Length > 1 ? i - 1 : i;
                            }
                            else
                            {
                                // A segment that still fits in width but not in the remaining
                                // height closes the page, taking the segment minus its newest
                                // character when it is longer than one, and scanning continues
                                // from that character.
                                if ((Info.DisplaySize.Height - ty) < currentSize.Height)
                                {

                                    string c = (lastLine + (current.Length > 1 ? paragraph.Substring(lastIndex, i - lastIndex - 1) + "\n" : current + "\n")).Replace("\n\n", "\n");
                                    lines.Add(c);
                                    lineYs.Add(y);
                                    lastLine = "";

                                    //新值置为0
                                    ty = 0;
                                    lineHeight = 0;
                                    closedPageCount++;

                                    lastIndex = current.Length > 1 ? i - 1 : i;
                                }
                            }


                        }
                    }
                    // The paragraph's remainder is appended with a newline; collapsing "\n\n"
                    // keeps empty paragraphs from adding blank lines.
                    string line2 = paragraph.Substring(lastIndex, paragraph.Length - lastIndex);
                    lastLine = lastLine + line2 + "\n";
                    lastLine = lastLine.Replace("\n\n", "\n");
                    var lastLineSize = tg.MeasureString(lastLine, Info.DisplayFont);
                    // lineHeight grows by the measured height of the whole open page text, not
                    // only of this paragraph.
                    lineHeight += (int)lastLineSize.Height;


                    // The first page (closedPageCount == 0) may exceed the display height by
                    // DeviationSize.Height before it has to close. Every later page must stay
                    // strictly below the display height.
                    if (!(closedPageCount != 0 ? lineHeight < Info.DisplaySize.Height : lineHeight < (Info.DisplaySize.Height + Info.DeviationSize.Height)))
                    {
                        lineYs.Add(y);
                        lines.Add(lastLine);
                        lastLine = "";
                        lineHeight = 0;
                        closedPageCount++;
                    }
                    else
                    {
                        // A page that passes the height test still closes when the space left by
                        // ty is smaller than its text; otherwise it stays open and isStyleAll
                        // records that text is waiting.
                        if ((Info.DisplaySize.Height - ty) < lastLineSize.Height)
                        {
                            lineYs.Add(y);
                            lines.Add(lastLine);
                            lastLine = "";
                            lineHeight = 0;
                            closedPageCount++;
                        }
                        else
                        {
                            isStyleAll = true;
                        }

                    }
                }

                // isStyleAll is reset per paragraph, so only the state after the last paragraph
                // decides whether the open text becomes a final page.
                if (isStyleAll)
                {
                    lineYs.Add(y);
                    lines.Add(lastLine);
                }
                Bitmap[] bmps2 = new Bitmap[lines.Count];
                #endregion

                for (int i = 0; i < lines.Count; i++)
                {
                    // Each page is drawn at the shared x and its y plus the spacing height; only
                    // the first gets the icon, and single is false so its text sits below the
                    // icon.
                    bmps2[i] = Create(lines[i], false, x, lineYs[i] + Info.SpacingSize.Height, i == 0 ? bmp : null);


                }
                return bmps2.ToArray();
            }
            else
            {
                bool isFirstLine = true;

                //带换行
                content = content.Replace("\n", "");

                //主要是为图文滚显时图文重叠情况。
                if (bmp != null)
                    Info.DisplaySize = new Size(Info.DisplaySize.Width, bmp.Height + Info.DeviationSize.Height);

                #region 显示文字和图片为一行
                for (int i = 1; i <= content.Length; i++)
                {
                    string current = content.Substring(lastIndex, i - lastIndex);
                    var currentSize = tg.MeasureString(current, Info.DisplayFont);
                    // The first line's budget includes the image's own pixel width, so with a
                    // 64-wide display and a 16-wide image it breaks once the text passes 48.
                    if (((isFirstLine && bmp != null) ? bmp.Width + (double)currentSize.Width : currentSize.Width) > Info.DisplaySize.Width)
                    {
                        string showLine = current.Length > 1 ? content.Substring(lastIndex, i - lastIndex - 1) : current;
                        currentSize = tg.MeasureString(showLine, Info.DisplayFont);
                        lines.Add(showLine);
                        // The first line's x is found inside the area beside the icon slot, from
                        // IconSize and the deviation width; Create later shifts it right by that
                        // same amount.
                        lineXs.Add(FindX(isFirstLine && bmp != null ? new Size(Info.DisplaySize.Width - Info.IconSize.Width - Info.DeviationSize.Width, Info.DisplaySize.Height) : Info.DisplaySize, currentSize));
                        isFirstLine = false;
                        lastIndex = current.Length > 1 ? i - 1 : i;
                    }
                }
                #endregion


                var lastLine2 = content.Substring(lastIndex, content.Length - lastIndex);

                lines.Add(lastLine2);
                // If no break happened, isFirstLine is still true and the whole text is placed by
                // HorizontalAlignment in the area beside the icon.
                lineXs.Add(FindX(isFirstLine && bmp != null ? new Size(Info.DisplaySize.Width - Info.IconSize.Width - Info.DeviationSize.Width, Info.DisplaySize.Height) : Info.DisplaySize, tg.MeasureString(lastLine2, Info.DisplayFont)));

                Bitmap[] bmps2 = new Bitmap[lines.Count];
                for (int i = 0; i < lines.Count; i++)
                {
                    // single is true, so text in the first frame shares the icon's row; later
                    // frames have no image and use their x unchanged.
                    bmps2[i] = Create(lines[i].Replace("\n", ""), true, lineXs[i], 0
                        , i == 0 ? bmp : null
                        );
                }
                return bmps2.ToArray();
            }

        }


        /// <summary>
        /// Builds one bitmap just large enough for content wrapped at the display width; its height
        /// grows with the number of wrapped lines. The measured size is rounded to whole pixels by
        /// Convert.ToInt32, which rounds halves to even.
        /// </summary>
        public Bitmap Create(string content)
        {
            Bitmap map = new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height);
            Graphics g = Graphics.FromImage(map);
            var size = g.MeasureString(content, Info.DisplayFont, Info.DisplaySize.Width);
            // The display-sized bitmap only supplies a canvas resized to the measured size; the
            // clear below paints over it.
            Bitmap bmp = new Bitmap(map, new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height)));
            g = Graphics.FromImage(bmp);

            g.Clear(Info.Background);

            //画文本
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            g.DrawString(content, Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(new PointF(0, 0), size));
            return bmp;
        }
        /// <summary>
        /// 创建位图
        /// </summary>
        public Bitmap Create1(string content)
        {
            // Same steps as Create(string), so the two return matching bitmaps.
            Bitmap map = new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height);
            Graphics g = Graphics.FromImage(map);
            var size = g.MeasureString(content, Info.DisplayFont, Info.DisplaySize.Width);
            Bitmap bmp = new Bitmap(map, new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height)));
            Graphics ph = Graphics.FromImage(bmp);

            ph.Clear(Info.Background);

            //画文本
            ph.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            ph.DrawString(content, Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(new PointF(0, 0), size));
            return bmp;
        }

        /// <summary>
        /// Performs the same wrap as Lines(string) and returns the frames as a list; content must
        /// be non-empty.
        /// </summary>
        public IList<Bitmap> PrepareCut(string content)
        {
            Graphics g = Graphics.FromImage(new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height));

            //需要计算出一行高度
            var lineHeight = (int)g.MeasureString(content.Substring(0, 1), Info.DisplayFont).Height;
            //计算出Y
            var y = 0;
            switch (Info.VerticalAlignment)
            {
                case StringAlignment.Center:
                    y = (Info.DisplaySize.Height - lineHeight) / 2;
                    break;
                case StringAlignment.Far:
                    y = Info.DisplaySize.Height - lineHeight;
                    break;
            }

            List<string> lines = new List<string>();
            List<int> lineXs = new List<int>();

            int lastIndex = 0;
            for (int i = 1; i <= content.Length; i++)
            {
                string current = content.Substring(lastIndex, i - lastIndex);
                double w = g.MeasureString(current, Info.DisplayFont).Width;
                if (w > Info.DisplaySize.Width)
                {
                    string showLine = current.Length > 1 ? content.Substring(lastIndex, i - lastIndex - 1) : current;
                    SizeF size = g.MeasureString(showLine, Info.DisplayFont);
                    lines.Add(showLine);
                    lineXs.Add(FindX(Info.DisplaySize, size));
                    lastIndex = current.Length > 1 ? i - 1 : i;
                }
            }
            string lastLine = content.Substring(lastIndex, content.Length - lastIndex);
            lines.Add(lastLine);
            lineXs.Add(FindX(Info.DisplaySize, g.MeasureString(lastLine, Info.DisplayFont)));
            Bitmap[] bmps = new Bitmap[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                bmps[i] = Create(lines[i], false, lineXs[i], y);
            }
            return bmps.ToArray();
        }

        /// <summary>
        /// Wraps content twice: a first pass by summed character widths against size.Width only
        /// yields the block height used for vertical placement, and a second pass by the display
        /// width yields the lines that are drawn. Every frame uses the same y, so a short final
        /// line sits at the height chosen for the whole block.
        /// </summary>
        public IList<Bitmap> PrepareCut(string content, Size size)
        {

            //创建画布,计算字体所占大小
            Graphics pGraphics = Graphics.FromImage(new Bitmap(size.Width, size.Height));

            string lastLine = "";

            content = content.Replace("\n", "");
            int lineWidth = 0;
            // Each character's width is added separately; when the sum passes size.Width a newline
            // is inserted and the sum restarts at that character. With 12-pixel characters and
            // width 64, the sixth character makes 72 and starts a new line at 12.
            for (int i = 0; i < content.Length; i++)
            {
                string line = content.Substring(i, 1);
                SizeF charSize = pGraphics.MeasureString(line, Info.DisplayFont);
                lineWidth += (int)charSize.Width;
                bool wrap = lineWidth > size.Width;
                if (wrap)
                    lineWidth = (int)charSize.Width;

                lastLine = !wrap ? lastLine + line : lastLine + "\n" + line;

            }

            SizeF measure = pGraphics.MeasureString(lastLine, Info.DisplayFont);
            //根据起对齐方式进行计算
            Graphics tg = Graphics.FromImage(new Bitmap((int)measure.Width, (int)measure.Height));
            var y2 = 0;

            // y2 places the whole wrapped block, so Center or Far go negative when the block is
            // taller than the display, for example (32 − 48) / 2 = −8.
            switch (Info.VerticalAlignment)
            {
                case StringAlignment.Center:
                    y2 = (Info.DisplaySize.Height - (int)measure.Height) / 2;
                    break;
                case StringAlignment.Far:
                    y2 = Info.DisplaySize.Height - (int)measure.Height;
                    break;
            }

            List<string> lines = new List<string>();
            List<int> lineXs = new List<int>();

            int lastIndex = 0;
            // Same greedy wrap as Lines(string), tested against DisplaySize.Width rather than
            // size.Width.
            for (int i = 1; i <= content.Length; i++)
            {
                string current = content.Substring(lastIndex, i - lastIndex);
                double w = tg.MeasureString(current, Info.DisplayFont).Width;
                if (w > Info.DisplaySize.Width)
                {
                    string showLine = current.Length > 1 ? content.Substring(lastIndex, i - lastIndex - 1) : current;
                    SizeF sizef = tg.MeasureString(showLine, Info.DisplayFont);
                    lines.Add(showLine);
                    lineXs.Add(FindX(Info.DisplaySize, sizef));
                    lastIndex = current.Length > 1 ? i - 1 : i;
                }
            }
            string line2 = content.Substring(lastIndex, content.Length - lastIndex);

            lines.Add(line2);
            lineXs.Add(FindX(Info.DisplaySize, tg.MeasureString(line2, Info.DisplayFont)));

            Bitmap[] bmps = new Bitmap[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                bmps[i] = Create(lines[i], false, lineXs[i], y2);
            }
            return bmps.ToArray();
        }

        #endregion

        /// <summary>
        /// Cuts img into xWidth×yHeight tiles row by row, left to right, top to bottom. Every tile
        /// has the full tile size; edge tiles copy only what remains of the image and stay
        /// transparent elsewhere. A 100×40 image in 64×32 tiles gives four tiles whose image parts
        /// are 64×32, 36×32, 64×8 and 36×8. A zero tile size makes the Bitmap constructor throw.
        /// </summary>
        public IList<Bitmap> SplitImage(Image img, int xWidth, int yHeight)
        {


            IList<Bitmap> fileimglist = new List<Bitmap>();
            for (int i = 0; i < img.Height;)
            {
                for (int j = 0; j < img.Width;)
                {
                    // The destination rectangle in the tile is the smaller of the tile size and
                    // what is left of the image from (j, i).
                    Rectangle rectangle = new Rectangle(0, 0, j + xWidth > img.Width ? img.Width - j : xWidth, i + yHeight > img.Height ? img.Height - i : yHeight);

                    Bitmap bitmap = new Bitmap(xWidth, yHeight);

                    Graphics graphic = Graphics.FromImage(bitmap);

                    graphic.Clear(Color.Transparent);
                    graphic.DrawImage(img, rectangle, j, i, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel);
                    fileimglist.Add(bitmap);

                    j += xWidth;
                }
                i += yHeight;
            }
            return fileimglist;
        }
        /// <summary>
        /// Cuts img into full-width horizontal strips of yHeight, top to bottom; the last strip is
        /// only as tall as what remains, so a 70-pixel-high image with strips of 32 gives heights
        /// 32, 32 and 6.
        /// </summary>
        public IList<Bitmap> SplitImageH(Image img, int yHeight)
        {
            IList<Bitmap> fileimglist = new List<Bitmap>();
            for (int i = 0; i < img.Height; )
            {
                Rectangle rectangle = new Rectangle(0, 0, img.Width, i + yHeight > img.Height ? img.Height - i : yHeight);

                Bitmap bitmap = new Bitmap(img.Width, i + yHeight > img.Height ? img.Height - i : yHeight);

                Graphics graphic = Graphics.FromImage(bitmap);

                graphic.Clear(Color.Transparent);
                graphic.DrawImage(img, rectangle, 0, i, img.Width, rectangle.Height, GraphicsUnit.Pixel);
                fileimglist.Add(bitmap);

                i += yHeight;
            }
            return fileimglist;
        }

        /// <summary>
        /// Stretches SourceImage to exactly the target size, ignoring aspect ratio, over a fill of
        /// color. SourceImage is disposed on success, so the caller must not use it afterwards; any
        /// exception returns null.
        /// </summary>
        public Image ZoomPicture1(Image SourceImage, int TargetWidth, int TargetHeight, Color color)
        {
            try
            {
                System.Drawing.Imaging.ImageFormat format = SourceImage.RawFormat;//获得图片的样式

                Bitmap objBitmap = new Bitmap(TargetWidth, TargetHeight);

                Graphics myGraphic = Graphics.FromImage(objBitmap);

                myGraphic.Clear(color);

                myGraphic.DrawImage(SourceImage, 0, 0, TargetWidth, TargetHeight);

                SourceImage.Dispose();
                return objBitmap;
            }
            catch (Exception se)
            { return null; }

        }


        /// <summary>
        /// Fits SourceImage inside the target box keeping its aspect ratio, never enlarging it, and
        /// centres it over a fill of color. SourceImage is disposed on success, and any exception
        /// returns null.
        /// </summary>
        public Image ZoomPicture(Image SourceImage, int TargetWidth, int TargetHeight, Color color)
        {
            try
            {
                System.Drawing.Imaging.ImageFormat format = SourceImage.RawFormat;//获得图片的样式

                Bitmap objBitmap = new Bitmap(TargetWidth, TargetHeight);

                Graphics myGraphic = Graphics.FromImage(objBitmap);

                myGraphic.Clear(color);
                int w, h;
                // Only too wide: width becomes the target and height scales with truncating
                // integer division; a 100×20 source in 64×32 becomes 64×12, drawn at y 10.
                if (SourceImage.Width > TargetWidth && SourceImage.Height <= TargetHeight)
                {
                    w = TargetWidth;
                    h = w * SourceImage.Height / SourceImage.Width;
                }
                else if (SourceImage.Width <= TargetWidth && SourceImage.Height > TargetHeight)
                {
                    h = TargetHeight;
                    w = h * SourceImage.Width / SourceImage.Height; ;
                }
                else if (SourceImage.Width <= TargetWidth && SourceImage.Height <= TargetHeight)
                {
                    // Fits both ways: the original size is kept and only centred.
                    h = SourceImage.Height;
                    w = SourceImage.Width;
                }
                else
                {
                    // Too wide and too tall: fit the width first and, if the height still exceeds
                    // the target, fit the height instead. A 200×100 source in 64×32 gives 64×32 at
                    // the first step; a 100×200 source gives 64×128, then 16×32.
                    w = TargetWidth;
                    h = w * SourceImage.Height;
                    h /= SourceImage.Width;
                    if (h > TargetHeight)
                    {
                        h = TargetHeight;
                        w = h * SourceImage.Width;
                        w /= SourceImage.Height;
                    }
                }
                myGraphic.DrawImage(SourceImage, (TargetWidth - w) / 2, (TargetHeight - h) / 2, w, h);

                SourceImage.Dispose();
                return objBitmap;
            }
            catch (Exception se)
            { return null; }

        }

        /// <summary>
        /// Fits the image inside destWidth×destHeight keeping its aspect ratio, shrinking only,
        /// centred on a transparent canvas with high-quality bicubic scaling. The input image is
        /// disposed on success, and any exception returns null.
        /// </summary>
        public Bitmap ZoomImage(Image bitmap, int destWidth, int destHeight)//参数( 要截取图像， 截取后的宽， 截取后的高)  
        {
            try
            {
                int sourceWidth = 0;
                int sourceHeight = 0;
                int sourceX = bitmap.Width;
                int sourceY = bitmap.Height;
                if (sourceY > destHeight || sourceX > destWidth)
                {
                    // Comparing cross products compares the two aspect ratios without dividing.
                    // For a 300×100 source in 64×32, 9600 exceeds 6400, so width binds: 64 wide,
                    // 64 × 100 / 300 = 21 high, drawn at y (32 − 21) / 2 = 5.
                    if ((sourceX * destHeight) > (sourceY * destWidth))
                    {
                        sourceWidth = destWidth;
                        sourceHeight = (destWidth * sourceY) / sourceX;
                    }
                    else
                    {
                        sourceHeight = destHeight;
                        sourceWidth = (sourceX * destHeight) / sourceY;
                    }
                }
                else
                {
                    sourceWidth = sourceX;//保存原始图形的宽用以计算复制的位置（这里不填充扩大图像尺寸大小了）  
                    sourceHeight = sourceY;
                }
                Bitmap outBmp = new Bitmap(destWidth, destHeight);
                Graphics graphics = Graphics.FromImage(outBmp);
                graphics.Clear(Color.Transparent); // 清除画布
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bitmap, new Rectangle((destWidth - sourceWidth) / 2, (destHeight - sourceHeight) / 2, sourceWidth, sourceHeight), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                graphics.Dispose();

                // 以下代码为保存图片时，设置压缩质量
                EncoderParameters encoderParams = new EncoderParameters();
                long[] quality = new long[1];
                quality[0] = 100;
                EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                encoderParams.Param[0] = encoderParam;
                bitmap.Dispose();
                return outBmp;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 通过颜色矩阵修改图像透明度
        /// </summary>
        /// <param name="srcImage"></param>
        /// <param name="opacity"></param>
        /// <returns></returns>
        private Image TransparentImage(Image srcImage, float opacity)
        {
            // An identity colour matrix except for the alpha scale: colours stay as they are and
            // alpha is multiplied by opacity, so 0 makes the image fully transparent and 1 leaves
            // it unchanged.
            float[][] matrixItems =
    { new float[]{1, 0, 0, 0, 0},
                        new float[]{0, 1, 0, 0, 0},
                        new float[]{0, 0, 1, 0, 0},
                        new float[]{0, 0, 0, opacity, 0},
                        new float[]{0, 0, 0, 0, 1}};
            ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(
            colorMatrix,
            ColorMatrixFlag.Default,
            ColorAdjustType.Bitmap);
            // The result is a new bitmap of the source's size; the source itself is not changed.
            Bitmap bitmap = new Bitmap(srcImage.Width, srcImage.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.DrawImage(
            srcImage,
            new Rectangle(0, 0, srcImage.Width, srcImage.Height),
            0,
            0,
            srcImage.Width,
            srcImage.Height,
            GraphicsUnit.Pixel,
            attributes);

            return bitmap;
        }

        #region OnCreateWeatherPic
        /// <summary>
        /// 创建天气位图
        /// </summary>
        public IList<Bitmap> OnCreateWeatherPic(bool multiline, bool showIcon, string iconPath, string str, bool isUpDown, bool setBgColor = false)
        {
            // Renders str into a list of display-sized frames, optionally with an icon loaded from
            // iconPath. In multiline mode the lines are laid down a tall canvas and sliced into
            // vertical pages; otherwise the text is joined into one row on a wide canvas and
            // sliced into horizontal pages. isUpDown selects continuous slicing instead of keeping
            // each line whole on one page, and setBgColor paints the background.
            IList<Bitmap> BmpList = new List<Bitmap>();
            StringFormat format = new StringFormat();
            format.Alignment = this.Info.HorizontalAlignment;
            format.LineAlignment = this.Info.VerticalAlignment;
            int pageCnt = 1;

            const int WIDTH = 1000;
            if (multiline)
            {
                int widthIconOffset = 0;
                if (showIcon)
                {
                    // In multiline mode this icon width becomes a vertical offset: the icon is
                    // drawn as a square of that size and text starts below it.
                    widthIconOffset = Info.IconSize.Width;
                }

                // The layout box is display-wide and WIDTH tall, so each line wraps only at the
                // display width and is never cut off in height while measuring.
                Rectangle layoutRectangle = new Rectangle(0, 0, Info.DisplaySize.Width, WIDTH);
                Graphics graphicsTest = Graphics.FromImage(new Bitmap(WIDTH, Info.DisplaySize.Height, PixelFormat.Format32bppArgb));
                IList<string> strs = str.Split('\n');
                IList<float> signStrHeight = new List<float>();

                for (int i = 0; i < strs.Count; i++)
                {
                    // Each '\n' part is measured on its own, so one entry may cover several
                    // wrapped rows.
                    SizeF sizingStr = graphicsTest.MeasureString(strs[i], Info.DisplayFont, new SizeF(layoutRectangle.Width, layoutRectangle.Height), format);
                    signStrHeight.Add(sizingStr.Height);
                }

                int heightOffset = widthIconOffset, width = Info.DisplaySize.Width, height = Info.DisplaySize.Height;


                float heightLineSum = 0;

                for (int i = 0; i < signStrHeight.Count; i++)
                {
                    heightLineSum += signStrHeight[i];
                }

                // Text that fits within the display height plus six pixels of tolerance stays on
                // one page; two 13-pixel lines with no icon total 26, under 38.
                if (heightLineSum + heightOffset <= Info.DisplaySize.Height + 6) { pageCnt = 1; }
                else
                {
                    if (isUpDown)
                    {
                        // Continuous paging is the ceiling of total height over display height: 70
                        // pixels on a 32-pixel display gives 2.19 + 1, truncated to 3.
                        pageCnt = (int)(((heightOffset + heightLineSum) / Info.DisplaySize.Height) + ((heightOffset + heightLineSum) % Info.DisplaySize.Height > 0 ? 1 : 0));
                    }
                    else
                    {
                        // Line paging starts a new page whenever a line would cross the page
                        // boundary, and that line opens the new page. With a 32-pixel display, a
                        // 16-pixel icon and 13-pixel lines, 16 + 13 = 29 fits, the next line would
                        // reach 42, so a second page starts at 13. This count and the drawing loop
                        // further down must follow the same rule.
                        float pageHeight = heightOffset;
                        for (int i = 0; i < signStrHeight.Count; i++)
                        {
                            if ((pageHeight < Info.DisplaySize.Height) && (pageHeight + signStrHeight[i] > Info.DisplaySize.Height))
                            {
                                pageCnt++;
                                pageHeight = 0;
                            }
                            pageHeight += signStrHeight[i];
                        }
                    }
                }

                // One canvas holds all pages stacked; it is cut into frames afterwards.
                int heightLast = Info.DisplaySize.Height * pageCnt;
                Bitmap bmp = new Bitmap(width, heightLast, PixelFormat.Format32bppArgb);

                Graphics graphics = Graphics.FromImage(bmp);
                graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.SmoothingMode = SmoothingMode.None;

                // The background is painted only over the first page's area.
                if (setBgColor)
                {
                    graphics.FillRectangle(new SolidBrush(Info.Background), 0, 0, Info.DisplaySize.Width, Info.DisplaySize.Height);
                }
                if (showIcon)
                {
                    Bitmap bmp2 = new Bitmap(iconPath);
                    graphics.DrawImage(bmp2, new Rectangle(4, 0, heightOffset, heightOffset), 0, 0, bmp2.Width, bmp2.Height, GraphicsUnit.Pixel);
                }
                float currentPixel = heightOffset;

                // Single page: each line gets a slot scaled so the slots fill the height below the
                // icon, slot = line height × (display height − offset) / total. Two 13-pixel lines
                // on a 32-pixel display with no icon get 16-pixel slots each.
                if (heightLineSum + heightOffset <= Info.DisplaySize.Height + 6)
                {
                    for (int j = 0; j < strs.Count; j++)
                    {
                        graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                        graphics.PixelOffsetMode = PixelOffsetMode.Half;
                        graphics.SmoothingMode = SmoothingMode.None;
                        graphics.DrawString(strs[j], Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(0, currentPixel, width, (float)(signStrHeight[j] * (Info.DisplaySize.Height - heightOffset) / heightLineSum)), format);
                        currentPixel += (int)(signStrHeight[j] * (Info.DisplaySize.Height - heightOffset) / heightLineSum);

                    }
                }
                else if (isUpDown)
                {
                    // Continuous mode stacks lines without regard to page edges, so a line may be
                    // split across two frames.
                    for (int j = 0; j < strs.Count; j++)
                    {
                        graphics.DrawString(strs[j], Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(0, currentPixel, width, signStrHeight[j]), format);
                        currentPixel += (int)signStrHeight[j];
                    }
                }
                else
                {
                    int pageCounter = 0;
                    for (int j = 0; j < strs.Count; j++)
                    {
                        // Mirrors the counting loop: a line that would cross the current page's
                        // bottom is moved to the top of the next page.
                        if ((currentPixel < Info.DisplaySize.Height * (pageCounter + 1)) && (currentPixel + signStrHeight[j] > Info.DisplaySize.Height * (pageCounter + 1)))
                        {
                            pageCounter++;
                            currentPixel = Info.DisplaySize.Height * pageCounter;
                        }
                        graphics.DrawString(strs[j], Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(0, currentPixel, width, signStrHeight[j]), format);
                        currentPixel += (int)signStrHeight[j];
                    }
                }

                // Page p is the band starting at p × display height on the tall canvas.
                for (int p = 0; p < pageCnt; p++)
                {
                    Bitmap bmp2 = new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height, PixelFormat.Format32bppArgb);
                    Graphics graphics2 = Graphics.FromImage(bmp2);
                    graphics2.DrawImage(bmp, new Rectangle(0, 0, Info.DisplaySize.Width, Info.DisplaySize.Height), 0, p * Info.DisplaySize.Height, Info.DisplaySize.Width, Info.DisplaySize.Height, GraphicsUnit.Pixel);
                    BmpList.Add(bmp2);
                }
            }            
            else
            {
                // NoWrap, with newlines turned into spaces, keeps the whole text on one row.
                format.FormatFlags = StringFormatFlags.NoWrap;
                str = str.Replace('\n', ' ');
                int widthIconOffset = 0;
                if (showIcon)
                {
                    widthIconOffset = Info.IconSize.Width;
                }
                // The 2000-pixel layout width lets the row be measured without being cut at the
                // display width.
                Rectangle layoutRectangle = new Rectangle(0, 0, 2000, Info.DisplaySize.Height);
                Graphics graphicsTest = Graphics.FromImage(new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height, PixelFormat.Format32bppArgb));
                graphicsTest.TextRenderingHint = TextRenderingHint.AntiAlias;

                if (setBgColor)
                {
                    graphicsTest.FillRectangle(new SolidBrush(Info.Background), 0, 0, Info.DisplaySize.Width, Info.DisplaySize.Height);
                }

                SizeF sizingStr = graphicsTest.MeasureString(str, Info.DisplayFont, new SizeF(layoutRectangle.Width, layoutRectangle.Height), format);
                double contentWidth = sizingStr.Width + widthIconOffset;
                double width = Info.DisplaySize.Width;
                if (contentWidth > width)
                {
                    // Page count is the ceiling of text width plus icon width over display width:
                    // 150 + 16 = 166 on a 64-wide display gives 166 / 64 = 2, plus 1 for the
                    // remainder, so 3 pages.
                    pageCnt = (int)(sizingStr.Width + widthIconOffset) / Info.DisplaySize.Width + (((sizingStr.Width + widthIconOffset) % Info.DisplaySize.Width) > 0 ? 1 : 0);
                }

                int WIDTHLast = Info.DisplaySize.Width * pageCnt;
                int HEIGHT = Info.DisplaySize.Height; Bitmap bmp = new Bitmap(WIDTHLast, HEIGHT, PixelFormat.Format32bppArgb);

                Graphics graphics = Graphics.FromImage(bmp);
                graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
                graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                graphics.PixelOffsetMode = PixelOffsetMode.Half;
                graphics.SmoothingMode = SmoothingMode.None;

                if (showIcon)
                {
                    Bitmap bmp2 = new Bitmap(iconPath);
                    // The icon is scaled to IconSize and centred vertically at the left edge; the
                    // text starts right after it.
                    graphics.DrawImage(bmp2, new Rectangle(0, (Info.DisplaySize.Height - Info.IconSize.Height) / 2, widthIconOffset , Info.IconSize.Height), 0, 0, bmp2.Width, bmp2.Height, GraphicsUnit.Pixel);
                }


                graphics.DrawString(str, Info.DisplayFont, new SolidBrush(Info.Foreground), new RectangleF(widthIconOffset, 0, (Info.DisplaySize.Width * pageCnt - widthIconOffset), Info.DisplaySize.Height), format);

                // Page p is the slice starting at p × display width on the wide canvas.
                for (int p = 0; p < pageCnt; p++)
                {
                    Bitmap bmp2 = new Bitmap(Info.DisplaySize.Width, Info.DisplaySize.Height, PixelFormat.Format32bppArgb);
                    Graphics graphics2 = Graphics.FromImage(bmp2);
                    graphics2.DrawImage(bmp, new Rectangle(0, 0, Info.DisplaySize.Width, Info.DisplaySize.Height), p * Info.DisplaySize.Width, 0, Info.DisplaySize.Width, Info.DisplaySize.Height, GraphicsUnit.Pixel);
                    BmpList.Add(bmp2);
                }
            }
            return BmpList;
        }
        #endregion

        #region 压缩图片(捕获画面专用)
        /// <summary>
        /// 生成高效率高质量的图像缩略图 
        /// </summary>
        /// <param name="original_image_file">原图路径</param>
        /// <param name="output">输出文件路径</param> 
        /// <param name="object_width">缩略图宽度</param> 
        /// <param name="object_height">缩略图高度</param>
        public static void MakeHighQualityThumbnail(string original_image_file, string output, int object_width, int object_height)
        {
            #region ----
            string output_file = output;

            // Loads the source file and stretches it to exactly object_width×object_height over
            // white, ignoring aspect ratio, with high-quality compositing, smoothing and bicubic
            // scaling.
            Bitmap original_image = new Bitmap(original_image_file);
            int original_width = original_image.Width;
            int original_height = original_image.Height;

            Bitmap bmp = new Bitmap(object_width, object_height);
            // Only the resolution metadata changes; the pixel size stays
            // object_width×object_height.
            bmp.SetResolution(108, 108);
            Graphics g = Graphics.FromImage(bmp);

            #region 绘图步骤
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            g.FillRectangle(new SolidBrush(Color.White), 0, 0, object_width, object_height);
            Rectangle rect = new Rectangle(0, 0, object_width, object_height);
            g.DrawImage(original_image, rect, 0, 0, original_width, original_height, GraphicsUnit.Pixel);
            #endregion
            #endregion

            #region ----
            //参数设置ANDEncoder设置
            EncoderParameters eParams = new EncoderParameters(1);
            eParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);//设置save的JPEG质量参数为100 
            // A JPEG encoder with quality 100 is used when one is found, and only on that path is
            // an existing output file deleted first. Without the encoder the image is still saved
            // as JPEG with default settings.
            ImageCodecInfo ici = ImageCodecInfo.GetImageEncoders().FirstOrDefault(codec => codec.FormatID == ImageFormat.Jpeg.Guid);//取得JPEG图像编码器
            if (ici != null)
            {
                if (File.Exists(output_file))
                    File.Delete(output_file);
                bmp.Save(output_file, ici, eParams);//设置Bitmap作图Encodeker负责数据编码 
            }
            else
            {
                bmp.Save(output_file, ImageFormat.Jpeg);
            }

            #endregion
        }
        #endregion
        #region 格式转换

        /// <summary>
        /// Loads sourcePath and saves it to distationPath in the format named by format, compared
        /// case-insensitively. Only the eight short names below are accepted, so "jpeg" or "tiff"
        /// reach the default and throw.
        /// </summary>
        public void ImageFormatter(String sourcePath, String distationPath, String format)
        {
            Bitmap bitmap = new Bitmap(sourcePath);
            switch (format.ToLower())
            {
                case "bmp":
                    bitmap.Save(distationPath, ImageFormat.Bmp);
                    break;
                case "emf":
                    bitmap.Save(distationPath, ImageFormat.Emf);
                    break;
                case "gif":
                    bitmap.Save(distationPath, ImageFormat.Gif);
                    break;
                case "ico":
                    bitmap.Save(distationPath, ImageFormat.Icon);
                    break;
                case "jpg":
                    bitmap.Save(distationPath, ImageFormat.Jpeg);
                    break;
                case "png":
                    bitmap.Save(distationPath, ImageFormat.Png);
                    break;
                case "tif":
                    bitmap.Save(distationPath, ImageFormat.Tiff);
                    break;
                case "wmf":
                    bitmap.Save(distationPath, ImageFormat.Wmf);
                    break;
                default:
                    throw new Exception("无法转换此格式！");
            }
        }
        #endregion

        #region 显示屏幕内容
        //生成饼形图片用于显示环境资源计划里的内型磁盘占用百分比
        public Bitmap CreatePieImage(int value, Color totalC, Color freeC, int height = 150, int width = 128)
        {
            // Draws a full circle in totalC, then a wedge of value degrees in freeC over it,
            // starting at 180°, the left side, and sweeping clockwise. value is an angle, not a
            // percentage: 90 fills the quarter from the left to the top. The circle is always 100
            // pixels across at (3, 20), whatever width and height are.
            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                graphics.Clear(Color.Transparent);
                Pen pen = new Pen(Color.Transparent, 0.05f);
                Brush totalBrush = new System.Drawing.SolidBrush(totalC);
                Brush freeBrush = new System.Drawing.SolidBrush(freeC);
                graphics.FillPie(totalBrush, 3, 20, 100, 100, 0, 360);
                graphics.FillPie(freeBrush, 3, 20, 100, 100, 180, value);
                graphics.Dispose();
            }
            catch (Exception ex)
            {
                // Graphics is disposed on both paths, and the bitmap is returned either way.
                graphics.Dispose();
            }
            return bitmap;
        }

        public Bitmap CreateRectangleImage(int value, Color c, int height = 128, int width = 89)
        {
            // Fills a bar of value pixels downward from row 100 across the full width on a
            // transparent canvas. With the default height of 128, value 20 fills rows 100 to 119,
            // and anything past row 127 is clipped.
            Bitmap bitmap = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(bitmap);
            try
            {
                graphics.Clear(Color.Transparent);

                Brush brush = new System.Drawing.SolidBrush(c);
                Pen pen = new Pen(Color.Transparent, 0.05f);

                // The outline pen is transparent, so this draws nothing visible.
                graphics.DrawRectangle(pen, 0, 0, width, height);
                graphics.FillRectangle(brush, 0, 100, width, value);

                graphics.Dispose();
            }
            catch (Exception ex)
            {
                graphics.Dispose();
            }
            return bitmap;
        }

        #endregion
    }
}
