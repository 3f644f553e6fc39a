namespace LedshowYQ
{
    /// <summary>
    /// window_type of picture areas (1 picture, 3 text, 7 slide show, 111 converted grid) and time
    /// areas (0 digital, 1 lunar).
    /// </summary>
    public enum WindowTypeEnum
    {
        WINDOW_COUNT = 0,
        WINDOW_ECLIPSE = 1,
        WINDOW_PIC = 1,
        WINDOW_TEXT = 3,
        WINDOW_COLORFUL = 7,
        WINDOW_FREEZE = 100,
        WINDOW_STUDY = 101,
        WINDOW_COLORFUL_PIC = 111
    }
}
