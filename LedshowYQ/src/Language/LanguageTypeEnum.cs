using System.ComponentModel;

namespace LedshowYQ.Language
{
    /// <summary>
    /// The program's languages. The numbers are the Tags of the main form's language menu items
    /// (0 auto ... 17), handed to XSer.RefreshLanguage as they are; each description is the
    /// culture name of the language's catalogue.
    /// </summary>
    public enum LanguageTypeEnum
    {
        [Description("auto")]
        Auto = 0,
        [Description("en")]
        English = 1,
        [Description("zh-CHS")]
        SimplifiedChinese = 2,
        [Description("zh-CHT")]
        TraditionalChinese = 3,
        [Description("ko")]
        Korean = 4,
        [Description("ja")]
        Japanese = 5,
        [Description("fr")]
        French = 6,
        [Description("ru")]
        Russian = 7,
        [Description("th")]
        Thai = 8,
        [Description("ar")]
        Arabic = 9,
        [Description("de")]
        German = 10,
        [Description("es")]
        Spanish = 11,
        [Description("pt")]
        Portuguese = 12,
        [Description("vi")]
        Vietnamese = 13,
        [Description("kk")]
        Kazakh = 14,
        [Description("hr")]
        Croatian = 15,
        [Description("tr")]
        Turkish = 16,
        [Description("it-CH")]
        Tradotto = 17,
        [Description("zh-CHS")]
        SimplifiedChinese_simple = 18
    }
}
