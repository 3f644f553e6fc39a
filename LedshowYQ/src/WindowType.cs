namespace LedshowYQ
{
    /// <summary>
    /// Area window types and the screen node's image index.
    /// </summary>
    public enum WindowType
    {
        DRAW_CHIP = 2,
        ScreenIcon = 1,
        BMP = 4,
        StoreScolleText = 3,
        LIST_WINDOW = 7,
        VideoPicture = 1
    }
}
