/*
 * Gives names to the values 0 and 1 of display_style.
 */
namespace LedshowYQ
{
    /// <summary>
    /// TimeType.display_style.
    /// </summary>
    public enum DisplayStyle
    {
        ONLY_ONELINE = 0,
        MULTI_LINE = 1
    }
}
