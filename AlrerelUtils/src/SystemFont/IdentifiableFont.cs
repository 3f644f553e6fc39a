namespace Alrerel.Utils.SystemFont
{
    /// <summary>
    /// 可识别字体
    /// 这个类是为了，判断当前这个字体是否被安装过
    /// 并且统一字体名跟字体文件的联系
    /// </summary>
    public class IdentifiableFont
    {
        /// <summary>
        /// 字体族
        /// </summary>
        public string FamilyName { get; set; }
        /// <summary>
        /// 字体中文名
        /// </summary>
        public string FamilyChinesName { get; set; }
        /// <summary>
        /// 字体样式名
        /// </summary>
        public string Style { get; set; }
        /// <summary>
        /// 字体类型Open，TrueType等。。
        /// </summary>
        public string FontType { get; set; }
        /// <summary>
        /// 字体文件路径
        /// </summary>
        public string FontFilePath { get; set; }
    }
}
