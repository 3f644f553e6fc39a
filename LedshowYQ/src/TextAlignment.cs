namespace LedshowYQ
{
    /// <summary>
    /// Alignment of time area text.
    /// </summary>
    public enum TextAlignment
    {
        ALIGNMENT_LEFT = 0,
        ALIGNMENT_CENTER = 1,
        ALIGNMENT_RIGHT = 2
    }
}
