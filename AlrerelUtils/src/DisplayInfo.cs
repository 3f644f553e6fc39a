/*
 * Holds display layout and styling settings as plain settable properties; nothing in the type
 * checks them or links one to another.
 */
using System.Drawing;
namespace Alrerel.Utils
{
	public class DisplayInfo
	{
		//是否是水平方向   
		public bool Horizontal  { get; set; }
		//显示的尺寸###===>显示尺寸
		public Size DisplaySize
		{ get; set; }

		//显示的图标的宽和高#
		public Size IconSize
		{ get; set; }

		//偏移
		public Size DeviationSize
		{ get; set; }
		/// <summary>
		/// Held as a Size, so its width and height are set separately.
		/// </summary>
		public Size SpacingSize
		{ get; set; }

		//字体
		public Font DisplayFont
		{ get; set; }
		//前景颜色
		public Color Foreground
		{ get; set; }
		//背景颜色
		public Color Background
		{ get; set; }
		/// <summary>
		/// Plain flag; nothing in this type reads it or changes the sizes.
		/// </summary>
		public bool DisplayAutoFit
		{ get; set; }
		//水平对齐方式
		public StringAlignment HorizontalAlignment
		{ get; set; }
		//垂直对齐方式
		public StringAlignment VerticalAlignment
		{ get; set; }
	}
}
