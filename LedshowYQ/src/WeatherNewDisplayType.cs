namespace LedshowYQ
{
    /// <summary>
    /// Weather effects on the controller.
    /// </summary>
    public enum WeatherNewDisplayType
    {
        DISPLAY_COLORFUL_UP_FILL_COLOR,
        EFFECT_LEFT_LOOP,
        EFFECT_RIGHT_LOOP,
        HORIZONTAL_SHIFT,
        BROAD_LEFT,
        VERTICAL_SHIFT,
        BROAD_DOWN
    }
}
