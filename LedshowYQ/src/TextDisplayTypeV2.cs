namespace LedshowYQ
{
    /// <summary>
    /// Text effects that the upload renders with scrolling.
    /// </summary>
    public enum TextDisplayTypeV2
    {
        TEXT_LEFT_ROLL = 46,
        TEXT_LEFT_ROLL_LOOP = 47,
        TEXT_STAGGERED_LOOP = 48
    }
}
