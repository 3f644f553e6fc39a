using System.IO;

namespace LedshowYQ.PopView
{
    public static class PopViewHelper
    {
        /// <summary>
        /// 文件后缀名 without the dot ("a.PNG" gives "PNG"); the panels put it after the unit's
        /// identifier to name the file on the controller.
        /// </summary>
        public static string GetSuffixName(string fileName)
        {
            return Path.GetExtension(fileName).TrimStart('.');
        }
    }
}
