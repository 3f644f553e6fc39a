/*
 * Static helpers for a hyphen-free GUID string and for converting between Color and "0x"-prefixed
 * hex text. Color-to-text goes through OnColorToArgb, and text-to-color goes through
 * ColorTranslator.FromHtml.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;

namespace Alrerel.Utils.Helper
{
    /// <summary>
    /// 帮助类
    /// </summary>
    public class GlobalHelper
    {
        public static string OnCreateGuid()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 颜色类型转换字符串
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string OnConvertColorToString(Color color, string alternateColor = "#FFFFFF")
        {
            // An empty color (Name empty or "0") is replaced by alternateColor parsed as a color,
            // or by white when that string is null or shorter than two characters.
            if (string.IsNullOrEmpty(color.Name) || color.Name == "0")
                color = alternateColor != null && !string.IsNullOrEmpty(alternateColor) && alternateColor.Length >= 2 ? GlobalHelper.OnConvertStringToColor(alternateColor) : Color.White;
            byte[] data;
            // Color.White gives ToArgb -1, which "X2" prints as FFFFFFFF, so the result is
            // "0xFFFFFFFF".
            return "0x" + GlobalHelper.OnColorToArgb(color, out data).ToString("X2");
        }

        /// <summary>
        /// 颜色类型转换字符串
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color OnConvertStringToColor(string color)
        {
            // Every "0x" becomes "#", so "0xFF0000" is parsed as "#FF0000".
            return ColorTranslator.FromHtml(color.Replace("0x", "#"));
        }

        /// <summary>
        ///  转换颜色
        /// </summary>
        /// <param name="color"></param>
        /// <param name="argbarray"></param>
        /// <returns></returns>
        public static int OnColorToArgb(Color color, out byte[] argbarray)
        {
            // The bytes come back in host byte order, and ToInt32 reads them in that same order,
            // so the returned int equals color.ToArgb().
            argbarray = BitConverter.GetBytes(color.ToArgb()).ToArray();
            return BitConverter.ToInt32(argbarray, 0);
        }
    }
}
