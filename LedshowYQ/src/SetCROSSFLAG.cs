/*
 * Names the two integer codes a screen's cross flag can hold.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.cross_flag.
    /// </summary>
    public enum SetCROSSFLAG
    {
        NONE = 0,
        ONLY_X = 1
    }
}
