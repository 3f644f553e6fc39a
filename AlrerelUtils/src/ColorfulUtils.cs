/*
 * Renders gradient-filled bitmaps with GDI+. Two methods paint a rectangle with a linear
 * multi-colour blend, one paints a path gradient from corner colours to a centre colour, and one
 * redraws a bitmap onto itself. Each drawing method creates a new 32-bit ARGB bitmap of the
 * requested size, fills all of it and returns it. The only shared state the methods read is the
 * preset stop table that the constructor builds and the custom linear method consults.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Alrerel.Utils
{
	public class ColorfulUtils
	{

		Color[] colors1 = { Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Aqua, Color.Blue, Color.Fuchsia };
		Color[] colors2 = { Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Aqua, Color.Blue };
		Color[] colors3 = { Color.Red, Color.Orange, Color.Yellow, Color.Lime, Color.Aqua };
		Color[] colors4 = { Color.Red, Color.Orange, Color.Yellow, Color.Lime };
		Color[] colors5 = { Color.Red, Color.Orange, Color.Yellow };
		Color[] colors6 = { Color.Red, Color.Orange };

		/// <summary>
		/// Preset stop positions, from 7 stops down to 2; OnDrawColorfulCustomer picks the entry
		/// whose length equals the colour count.
		/// </summary>
		private IList<float[]> pos;
		private IList<Color[]> colors;
		
		/// <summary>
		/// Each preset starts at 0, rises and ends at 1, as a ColorBlend needs; pos1 to pos6 have 7
		/// to 2 entries, so no length repeats.
		/// </summary>
		float[] pos1 = { 0.0f, 0.2f, 0.3f, 0.4f, 0.6f, 0.7f, 1.0f };
		float[] pos2 = { 0.0f, 0.25f, 0.4f, 0.6f, 0.8f, 1.0f };
		float[] pos3 = { 0.0f, 0.3f, 0.5f, 0.7f, 1.0f };
		float[] pos4 = { 0.0f, 0.35f, 0.7f, 1.0f };
		float[] pos5 = { 0.0f, 0.5f, 1.0f };
		float[] pos6 = { 0.0f, 1.0f };

		public ColorfulUtils()
		{
			pos = new List<float[]>();
			pos.Add(pos1);
			pos.Add(pos2);
			pos.Add(pos3);
			pos.Add(pos4);
			pos.Add(pos5);
			pos.Add(pos6);
			
			colors = new List<Color[]>();
			colors.Add(colors1);
			colors.Add(colors2);
			colors.Add(colors3);
			colors.Add(colors4);
			colors.Add(colors5);
			colors.Add(colors6);
		}
		/// <summary>
		/// points must hold one entry per colour, starting at 0 and ending at 1.
		/// </summary>
		public Bitmap OnDrawColorful(int w, int h, Color[] pointColor, float[] points, int angle)
		{
			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			
			Graphics graphic = Graphics.FromImage(bmp);
			// The remainder picks one of the four gradient directions, e.g. angle 5 gives 1, a
			// vertical blend; the Black and White ends are replaced by InterpolationColors below.
			LinearGradientMode mode = (LinearGradientMode)(angle % 4);
			LinearGradientBrush basicGBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.Black, Color.White, mode);
			ColorBlend gColorBlend = new ColorBlend();              //多点渐变
			gColorBlend.Colors = pointColor;              //颜色
			gColorBlend.Positions = points;              //各个点颜色渐变的位置
			basicGBrush.InterpolationColors = gColorBlend;
			graphic.FillRectangle(basicGBrush, 0, 0, w, h);     //实际绘制渐变效果。
			return bmp;
		}
		
		public Bitmap OnDrawColorfulCustomer(int w, int h, Color[] pointColor, int angle)
		{   
			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			
			Graphics graphic = Graphics.FromImage(bmp);
			LinearGradientMode mode = (LinearGradientMode)(angle % 4);
			LinearGradientBrush basicGBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.Black, Color.White, mode);
			ColorBlend gColorBlend = new ColorBlend();              //多点渐变
			gColorBlend.Colors = pointColor;              //颜色
			// Default stops are spaced evenly: 4 colours give 0, 1/3, 2/3, 1, and a single colour
			// gives just 0.
			float[] customPos = new float[pointColor.Length];
			for (int i = 0; i < customPos.Length; i++)
				customPos[i] = customPos.Length > 1 ? (float)i / (customPos.Length - 1) : 0f;
			// A preset of the same length replaces the even spacing, so 4 colours use 0, 0.35,
			// 0.7, 1; counts above 7 keep the even stops.
			foreach (float[] p in pos)
				if (p.Length == customPos.Length) customPos = p;
			gColorBlend.Positions = customPos;              //各个点颜色渐变的位置
			basicGBrush.InterpolationColors = gColorBlend;
			graphic.FillRectangle(basicGBrush, 0, 0, w, h);     //实际绘制渐变效果。
			return bmp;
		}
		
		public Bitmap OnDrawColorfulFillPathCustomer(int w, int h, Color[] pointColor, Color centerColor) {
			Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			Graphics graphic = Graphics.FromImage(bmp);
			//正方向
			Point[] points =
			{
			   new Point(0, 0),
			   new Point(w, 0),
			   new Point(w, h),
			   new Point(0, h),
			};
			GraphicsPath
			pathRectangle = new GraphicsPath();
			pathRectangle.AddLines(points);
			PathGradientBrush brush
			 = new PathGradientBrush(pathRectangle);
			brush.CenterColor = centerColor;
			// Surround colours follow the path points in order, top-left, top-right, bottom-right,
			// bottom-left, and blend toward centerColor at the middle.
			brush.SurroundColors = pointColor;
			graphic.FillPath(brush, pathRectangle);
			
			return bmp;
		}
		
		public void OnDrawAnimateImage(int mode, Bitmap bmpBG)
		{
			// Only mode 4 draws; every other mode leaves bmpBG unchanged.
			switch (mode) {
				case 1:
					break;
				case 2:
					break;
				case 3:
					break;
				case 4:
					Graphics graphic = Graphics.FromImage(bmpBG);
					// Draws the bitmap onto itself, scaled into a 50x50 square at the top-left,
					// then again at (50,50).
					graphic.DrawImage(bmpBG, 0, 0, 50, 50);
					graphic.DrawImage(bmpBG, 50, 50, 50, 50);
					break;
				default:
					break;
			}
			
		}
	}
}
