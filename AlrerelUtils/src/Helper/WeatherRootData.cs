/*
 * Plain data holders that mirror the nesting of the weather and air-quality JSON replies, one
 * class per level, so a reader that binds by property name can fill them directly. Every reading,
 * including temperatures and wind values, is kept as text, so callers must parse any numbers
 * themselves.
 */
using System.Collections.Generic;

namespace Alrerel.Utils.Helper
{
    /// <summary>
    /// 天气接口返回的数据 (the weather reply that RestfulHelper.ReadJsonToWeather parses)
    /// </summary>
    public class WeatherRootData
    {
        public List<WeatherResult> results { get; set; }
    }

    public class WeatherResult
    {
        public WeatherLocation location { get; set; }

        /// <summary>
        /// 逐日预报：[0] 今天，[1] 明天，[2] 后天
        /// </summary>
        public List<WeatherDaily> daily { get; set; }
    }

    public class WeatherLocation
    {
        public string name { get; set; }
    }

    /// <summary>
    /// Each WeatherDaily value is a string even where it holds a number, so a key absent from the
    /// reply leaves it null rather than zero.
    /// </summary>
    public class WeatherDaily
    {
        public string text_day { get; set; }
        public string code_day { get; set; }
        public string high { get; set; }
        public string low { get; set; }
        public string wind_direction { get; set; }
        public string wind_direction_degree { get; set; }
        public string wind_speed { get; set; }
        public string wind_scale { get; set; }
    }

    /// <summary>
    /// 空气质量接口返回的数据 (the air-quality reply that RestfulHelper.ReadJsonToAir parses)
    /// </summary>
    public class AirRootData
    {
        public List<AirResult> results { get; set; }
    }

    public class AirResult
    {
        public AirData air { get; set; }
    }

    public class AirData
    {
        public AirCity city { get; set; }
    }

    public class AirCity
    {
        public string aqi { get; set; }
        public string pm25 { get; set; }
        public string quality { get; set; }
    }
}
