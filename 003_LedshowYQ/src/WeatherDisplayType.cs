namespace LedshowYQ
{
    /// <summary>
    /// Display effects of the weather areas, in the order the weather view offers them.
    /// </summary>
    public enum WeatherDisplayType
    {
        WEATHER_SIMPLE_FROM_LEFT,
        WEATHER_SIMPLE_FROM_RIGHT,
        WEATHER_SIMPLE_FROM_TOP,
        WEATHER_SIMPLE_FROM_BOTTOM,
        WEATHER_TEXT_LOOP_LEFT,
        WEATHER_TEXT_LOOP_RIGHT,
        WEATHER_TEXT_LOOP_TOP,
        WEATHER_TEXT_LOOP_BOTTOM,
        WEATHER_CN_RIGHT_VERTICAL_NO_WEEK,
        WEATHER_CN_LEFT_TILT_LOOP,
        WEATHER_CN_RIGHT_TILT_LOOP,
        WEATHER_AUTO_CHANGE
    }
}
