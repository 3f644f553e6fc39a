namespace LedshowYQ
{
    /// <summary>
    /// Display effects of the weather areas: sliding in 3-6 and looping text 44-47, as the weather view offers them.
    /// </summary>
    public enum WeatherDisplayType
    {
        WEATHER_SIMPLE_FROM_LEFT = 3,
        WEATHER_SIMPLE_FROM_RIGHT,
        WEATHER_SIMPLE_FROM_TOP,
        WEATHER_SIMPLE_FROM_BOTTOM = 6,
        WEATHER_TEXT_LOOP_LEFT = 44,
        WEATHER_TEXT_LOOP_RIGHT,
        WEATHER_TEXT_LOOP_TOP,
        WEATHER_TEXT_LOOP_BOTTOM = 47,
        WEATHER_CN_RIGHT_VERTICAL_NO_WEEK = 8,
        WEATHER_CN_LEFT_TILT_LOOP,
        WEATHER_CN_RIGHT_TILT_LOOP,
        WEATHER_AUTO_CHANGE
    }
}
