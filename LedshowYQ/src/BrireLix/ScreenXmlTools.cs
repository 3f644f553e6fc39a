/*
 * Loads an XML file into a caller-supplied document reference and reports through the return value
 * whether the file existed.
 */
using System.Xml;
using System.IO;

namespace LedshowYQ.BrireLix
{
   /// <summary>
   /// 屏幕类
   /// </summary>
    class ScreenXmlTools
    {
        /// <summary>
        /// 获取屏幕对象
        /// </summary>
        /// <param name="temp_group_screen_xml"></param>
        /// <param name="yb_screen_scan_path"></param>
        /// <returns></returns>
        public static bool Open_Group_Screen_XML(ref XmlDocument temp_group_screen_xml, string yb_screen_scan_path)
        {
            if (!File.Exists(yb_screen_scan_path))
            {
                // A missing file returns false and leaves the caller's reference untouched.
                return false;
            }
            temp_group_screen_xml = new XmlDocument();
            // Malformed XML throws here rather than returning false.
            temp_group_screen_xml.Load(yb_screen_scan_path);
            return true;
        }
    }
}
