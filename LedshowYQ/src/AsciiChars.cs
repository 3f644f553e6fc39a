namespace LedshowYQ
{
    /// <summary>
    /// Characters a numeric text box lets through.
    /// </summary>
    public static class AsciiChars
    {
        public const char Backspace = '\b';
        public const char CarriageReturn = '\r';
        public const char FullStop = '.';
        public const char Zero = '0';
        public const char Nine = '9';
    }
}
