namespace LedshowYQ
{
    /// <summary>
    /// Page kind of a colourful text unit.
    /// </summary>
    public enum ColorTextTypeEnum
    {
        COLORTEXT_PAGE = 1
    }
}
