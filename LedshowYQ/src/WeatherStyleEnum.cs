namespace LedshowYQ
{
    /// <summary>
    /// Layout of a weather area on the controller.
    /// </summary>
    public enum WeatherStyleEnum
    {
        WEATHER_NEW_STYLE_TOP,
        WEATHER_NEW_STYLE_TOP_CN_WEEK,
        WEATHER_NEW_STYLE_BOTTOM,
        WEATHER_NEW_STYLE_RIGHT,
        WEATHER_NEW_STYLE_RIGHT_WITHOUT_WEEK,
        WEATHER_NEW_STYLE_RIGHT_VERTICAL,
        WEATHER_NEW_STYLE_RIGHT_VERTICAL_CN_WEEK,
        WEATHER_NEW_STYLE_RIGHT_VERTICAL_NO_WEEK
    }
}
