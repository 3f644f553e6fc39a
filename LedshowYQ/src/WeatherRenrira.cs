/*
 * Collects weather and air-quality data for the screen tree and serves it by city name.
 * GetScreenNodeWeather refills a shared list with a fixed-location entry plus one entry for each
 * window whose window_type is 5. GetLocalWeather only reads that list. GetCityWeather reads it
 * first and requests fresh data when the city is absent or the time check sends it past the cache.
 * Each method catches every exception and logs its message. The two lookups then return an empty
 * WeatherAirInfo instead of throwing.
 */
using Alrerel.Utils.Helper;
using log4net;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LedshowYQ
{
    public class WeatherRenrira
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(WeatherRenrira));
        /// <summary>
        /// Cleared and refilled on every GetScreenNodeWeather call; lookups return the first match.
        /// </summary>
        List<WeatherAirInfo> weatherInfoList = new List<WeatherAirInfo>();
        public WeatherRenrira()
        {

        }
        /// <summary>
        /// 获取场次里的天气
        /// </summary>
        /// <param name="ScreenNodes"></param>
        /// <param name="lang"></param>
        public void GetScreenNodeWeather(ObservableCollection<AbstractTreeNode> ScreenNodes,string lang)
        {
            // An exception anywhere ends the whole walk, leaving the list with only the entries
            // added before it.
            try 
            {

                // Clearing first means entries from an earlier call never survive, even if every
                // request below fails.
                weatherInfoList.Clear();
                //添加本地天气
                object data = GobalData.RestfulUtils.GetWeather("WX4FBXXFKE4F", "zh-Hans");
                // Local weather is cached only when GetWeather returns a result; window weather
                // is fetched either way.
                WeatherRootData dataRoot = null;
                // These locals are reused for every window, and each window assigns all three
                // before adding, so no values carry over between windows.
                string air = null;
                AirRootData airData = null;
                if (data != null)
                {
                    dataRoot = GobalData.RestfulUtils.ReadJsonToWeather(data.ToString());
                    air = GobalData.RestfulUtils.GetAir("WX4FBXXFKE4F", "zh-Hans");
                    airData = GobalData.RestfulUtils.ReadJsonToAir(air);
                    weatherInfoList.Add(new WeatherAirInfo { WeatherInfo = dataRoot, AirInfo = airData });
                }

                // Only the first root is walked. Each child at this level is cast to GroupNode, so
                // any other type throws and ends the walk through the catch.
                for (int nodeindex = 0; nodeindex < ScreenNodes[0].Children.Count; nodeindex++) 
                {

                    GroupNode screennode = (GroupNode)ScreenNodes[0].Children[nodeindex];
                    if (screennode.Children == null || screennode.Children.Count <= 0)
                        continue;

                     foreach (var child in screennode.Children)
                     {
                         // Children that are not ScreenNode are skipped without error.
                         if (child is ScreenNode)
                         {
                             ScreenNode node = (ScreenNode)child;
                             if (node.Children == null || node.Children.Count <= 0)
                                 continue;

                             foreach (var programNode in node.Children)
                             {
                                 if(programNode != null && programNode is ProgramInfoNode)
                                 {
                                     ProgramInfoNode programInfoNode = (ProgramInfoNode)programNode;
                                     if (programInfoNode.Children == null || programInfoNode.Children.Count <= 0)
                                         continue;
                                     foreach (var windowNode in programInfoNode.Children)
                                     {
                                         if (windowNode is PictureNode)
                                         {
                                             PictureNode pictureNode = (PictureNode)windowNode;

                                             // Only windows with window_type 5 get a list entry.
                                             // All other windows are passed over.
                                             if (pictureNode.Obj.window_type == 5)
                                             {
                                                 // The lookup tries area_id, then county. If both
                                                 // return null, the window is skipped and gets no
                                                 // entry.
                                                 data = GobalData.RestfulUtils.GetWeather(pictureNode.Obj.area_id, lang);
                                                 if (data == null)
                                                     data = GobalData.RestfulUtils.GetWeather(pictureNode.Obj.county, lang);
                                                 if (data == null) continue;
                                                 dataRoot = GobalData.RestfulUtils.ReadJsonToWeather(data.ToString());
                                                 air = GobalData.RestfulUtils.GetAir(pictureNode.Obj.area_id, lang);
                                                 // Air uses the same area_id-then-county fallback. If
                                                 // both are empty, the entry is still added with
                                                 // AirInfo null.
                                                 if (string.IsNullOrEmpty(air))
                                                     air = GobalData.RestfulUtils.GetAir(pictureNode.Obj.county, lang);

                                                 if (string.IsNullOrEmpty(air))
                                                     airData = null;
                                                 else
                                                     airData = GobalData.RestfulUtils.ReadJsonToAir(air);

                                                 // Windows sharing a location each add their own
                                                 // entry. Lookups return the first name match, so the
                                                 // fixed-location entry, added earliest, wins over
                                                 // later ones.
                                                 weatherInfoList.Add(new WeatherAirInfo { WeatherInfo = dataRoot, AirInfo = airData });
                                             }
                                         }
                                     }
                                 }
                             }

                         }
                     }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetScreenNodeWeather >> ERROR>{0:s}",ex.Message);
            }
        }
        /// <summary>
        /// 获取本地天气
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        public WeatherAirInfo GetLocalWeather(string city, string lang)
        {
            // This empty instance, with both properties null, is returned when no entry matches or
            // an error occurs. The method never returns null.
            WeatherAirInfo weather = new WeatherAirInfo();
            try
            {                

                foreach (WeatherAirInfo info in weatherInfoList)
                {
                    // Matching is an exact string comparison against the name of the first result
                    // in each entry.
                    if(info.WeatherInfo.results[0].location.name == city)
                    {
                        return info;
                    }
                }              
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetLocalWeather >> ERROR>{0:s}", ex.Message);
            }
            return weather;
        }

        /// <summary>
        /// 实时查询天气
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        public WeatherAirInfo GetCityWeather(string city, string lang)
        {
            WeatherAirInfo weather = new WeatherAirInfo();
            try 
            {
                //先从现有列表获取
                foreach(WeatherAirInfo info in weatherInfoList)
                {
                    if(info.WeatherInfo.results[0].location.name == city)
                    {
                        // A cached entry is returned unless IsLegalTime accepts the current time
                        // against these ranges. In that case break ends the search and execution
                        // falls through to a fresh request.
                        if (!UtiltsHelper.IsLegalTime(DateTime.Now, "082900-083100;112900-113100;182900-183100"))
                            return info;
                        break;

                    }
                }
                //重新获取
                object data = GobalData.RestfulUtils.GetWeather(city, lang);
                // When the weather request returns null, WeatherInfo stays null, but air data is
                // still requested.
                if (data != null)
                {
                    weather.WeatherInfo = GobalData.RestfulUtils.ReadJsonToWeather(data.ToString());
                }

                string air = GobalData.RestfulUtils.GetAir(city, lang);

                if (!string.IsNullOrEmpty(air))
                {
                    AirRootData airData = GobalData.RestfulUtils.ReadJsonToAir(air);
                    // Air data is kept only when the first result carries a non-null air part. An
                    // empty results array throws here and is caught, leaving any weather already
                    // set.
                    if (airData.results[0].air != null)
                    {
                        weather.AirInfo = airData;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetCityWeather >> ERROR>{0:s}", ex.Message);
            }

            // On error this may return a partly filled object, for example weather present and
            // AirInfo null.
            return weather;
        }
    }

    /// <summary>
    /// 天气空气
    /// </summary>
    public class WeatherAirInfo
    {
        /// <summary>
        /// 天气
        /// </summary>
        private WeatherRootData jg;

        /// <summary>
        /// Both properties pass straight through to their fields with no checks. This file leaves
        /// either one null when a request yields nothing.
        /// </summary>
        public WeatherRootData WeatherInfo
        {
            get { return jg; }
            set { jg = value; }
        }
        /// <summary>
        /// 空气
        /// </summary>
        private AirRootData jh;

        public AirRootData AirInfo
        {
            get { return jh; }
            set { jh = value; }
        }
    }
}
