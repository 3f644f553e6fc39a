namespace LedshowYQ
{
    /// <summary>
    /// A controller language from the Support.Language setting ("Name(alias)"): the name shown and
    /// the alias sent to the controller.
    /// </summary>
    public class LanguageInfo
    {
        public string DisplayName { get; set; }

        public string AliasName { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
