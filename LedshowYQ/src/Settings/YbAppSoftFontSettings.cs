/*
 * Font table settings that XmlSerializer maps to and from a FontTable root holding FontInfo items.
 */
namespace LedshowYQ.Settings
{
    using System.Xml.Serialization;

    [XmlRoot("FontTable")]
    public class YBAppSoftFontSettings
    {
        [XmlArray("FontTable"), XmlArrayItem("FontInfo")]
        public YBFontInfo[] FontTable; 

        /// <summary>
        /// Seeds one default FontInfo, so a freshly constructed instance never has an empty table.
        /// </summary>
        public YBAppSoftFontSettings()
        {
            FontTable = new YBFontInfo[]
            {
                new YBFontInfo()
            };
        }
    }

    [XmlRoot("FontInfo")]
    public class YBFontInfo
    {
        [XmlElement("FontName")]
        public string FontName = "Microsoft YaHei";
        [XmlElement("FontDesc")]
        public string FontDesc = "Microsoft YaHei";
    }
}
