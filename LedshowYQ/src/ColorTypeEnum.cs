/*
 * Layout values: text only, or text left with picture right.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ColorTextType.layout.
    /// </summary>
    public enum ColorTypeEnum
    {
        TEXT_ONLY = 0,
        TEXT_LEFT_PIC_RIGHT = 1
    }
}
