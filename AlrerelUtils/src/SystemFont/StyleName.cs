/*
 * Holds the style names Regular, Bold, Italic and Bold Italic as constant strings.
 */
namespace Alrerel.Utils.SystemFont
{
    public class StyleName
    {
        public const string Regular = "Regular";
        public const string Bold = "Bold";
        public const string Italic = "Italic";
        public const string BoldItalic = "Bold Italic";
    }
}
