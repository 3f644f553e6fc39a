/*
 * Builds the fixed-layout data structures for five kinds of live display areas: weather, sensor,
 * time, lunar calendar and countdown. Each builder reads a node's settings and narrows numeric
 * options to bytes. It turns color names into packed ARGB values and writes strings as UTF-16
 * bytes into zero-filled arrays of fixed size. Every builder looks the font up with
 * FormPublicMethod.OnGetSystemPathForFontName, falls back to FontName when that returns null, and
 * then renames the node's font. All but the weather builder copy the resolved font file path,
 * while the weather builder also pulls a three-day forecast and air data from
 * GobalData.weatherThread in a language chosen from GobalData.languageTypeEnum.
 */
using Alrerel.DBUtils;
using Alrerel.DynamicallyPre;
using Alrerel.Utils.Helper;
using Alrerel.Xml;
using log4net;
using LedshowYQ.Language;
using LedshowYQ.Model;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// 构造天气控件数据到下载命令结构里
        /// </summary>
        /// <param name="ob">源数据：WeatherType</param>
        /// <param name="isEnglish">true 英语显示</param>
        /// <param name="isAdd">true 添加控件，false更新控件</param>
        /// <returns></returns>
        public static Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData OnCreateWeaterStruct(object ob, bool isEnglish = false, bool isAdd = false)
        {
            #region

            /*
            alignment_h":"0","area":"天河东圃","area_id":"101015103","bg_transparency":"100","broder_enable":"0","broder_key":"0",
            "city":"广州市","city_alias":"","city_enable":"0","comfort_index_enable":"0","county":"天河区","data_source":"0","display_mode":"0","display_style":"0",
             "dressing_index_enable":"0","font":"宋体","font_size":"32","font_bold":"0","font_italic":"0","font_underline":"0","font_color":"Yellow","icon_w":"32","broder_widh":"0","weather_quality_enable":"0",
		    "wind_direction_enable":"0","icon_enable":"1","temperature_unit":"1","weather_enable":"0","temperature_enable":"1","BindData":"18,23,晴,多云,93"
            */
            #endregion
            WeatherType ledWeatherInfo = null;
            // Accepts a WeatherType or a PictureType. A PictureType is copied field by field into
            // a fresh WeatherType, so the rest of the method reads one shape.
            if (ob is WeatherType)
            {
                // This is the caller's own object, so the font rename further down changes the
                // WeatherType that was passed in.
                ledWeatherInfo = (WeatherType)ob;
            }
            else if (ob is PictureType)
            {
                PictureType pictureTem = (PictureType)ob;
                // The copy is a new object, so a later font rename lands on it and leaves the
                // PictureType passed in unchanged.
                ledWeatherInfo = new WeatherType();
                ledWeatherInfo.alignment_h = pictureTem.alignment_h;
                ledWeatherInfo.area = pictureTem.area;
                ledWeatherInfo.area_id = pictureTem.area_id;
                ledWeatherInfo.bg_transparency = pictureTem.bg_transparency;
                ledWeatherInfo.broder_enable = pictureTem.broder_enable;
                ledWeatherInfo.broder_key = pictureTem.broder_key;
                ledWeatherInfo.city = pictureTem.city;
                ledWeatherInfo.city_alias = pictureTem.city_alias;
                ledWeatherInfo.city_enable = pictureTem.city_enable;
                ledWeatherInfo.comfort_index_enable = pictureTem.comfort_index_enable;
                ledWeatherInfo.county = pictureTem.county;
                ledWeatherInfo.data_source = pictureTem.data_source;
                ledWeatherInfo.display_style = pictureTem.display_style;
                ledWeatherInfo.display_mode = pictureTem.display_mode;
                ledWeatherInfo.icon_enable = pictureTem.icon_enable;
                ledWeatherInfo.icon_w = pictureTem.icon_w;
                ledWeatherInfo.weather_enable = pictureTem.weather_enable;
                ledWeatherInfo.temperature_enable = pictureTem.temperature_enable;
                ledWeatherInfo.weather_quality_enable = pictureTem.weather_quality_enable;
                ledWeatherInfo.wind_direction_enable = pictureTem.wind_direction_enable;
                ledWeatherInfo.dressing_index_enable = pictureTem.dressing_index_enable;

                ledWeatherInfo.font = pictureTem.font;
                ledWeatherInfo.font_size = pictureTem.font_size;
                ledWeatherInfo.font_bold = pictureTem.font_bold;
                ledWeatherInfo.font_italic = pictureTem.font_italic;
                ledWeatherInfo.font_underline = pictureTem.font_underline;
                ledWeatherInfo.font_color = pictureTem.font_color;
                ledWeatherInfo.temperature_unit = pictureTem.temperature_unit;
            }

            Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData weather2Ser = new Alrerel.DynamicallyPre.LedAreaInfo.WeathterAreaData();
            // display_style and display_mode are strings and are parsed here, while the enable
            // flags and font options below are cast straight to byte; a display_mode of "1" gives
            // m_multiline 1.
            weather2Ser.m_Style = int.Parse(ledWeatherInfo.display_style);
            weather2Ser.m_multiline = byte.Parse(ledWeatherInfo.display_mode);
            weather2Ser.m_icon_enable = (byte)ledWeatherInfo.icon_enable;
            weather2Ser.m_icon_size = ledWeatherInfo.icon_w;
            weather2Ser.m_city_enable = (byte)ledWeatherInfo.city_enable;
            weather2Ser.m_weather_enable = (byte)ledWeatherInfo.weather_enable;
            weather2Ser.m_temperature_enable = (byte)ledWeatherInfo.temperature_enable;
            weather2Ser.m_atmosphere_enable = (byte)ledWeatherInfo.weather_quality_enable;
            weather2Ser.m_wind_enable = (byte)ledWeatherInfo.wind_direction_enable;
            weather2Ser.m_pm25_enable = (byte)ledWeatherInfo.dressing_index_enable;
            // Each text field gets a zero-filled buffer of fixed size. Encoding.Unicode writes two
            // bytes per character, so a 64-byte buffer has room for 32 characters and its unused
            // tail stays zero.
            weather2Ser.m_font = new byte[64];
            weather2Ser.m_fontsize = (byte)ledWeatherInfo.font_size;
            weather2Ser.m_bold = (byte)ledWeatherInfo.font_bold;
            weather2Ser.m_italic = (byte)ledWeatherInfo.font_italic;
            weather2Ser.m_underline = (byte)ledWeatherInfo.font_underline;
            weather2Ser.m_align = (byte)ledWeatherInfo.alignment_h;
            // ToArgb packs alpha, red, green and blue into one int with alpha in the top byte. The
            // cast to uint keeps the same bits, so any opaque color becomes 0xFF000000 or above.
            weather2Ser.m_Color = (uint)GlobalHelper.OnConvertStringToColor(ledWeatherInfo.font_color).ToArgb();

            weather2Ser.m_weather = new byte[64];
            weather2Ser.m_temperature = new byte[64];
            weather2Ser.m_city = new byte[64];
            // The air-quality text joins a label, the index and a quality word, and it gets 128
            // bytes (64 characters) instead of 64.
            weather2Ser.m_atmosphere = new byte[128];
            weather2Ser.m_wind = new byte[64];
            weather2Ser.m_pm25 = new byte[64];
            // Icon buffers take 520 bytes, which is room for a path of 260 UTF-16 characters; the
            // tomorrow and after-tomorrow sets below use the same sizes.
            weather2Ser.m_icon = new byte[520];

            weather2Ser.m_tomorrow_weather = new byte[64];
            weather2Ser.m_tomorrow_temperature = new byte[64];
            weather2Ser.m_tomorrow_wind = new byte[64];
            weather2Ser.m_tomorrow_icon = new byte[520];

            weather2Ser.m_after_tomorrow_weather = new byte[64];
            weather2Ser.m_after_tomorrow_temperature = new byte[64];
            weather2Ser.m_after_tomorrow_wind = new byte[64];
            weather2Ser.m_after_tomorrow_icon = new byte[520];

            //  天气控件字体初始化处理逻辑
            //  1 使用窗口加载过程中获取的系统字体，在这里重新验证每一个字体时候可用
            //  2 窗口加载过程中验证系统字体可用，则在验证打印过程中无需重新验证
            SystemFontsInfo infoTem = FormPublicMethod.OnGetSystemPathForFontName(ledWeatherInfo.font);
            //屏上存储的字体名称为英文名称，系统字库中查找失败则按中文名称查找
            if (infoTem == null)
            {
                // Reached when the name is not among the system fonts. FontName resolves it for
                // the current language, and its Chinese family name replaces ledWeatherInfo.font,
                // so the m_font bytes written next carry the resolved name.
                infoTem = FontName(null, (int)GobalData.languageTypeEnum, ledWeatherInfo.font);
                ledWeatherInfo.font = infoTem.SysFont.FamilyChinesName;
            }
            // Only the font name is sent for a weather area; unlike the other builders, no font
            // file path is copied.
            byte[] bFont = System.Text.Encoding.Unicode.GetBytes(ledWeatherInfo.font);
            Array.Copy(bFont, weather2Ser.m_font, bFont.Length);

            WeatherAirInfo cityWeather = new WeatherAirInfo();

            if (GobalData.languageTypeEnum == LanguageTypeEnum.SimplifiedChinese)
            {
                // Simplified Chinese and Auto both request "zh-Hans" and Traditional Chinese
                // requests "zh-Hant". Every branch sets isEnglish, and that flag decides how the
                // wind text is formatted further down.
                cityWeather = GobalData.weatherThread.GetCityWeather(ledWeatherInfo.area_id, "zh-Hans");
                isEnglish = false;
            }
            else if (GobalData.languageTypeEnum == LanguageTypeEnum.TraditionalChinese)
            {
                cityWeather = GobalData.weatherThread.GetCityWeather(ledWeatherInfo.area_id, "zh-Hant");
                isEnglish = false;
            }
            else if (GobalData.languageTypeEnum == LanguageTypeEnum.Auto)
            {
                cityWeather = GobalData.weatherThread.GetCityWeather(ledWeatherInfo.area_id, "zh-Hans");
                isEnglish = false;
            }
            else
            {
                isEnglish = true;
                // Any other language asks first for the code taken from the enum's description. If
                // no WeatherInfo comes back, a second lookup with "en" is made and its result is
                // used as it is.
                cityWeather = GobalData.weatherThread.GetCityWeather(ledWeatherInfo.area_id, testread.GetDescription(GobalData.languageTypeEnum));
                if (cityWeather.WeatherInfo == null)
                {
                    cityWeather = GobalData.weatherThread.GetCityWeather(ledWeatherInfo.area_id, "en");
                }
            }

            //超时且设置为无数据时也发送，则直接返回未填充天气数据的结构
            if ((cityWeather.WeatherInfo == null) && (GobalData.WeatherTimeout > 1 && GobalData.AppSoftConfigInfo.WeatherNoneIsSend))
            {
                // Reached only when no forecast arrived, GobalData.WeatherTimeout is above 1 and
                // WeatherNoneIsSend is set. The struct goes out with style, font and enable fields
                // filled and every weather text and icon buffer still all zero.
                return weather2Ser;
            }
            //    初始化天气数据
            //    初始化PM2.5数据
            #region

            //  天气
            byte[] bWeather = System.Text.Encoding.Unicode.GetBytes(cityWeather.WeatherInfo.results[0].daily[0].text_day);
            // Today comes from daily[0] of results[0]. Tomorrow and the day after repeat these
            // steps further down with daily[1] and daily[2].
            Array.Copy(bWeather, weather2Ser.m_weather, bWeather.Length);
            string strTemperature = cityWeather.WeatherInfo.results[0].daily[0].low + "/" + cityWeather.WeatherInfo.results[0].daily[0].high + "℃";
            // temperature_unit 1 selects Fahrenheit, computed in integer arithmetic as C*9/5+32
            // with truncating division. Low 18 and high 23 give 162/5=32+32=64 and 207/5=41+32=73,
            // so "18/23℃" becomes "64/73℉"; -3 gives -27/5=-5+32=27. Both values must parse as
            // integers.
            if (ledWeatherInfo.temperature_unit == 1)
                strTemperature = (int.Parse(cityWeather.WeatherInfo.results[0].daily[0].low) * 9 / 5 + 32) + "/" + (int.Parse(cityWeather.WeatherInfo.results[0].daily[0].high) * 9 / 5 + 32) + "℉";
            // The finished temperature text passes through GobalData.allcatalog.GetString before
            // it is encoded, like the other localized labels in this method.
            byte[] bTemperature = System.Text.Encoding.Unicode.GetBytes(GobalData.allcatalog.GetString(strTemperature));
            Array.Copy(bTemperature, weather2Ser.m_temperature, bTemperature.Length);
            //    城市
            byte[] bCity = System.Text.Encoding.Unicode.GetBytes(string.IsNullOrEmpty(ledWeatherInfo.city_alias) ? cityWeather.WeatherInfo.results[0].location.name : ledWeatherInfo.city_alias);
            // The city buffer holds city_alias when it is set, and otherwise the location name
            // from the forecast.
            Array.Copy(bCity, weather2Ser.m_city, bCity.Length);
            //空气质量指数
            byte[] bWeatherQuality = System.Text.Encoding.Unicode.GetBytes(cityWeather.AirInfo == null ? "" : GobalData.allcatalog.GetString("Air index") + " " + cityWeather.AirInfo.results[0].air.city.aqi + " " + cityWeather.AirInfo.results[0].air.city.quality);
            // With no AirInfo the text is empty and the buffer stays zero. Otherwise it is the
            // localized "Air index" label, the aqi and the quality, joined by single spaces.
            Array.Copy(bWeatherQuality, weather2Ser.m_atmosphere, bWeatherQuality.Length);

            // Wind text is the direction, an optional suffix, a "<" separator and the strength. In
            // Chinese mode "风" is added unless the direction contains "无持续", and strength is
            // wind_scale plus "级", so direction D with scale 3 gives "D风<3级". In English mode
            // there is no suffix, and strength is wind_speed plus the localized "km/h".
            string windDirectionTem = cityWeather.WeatherInfo.results[0].daily[0].wind_direction;
            string windDirectionLevelTem = (isEnglish || cityWeather.WeatherInfo.results[0].daily[0].wind_direction.Contains("无持续") ? "" : "风") + "<";
            string windDirectionLevelValueTem = isEnglish ? cityWeather.WeatherInfo.results[0].daily[0].wind_speed + GobalData.allcatalog.GetString("km/h") : cityWeather.WeatherInfo.results[0].daily[0].wind_scale + "级";
            string strWindDirectionValue = windDirectionTem + windDirectionLevelTem + windDirectionLevelValueTem;
            //风向
            byte[] bWindDirection = System.Text.Encoding.Unicode.GetBytes(strWindDirectionValue);
            Array.Copy(bWindDirection, weather2Ser.m_wind, bWindDirection.Length);
            //PM2.5
            byte[] bPM25 = System.Text.Encoding.Unicode.GetBytes(cityWeather.AirInfo == null ? "" : "PM2.5 " + cityWeather.AirInfo.results[0].air.city.pm25);
            // PM2.5 text is "PM2.5 " followed by the pm25 value, or empty when AirInfo is null.
            Array.Copy(bPM25, weather2Ser.m_pm25, bPM25.Length);
            //    图标路径
            if (!string.IsNullOrEmpty(cityWeather.WeatherInfo.results[0].daily[0].code_day))
            {
                // The icon is sent as a file path, not as image data:
                // appPath\image\weather\<code>_64.png. code_day goes through Convert.ToInt32, so
                // "04" is written as "4". When code_day is empty the icon buffer stays zero.
                byte[] bFileName = System.Text.Encoding.Unicode.GetBytes(GobalData.appPath + "\\image\\weather\\" + Convert.ToInt32(cityWeather.WeatherInfo.results[0].daily[0].code_day) + "_" + 64 + ".png");
                Array.Copy(bFileName, weather2Ser.m_icon, bFileName.Length);
            }
            ///明天天气
            //温度
            string strTomorrowTemperature = cityWeather.WeatherInfo.results[0].daily[1].low + "/" + cityWeather.WeatherInfo.results[0].daily[1].high + "℃";
            // Tomorrow repeats today's temperature, weather text, wind and icon steps on daily[1]
            // and writes to the m_tomorrow_ buffers. The later days carry no air-quality or PM2.5
            // text.
            if (ledWeatherInfo.temperature_unit == 1)
                strTomorrowTemperature = (int.Parse(cityWeather.WeatherInfo.results[0].daily[1].low) * 9 / 5 + 32) + "/" + (int.Parse(cityWeather.WeatherInfo.results[0].daily[1].high) * 9 / 5 + 32) + "℉";
            byte[] bTomorrowTemperature = System.Text.Encoding.Unicode.GetBytes(GobalData.allcatalog.GetString(strTomorrowTemperature));
            Array.Copy(bTomorrowTemperature, weather2Ser.m_tomorrow_temperature, bTomorrowTemperature.Length);
            //    天气
            byte[] bTomorrowWeather = System.Text.Encoding.Unicode.GetBytes(cityWeather.WeatherInfo.results[0].daily[1].text_day);
            // Weather text for tomorrow is the forecast's text_day, encoded as it comes.
            Array.Copy(bTomorrowWeather, weather2Ser.m_tomorrow_weather, bTomorrowWeather.Length);
            //    风力
            byte[] bTomorrowWind = System.Text.Encoding.Unicode.GetBytes(cityWeather.WeatherInfo.results[0].daily[1].wind_direction + (isEnglish || cityWeather.WeatherInfo.results[0].daily[1].wind_direction.Contains("无持续") ? "" : "风") + "<" + (isEnglish ? cityWeather.WeatherInfo.results[0].daily[1].wind_speed + GobalData.allcatalog.GetString("km/h") : cityWeather.WeatherInfo.results[0].daily[1].wind_scale + "级"));
            // Same wind rule as for today, built in one expression: direction, "风" unless English
            // or "无持续", "<", then scale with "级" or speed with "km/h".
            Array.Copy(bTomorrowWind, weather2Ser.m_tomorrow_wind, bTomorrowWind.Length);
            //    图标路径
            if (!string.IsNullOrEmpty(cityWeather.WeatherInfo.results[0].daily[1].code_day))
            {

                // Same icon path rule as today, using tomorrow's code_day.
                byte[] bTomorrowFileName = System.Text.Encoding.Unicode.GetBytes(GobalData.appPath + "\\image\\weather\\" + Convert.ToInt32(cityWeather.WeatherInfo.results[0].daily[1].code_day) + "_" + 64 + ".png");
                Array.Copy(bTomorrowFileName, weather2Ser.m_tomorrow_icon, bTomorrowFileName.Length);
            }
            //后天天气
            //温度
            string strAfterTomorrowTemperature = cityWeather.WeatherInfo.results[0].daily[2].low + "/" + cityWeather.WeatherInfo.results[0].daily[2].high + "℃";
            // The day after tomorrow reads daily[2], so the forecast must hold at least three
            // days. The Fahrenheit rule matches today's.
            if (ledWeatherInfo.temperature_unit == 1)
                strAfterTomorrowTemperature = (int.Parse(cityWeather.WeatherInfo.results[0].daily[2].low) * 9 / 5 + 32) + "/" + (int.Parse(cityWeather.WeatherInfo.results[0].daily[2].high) * 9 / 5 + 32) + "℉";
            byte[] bAfterTomorrowTemperature = System.Text.Encoding.Unicode.GetBytes(GobalData.allcatalog.GetString(strAfterTomorrowTemperature));
            Array.Copy(bAfterTomorrowTemperature, weather2Ser.m_after_tomorrow_temperature, bAfterTomorrowTemperature.Length);
            //    天气
            byte[] bAfterTomorrowWeather = System.Text.Encoding.Unicode.GetBytes(cityWeather.WeatherInfo.results[0].daily[2].text_day);
            Array.Copy(bAfterTomorrowWeather, weather2Ser.m_after_tomorrow_weather, bAfterTomorrowWeather.Length);
            //    风力
            byte[] bAfterTomorrowWind = System.Text.Encoding.Unicode.GetBytes(cityWeather.WeatherInfo.results[0].daily[2].wind_direction + (isEnglish || cityWeather.WeatherInfo.results[0].daily[2].wind_direction.Contains("无持续") ? "" : "风") + "<" + (isEnglish ? cityWeather.WeatherInfo.results[0].daily[2].wind_speed + GobalData.allcatalog.GetString("km/h") : cityWeather.WeatherInfo.results[0].daily[2].wind_scale + "级"));
            // Wind text for the day after tomorrow follows the same rule as for the two days
            // before it.
            Array.Copy(bAfterTomorrowWind, weather2Ser.m_after_tomorrow_wind, bAfterTomorrowWind.Length);
            //    图标路径
            if (!string.IsNullOrEmpty(cityWeather.WeatherInfo.results[0].daily[2].code_day))
            {

                // Same icon path rule, using code_day from daily[2].
                byte[] bAfterTomorrowFileName = System.Text.Encoding.Unicode.GetBytes(GobalData.appPath + "\\image\\weather\\" + Convert.ToInt32(cityWeather.WeatherInfo.results[0].daily[2].code_day) + "_" + 64 + ".png");
                Array.Copy(bAfterTomorrowFileName, weather2Ser.m_after_tomorrow_icon, bAfterTomorrowFileName.Length);
            }

            #endregion
            // At this point every text buffer with source data has been filled for all three days.
            return weather2Ser;

        }

        /// <summary>
        /// 构造传感器控件数据到下载命令结构里
        /// </summary>
        /// <param name="sn">源数据：SensorNode</param>
        /// <param name="potocol_ver">协议版本</param>
        /// <returns></returns>
        public static Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData OnCreateSensorStruct(SensorNode sn, int potocol_ver)
        {
            // The struct is created outside the try block. After an exception the caller still
            // gets it, holding the fields set before the failure and defaults for the rest.
            Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData sensor2Ser = new Alrerel.DynamicallyPre.LedAreaInfo.SensorAreaData();
            try
            {
                sensor2Ser.m_fontsize = (byte)sn.Obj.font_size;
                sensor2Ser.m_bold = (byte)sn.Obj.font_bold;
                sensor2Ser.m_italic = (byte)sn.Obj.font_italic;
                sensor2Ser.m_underline = (byte)sn.Obj.font_underline;
                sensor2Ser.m_text_enable = (byte)sn.Obj.dispaly_fixed_text;
                sensor2Ser.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(sn.Obj.normal_color).ToArgb();
                // unit_scale is assigned without narrowing, unlike the byte-sized options above.
                sensor2Ser.m_unitscale = sn.Obj.unit_scale;

                sensor2Ser.m_font = new byte[64];
                sensor2Ser.m_text = new byte[64];
                sensor2Ser.m_unit = new byte[64];
                // Static text and font path get 512 bytes (256 characters); font name, value and
                // unit get 64 bytes each.
                sensor2Ser.m_statictext = new byte[512];
                sensor2Ser.m_fontPath = new byte[512];
                byte[] bFont = System.Text.Encoding.Unicode.GetBytes(sn.Obj.font);
                Array.Copy(bFont, sensor2Ser.m_font, bFont.Length);

                string strUnit = "";
                // OnGetPreviewSensorString returns the value text for the given protocol version
                // and passes the unit out separately. Each goes into its own buffer.
                string strValue = GobalData.PreviewMethod.OnGetPreviewSensorString(sn.Obj, potocol_ver, out strUnit);

                byte[] bText = System.Text.Encoding.Unicode.GetBytes(strValue);
                Array.Copy(bText, sensor2Ser.m_text, bText.Length);
                byte[] bUnit = System.Text.Encoding.Unicode.GetBytes(strUnit);
                Array.Copy(bUnit, sensor2Ser.m_unit, bUnit.Length);
                // fixed_text is copied whether or not m_text_enable is set.
                byte[] bStaticText = System.Text.Encoding.Unicode.GetBytes(sn.Obj.fixed_text);
                Array.Copy(bStaticText, sensor2Ser.m_statictext, bStaticText.Length);

                //  传感器控件字体初始化处理逻辑
                //  1 使用窗口加载过程中获取的系统字体，在这里重新验证每一个字体时候可用
                //  2 窗口加载过程中验证系统字体可用，则在验证打印过程中无需重新验证
                SystemFontsInfo infoTem = FormPublicMethod.OnGetSystemPathForFontName(sn.Obj.font);
                //屏上存储的字体名称为英文名称，系统字库中查找失败则按中文名称查找
                if (infoTem == null)
                {
                    infoTem = FontName(null, (int)GobalData.languageTypeEnum, sn.Obj.font);
                    sn.Obj.font = infoTem.SysFont.FamilyChinesName;
                }
                // The resolved font's full file path is written as UTF-16 into the 512-byte
                // buffer.
                byte[] bSysFontAbsolutePath = System.Text.Encoding.Unicode.GetBytes(infoTem.SysFont.FontFilePath);
                Array.Copy(bSysFontAbsolutePath, sensor2Ser.m_fontPath, bSysFontAbsolutePath.Length);

            }
            catch (Exception e)
            {
                // Only the message is logged. The exception is not rethrown, and the partly filled
                // struct is returned.
                logger.ErrorFormat("OnCreateSensorStruct >>error>{0:s}", e.Message);
            }
            return sensor2Ser;
        }

        /// <summary>
        /// 构造实时控件_时间数据到下载命令结构里
        /// </summary>
        /// <param name="tn">源数据：TimeNode</param>
        /// <returns></returns>
        public static Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData OnCreateTimeStruct(TimeNode tn)
        {
            #region

            /*
            "combat_day":"983","combat_time":"120000","display_style":"1","dispaly_fixed_text":"0",
		    "font":"宋体","font_alignment":"0","font_italic":"0","font_bold":"0","font_size":"32","font_underline":"0","fixed_text":"",
		    "time_color":"Red","time_enable":"1","timediff_day":"0","timediff_flag":"0","timediff_hour":"0","timediff_min":"0",
            "week_color":"Green","week_enable":"0","week_perfix":"","week_suffix":"","ymd_color":"Yellow","ymd_enable":"0",
		    "ymd_format":"0","time_format":"0","week_format":"0","fixed_text_color":"Yellow", "fixed_text_colors":"[GBR]\r\nG=0\r\nB=255\r\nR=255"
            */
            #endregion
            Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData time2Ser = new Alrerel.DynamicallyPre.LedAreaInfo.TimeAreaData();

            time2Ser.m_timediff_flag = (byte)tn.Obj.timediff_flag;
            // The day offset is taken from combat_day, where the time area stores it, and narrowed
            // to a byte. An empty value gives 0.
            time2Ser.m_timediff_day = (byte)(string.IsNullOrEmpty(tn.Obj.combat_day) ? 0 : int.Parse(tn.Obj.combat_day));
            // Hour and minute offsets are narrowed to byte, as are the flag and day above.
            time2Ser.m_timediff_hour = (byte)tn.Obj.timediff_hour;
            time2Ser.m_timediff_min = (byte)tn.Obj.timediff_min;
            time2Ser.m_timediff_sec = (byte)tn.Obj.combat_time;
            // The three format settings go through Convert.ToInt32 and are then narrowed, so
            // ymd_format "0" gives m_nDateStyle 0.
            time2Ser.m_nDateStyle = (byte)Convert.ToInt32(tn.Obj.ymd_format);
            time2Ser.m_nTimeStyle = (byte)Convert.ToInt32(tn.Obj.time_format);
            time2Ser.m_nWeekStyle = (byte)Convert.ToInt32(tn.Obj.week_format);
            time2Ser.m_fontsize = (byte)tn.Obj.font_size;
            time2Ser.m_bold = (byte)tn.Obj.font_bold;
            time2Ser.m_italic = (byte)tn.Obj.font_italic;
            time2Ser.m_underline = (byte)tn.Obj.font_underline;
            time2Ser.m_align = (byte)tn.Obj.font_alignment;
            // display_style drives the multiline field here, as display_mode does in the weather
            // area.
            time2Ser.m_multiline = (byte)tn.Obj.display_style;
            time2Ser.m_day_enable = (byte)tn.Obj.ymd_enable;
            // Date, week and time each carry an enable flag and a packed ARGB color. The fixed
            // text has its own pair below.
            time2Ser.m_daycolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.ymd_color).ToArgb();
            time2Ser.m_week_enable = (byte)tn.Obj.week_enable;
            time2Ser.m_weekcolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.week_color).ToArgb();
            time2Ser.m_time_enable = (byte)tn.Obj.time_enable;
            time2Ser.m_timecolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.time_color).ToArgb();
            time2Ser.m_text_enable = (byte)tn.Obj.dispaly_fixed_text;
            time2Ser.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.fixed_text_color).ToArgb();

            time2Ser.m_font = new byte[64];
            time2Ser.m_statictext = new byte[512];
            time2Ser.m_fontPath = new byte[512];

            // The font name is encoded before the lookup, so a fallback rename later does not
            // reach m_font.
            byte[] bFont = System.Text.Encoding.Unicode.GetBytes(tn.Obj.font);
            Array.Copy(bFont, time2Ser.m_font, bFont.Length);

            byte[] bStaticText = System.Text.Encoding.Unicode.GetBytes(tn.Obj.fixed_text);
            Array.Copy(bStaticText, time2Ser.m_statictext, bStaticText.Length);

            //  拼接时间控件字体路径
            SystemFontsInfo infoTem = FormPublicMethod.OnGetSystemPathForFontName(tn.Obj.font);
            //屏上存储的字体名称为英文名称，系统字库中查找失败则按中文名称查找
            if (infoTem == null)
            {
                // Fallback when the name is not among system fonts. tn.Obj.font is replaced with
                // the resolved Chinese family name, which changes the node for later use.
                infoTem = FontName(null, (int)GobalData.languageTypeEnum, tn.Obj.font);
                tn.Obj.font = infoTem.SysFont.FamilyChinesName;
            }
            // The resolved font file path fills m_fontPath.
            byte[] bfontname = System.Text.Encoding.Unicode.GetBytes(infoTem.SysFont.FontFilePath);
            Array.Copy(bfontname, time2Ser.m_fontPath, bfontname.Length);
            return time2Ser;
        }


        /// <summary>
        /// 构造实时控件_农历数据到下载命令结构里
        /// </summary>
        /// <param name="tn">源数据：TimeNode</param>
        /// <returns></returns>
        public static Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData OnCreateLunarStruct(TimeNode tn)
        {
            #region

            /*    "LunarStyle":"0","combat_day":"983","combat_time":"120000","display_style":"1","dispaly_fixed_text":"0",
		    "font":"宋体","font_alignment":"0","font_italic":"0","font_bold":"0","font_size":"32","font_underline":"0","fixed_text":"",
		    "time_color":"Red","time_enable":"1","timediff_day":"0","timediff_flag":"0","timediff_hour":"0","timediff_min":"0",
            "week_color":"Green","week_enable":"0","week_perfix":"","week_suffix":"","ymd_color":"Yellow","ymd_enable":"0",
		    "ymd_format":"0","time_format":"0","week_format":"0","fixed_text_color":"Yellow", "fixed_text_colors":"[GBR]\r\nG=0\r\nB=255\r\nR=255"*/

            #endregion
            Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData time2Ser = new Alrerel.DynamicallyPre.LedAreaInfo.LunarAreaData();

            // Only the hour and minute offsets are sent for the lunar area, with no day or second
            // offset.
            time2Ser.m_timediff_flag = (byte)tn.Obj.timediff_flag;
            time2Ser.m_timediff_hour = (byte)tn.Obj.timediff_hour;
            time2Ser.m_timediff_min = (byte)tn.Obj.timediff_min;
            time2Ser.m_fontsize = (byte)tn.Obj.font_size;
            time2Ser.m_bold = (byte)tn.Obj.font_bold;
            time2Ser.m_italic = (byte)tn.Obj.font_italic;
            time2Ser.m_underline = (byte)tn.Obj.font_underline;
            time2Ser.m_align = (byte)tn.Obj.font_alignment;
            time2Ser.m_multiline = (byte)tn.Obj.display_style;
            // Lunar settings are mapped onto generic slots: tian_gan goes to the year fields,
            // lunar_calendar to the month-day fields and solar_term to the time fields.
            time2Ser.m_year_enable = (byte)tn.Obj.tian_gan_enable;
            time2Ser.m_yearcolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.tian_gan_color).ToArgb();
            time2Ser.m_monday_enable = (byte)tn.Obj.lunar_calendar_enable;
            time2Ser.m_mondaycolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.lunar_calendar_color).ToArgb();
            time2Ser.m_time_enable = (byte)tn.Obj.solar_term_enable;
            time2Ser.m_timecolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.solar_term_color).ToArgb();
            time2Ser.m_text_enable = (byte)tn.Obj.dispaly_fixed_text;
            time2Ser.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(tn.Obj.fixed_text_color).ToArgb();
            time2Ser.m_font = new byte[64];
            time2Ser.m_statictext = new byte[512];
            time2Ser.m_fontPath = new byte[512];

            // As in the other builders, the font name is encoded before the lookup and its
            // possible rename.
            byte[] bFont = System.Text.Encoding.Unicode.GetBytes(tn.Obj.font);
            Array.Copy(bFont, time2Ser.m_font, bFont.Length);
            byte[] bStaticText = System.Text.Encoding.Unicode.GetBytes(tn.Obj.fixed_text);
            Array.Copy(bStaticText, time2Ser.m_statictext, bStaticText.Length);

            //拼接农历控件字体路径
            SystemFontsInfo infoTem = FormPublicMethod.OnGetSystemPathForFontName(tn.Obj.font);
            //屏上存储的字体名称为英文名称，系统字库中查找失败则按中文名称查找
            if (infoTem == null)
            {
                // Fallback lookup. It renames tn.Obj.font to the resolved Chinese family name.
                infoTem = FontName(null, (int)GobalData.languageTypeEnum, tn.Obj.font);
                tn.Obj.font = infoTem.SysFont.FamilyChinesName;
            }
            // The resolved font file path fills m_fontPath.
            byte[] bfontname = System.Text.Encoding.Unicode.GetBytes(infoTem.SysFont.FontFilePath);
            Array.Copy(bfontname, time2Ser.m_fontPath, bfontname.Length);
            return time2Ser;

        }


        /// <summary>
        /// 构造计时器控件数据到下载命令结构里
        /// </summary>
        /// <param name="cdn">源数据：CountDownNode</param>
        /// <returns></returns>
        public static Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData OnCreateCountDownStruct(CountDownNode cdn)
        {
            Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData counter2Ser = new Alrerel.DynamicallyPre.LedAreaInfo.CounterAreaData();

            // Target date and time are parsed separately with Convert.ToDateTime. Year, month and
            // day come only from the first value, and hour, minute and second only from the
            // second, so a target_time of "08:30:15" gives 8, 30 and 15.
            DateTime date = Convert.ToDateTime(cdn.Obj.target_date);
            DateTime time = Convert.ToDateTime(cdn.Obj.target_time);
            counter2Ser.year = (short)date.Year;
            counter2Ser.month = (short)date.Month;
            counter2Ser.day = (short)date.Day;
            counter2Ser.hour = (short)time.Hour;
            counter2Ser.minute = (short)time.Minute;
            counter2Ser.second = (short)time.Second;

            counter2Ser.m_fontsize = (byte)cdn.Obj.font_size;
            counter2Ser.m_bold = (byte)cdn.Obj.font_bold;
            counter2Ser.m_italic = (byte)cdn.Obj.font_italic;
            counter2Ser.m_underline = (byte)cdn.Obj.font_underline;
            // Alignment comes from font_align here, where the time builders read font_alignment.
            counter2Ser.m_align = (byte)cdn.Obj.font_align;
            counter2Ser.m_multiline = (byte)cdn.Obj.text_multiline;
            counter2Ser.m_unit_enable = (byte)cdn.Obj.unit_enable;
            counter2Ser.m_add_enable = (byte)cdn.Obj.add_enable;
            counter2Ser.m_hour_enable = (byte)cdn.Obj.hour_enable;
            counter2Ser.m_min_enable = (byte)cdn.Obj.min_enable;
            counter2Ser.m_day_enable = (byte)cdn.Obj.day_enable;
            counter2Ser.m_sec_enable = (byte)cdn.Obj.sec_enable;
            // One color is used for the counter digits; the fixed text has its own color.
            counter2Ser.m_timecolor = (uint)GlobalHelper.OnConvertStringToColor(cdn.Obj.font_color).ToArgb();
            counter2Ser.m_text_enable = (byte)cdn.Obj.dispaly_fixed_text;
            counter2Ser.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(cdn.Obj.fixed_text_color).ToArgb();
            // Day, hour, minute and second unit labels each get 64 bytes, which is room for 32
            // UTF-16 characters.
            counter2Ser.m_dayunit = new byte[64];
            counter2Ser.m_hourunit = new byte[64];
            counter2Ser.m_minunit = new byte[64];
            counter2Ser.m_secunit = new byte[64];
            counter2Ser.m_font = new byte[64];
            counter2Ser.m_statictext = new byte[512];
            counter2Ser.m_fontPath = new byte[512];

            // Each unit label text is encoded into its own buffer. An empty label leaves its
            // buffer all zero.
            byte[] dayunit = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.day_text);
            Array.Copy(dayunit, counter2Ser.m_dayunit, dayunit.Length);
            byte[] hourunit = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.hour_text);
            Array.Copy(hourunit, counter2Ser.m_hourunit, hourunit.Length);
            byte[] minunit = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.min_text);
            Array.Copy(minunit, counter2Ser.m_minunit, minunit.Length);
            byte[] secunit = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.sec_text);
            Array.Copy(secunit, counter2Ser.m_secunit, secunit.Length);
            // The font name is encoded before the lookup, so the fallback rename below leaves
            // m_font with the original name.
            byte[] bFont = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.font);
            Array.Copy(bFont, counter2Ser.m_font, bFont.Length);
            byte[] bStaticText = System.Text.Encoding.Unicode.GetBytes(cdn.Obj.fixed_text);
            Array.Copy(bStaticText, counter2Ser.m_statictext, bStaticText.Length);

            //拼接计时器控件字体路径
            SystemFontsInfo infoTem = FormPublicMethod.OnGetSystemPathForFontName(cdn.Obj.font);
            //屏上存储的字体名称为英文名称，系统字库中查找失败则按中文名称查找
            if (infoTem == null)
            {
                // Fallback lookup. It renames cdn.Obj.font to the resolved Chinese family name.
                infoTem = FontName(null, (int)GobalData.languageTypeEnum, cdn.Obj.font);
                cdn.Obj.font = infoTem.SysFont.FamilyChinesName;
            }
            // The resolved font file path fills m_fontPath.
            byte[] bfontname = System.Text.Encoding.Unicode.GetBytes(infoTem.SysFont.FontFilePath);
            Array.Copy(bfontname, counter2Ser.m_fontPath, bfontname.Length);
            return counter2Ser;
        }
    }
}
