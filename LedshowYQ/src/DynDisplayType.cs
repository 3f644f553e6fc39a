namespace LedshowYQ
{
    /// <summary>
    /// Display effect codes of the older dynamic areas, converted by the upload; the pushing (3-6) and
    /// looping (44-47) effects take the speeds 14-17 as in the other areas.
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
        DISPLAY_LEFT = 3,
        DISPLAY_LEFT_LOOP = 44,
        DISPLAY_BOTTOM = 6,
        DISPLAY_BOTTOM_LOOP = 47,
        DISPLAY_COLORFUL_UP = 12,
        DISPLAY_AUTO_LOOP,
        AUTO_DISPLAY_HORIZONTAL,
        AUTO_DISPLAY_VERTICAL
    }
}
