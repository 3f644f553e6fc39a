/*
 * Gives grid column titles in the current language by handing back the text it is given.
 */
namespace LedshowYQ.Class
{
    /// <summary>
    /// 表格列标题的界面语言文字
    /// </summary>
    public static class UpdateLanguage
    {
        /// <summary>
        /// 返回当前语言的列标题；调用方传入的已是目录翻译后的文字，原样使用
        /// </summary>
        public static string UpdateLanguageValue(string value)
        {
            // No catalogue lookup happens here, so null comes back as null.
            return value;
        }
    }
}
