namespace LedshowYQ
{
    /// <summary>
    /// Display effect codes of the older dynamic areas, converted by the upload.
    /// </summary>
    public enum DynDisplayType
    {
        DISPLAY_COLORFUL,
        DISPLAY_RANDOM,
        DISPLAY_FENG,
        DISPLAY_ZOOM_IN,
        DISPLAY_ZOOM_OUT,
        DISPLAY_ZOOM_IN_OUT,
        DISPLAY_HORIZONTAL_ACROSS,
        DISPLAY_VERTICAL_ACROSS,
        DISPLAY_LEFT,
        DISPLAY_LEFT_LOOP,
        DISPLAY_BOTTOM,
        DISPLAY_BOTTOM_LOOP,
        DISPLAY_COLORFUL_UP,
        DISPLAY_AUTO_LOOP,
        AUTO_DISPLAY_HORIZONTAL,
        AUTO_DISPLAY_VERTICAL
    }
}
