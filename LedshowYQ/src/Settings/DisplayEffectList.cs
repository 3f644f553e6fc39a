/*
 * Defines the XML shape of the display-effect settings: a DisplayEffectList root holding
 * DisplayEffect elements, each an effect name and an index.
 */
using System.Xml.Serialization;

namespace LedshowYQ.Settings
{
    /// <summary>
    /// 效果列表
    /// </summary>
    [XmlRoot("DisplayEffectList")]
    public class YBAppSoftDisplayEffectSettings
    {
        /// <summary>
        /// A newly built settings object starts with one default entry, None at index 0.
        /// XmlSerializer replaces this array when it reads a list.
        /// </summary>
        [XmlArrayItem("DisplayEffect"),XmlArray("DisplayEffectList")]
        public YBDisplayEffect[] YBDisplayEffectList = new YBDisplayEffect[]{
            new YBDisplayEffect()
        };
    }

    /// <summary>
    /// 显示效果
    /// </summary>
    [XmlRoot("DisplayEffect")]
    public class YBDisplayEffect
    {
        /// <summary>
        /// 效果名称
        /// </summary>
        [XmlElement("EffectName")]
        public string EffectName = "None";

        [XmlElement("EffectIndex")]
        public int EffectIndex = 0;
    }
}
