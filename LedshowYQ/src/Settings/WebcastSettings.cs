using System.Xml;
using System.Xml.Serialization;
using Alrerel.Xml;
//namespace的名称必须为LedshowYQ.Settings
namespace LedshowYQ.Settings
{
    /// <summary>
    /// WebcastList的根类，用于序列化WebcastList.xml文件
    /// </summary>
    [XmlRoot("WebcastList")]
    public class WebcastSettings
    {
        //YBWebcastList表示由0到多个Webcast对象组成的列表，其XML的名称为WebcastList
        [XmlArray("WebcastList"), XmlArrayItem("Webcast")]
        public Webcast[] YBWebcastList = { new Webcast() };
    }

    /// <summary>
    /// Webcast对象
    /// </summary>
    [XmlRoot("Webcast")]
    public class Webcast
    {
        //WebcastName为Webcast对象对应的XML名称
        [XmlElement("WebcastName")]
        public string WebcastName = "None";
        //WebcastUrl为Webcast对象对应的Url
        [XmlElement("WebcastUrl")]
        public string WebcastUrl = "None";
    }
}
