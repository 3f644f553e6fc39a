/*
 * Renders the current weather text into a list of bitmaps for one display area. It deletes the
 * file named by the unit's file_path, then gets the text, font and icon path from
 * OnGetDisplayWeather. Next it fills the shared GobalData.ImgUtils.Info settings (size, alignment,
 * icon size, colours), which must all be set before OnCreateWeatherPic draws the pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Alrerel.Utils.Helper;
using Alrerel.Utils;
using Alrerel.Xml;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// Returns null when there is no weather text or when any step throws, so callers must
        /// handle null as well as a list.
        /// </summary>
        public static IList<Bitmap> OnCreateWeatherBmp(PictureType pictureType, PictureUnitType pictureUnitType, Int32 broderW = 0, Int32 broderH = 0, Boolean rotation = false)
        {
            try
            {
                Boolean useOSFont = FormPublicMethod.OnConvertInt32ToBool(Int32.Parse(pictureType.display_mode));

                Boolean hasIcon = FormPublicMethod.OnConvertInt32ToBool(pictureType.icon_enable);

                Bitmap[] bitmap_pages = null;

                String strCurrent = GobalData.allcatalog.GetString("Weather");
                String iconPath = null;

                Font font = null;
                String city = pictureUnitType.file_path;

                // file_path is first tried as given; only if no such file exists is it joined to
                // GobalData.ProjectPath, and whichever path exists is deleted.
                if (System.IO.File.Exists(city))
                {
                    System.IO.File.Delete(city);
                }
                else
                {
                    city = GobalData.ProjectPath + city;
                    if (System.IO.File.Exists(city))
                    {
                        System.IO.File.Delete(city);
                    }
                }

                strCurrent = OnGetDisplayWeather(pictureType, GobalData.WeatherTimeout, out font, out iconPath);
                // Empty or null weather text ends the method before any shared settings are
                // changed.
                if (String.IsNullOrEmpty(strCurrent))
                {
                    return null;
                }

                GobalData.ImgUtils.Info.VerticalAlignment = StringAlignment.Center;
                GobalData.ImgUtils.Info.HorizontalAlignment = StringAlignment.Near;
                // With rotation the box is turned, so a 64x32 border gives a 32x64 display size.
                GobalData.ImgUtils.Info.DisplaySize = rotation ? new Size(broderH, broderW) : new Size(broderW, broderH);

                GobalData.ImgUtils.Info.DeviationSize = new Size(0, 0); //偏移量--文字太靠左或靠上

                if (hasIcon)
                {
                    GobalData.ImgUtils.Info.IconSize = new Size(pictureType.icon_w, pictureType.icon_h);
                }
                else
                {
                    GobalData.ImgUtils.Info.IconSize = new Size(0, 0);
                }
                GobalData.ImgUtils.Info.DisplayFont = font;

                GobalData.ImgUtils.Info.Background = Color.Transparent;
                GobalData.ImgUtils.Info.Foreground = GlobalHelper.OnConvertStringToColor(pictureType.font_color);

                Boolean hasVertical;
                // Either vertical effect, plain or rotary, selects vertical layout.
                hasVertical = pictureUnitType.display_effects == (int)DisplayEffects.Vertical_Effect ||
                    pictureUnitType.display_effects == (int)DisplayEffects.Vertical_Effect_Rotary ? true : false;

                // Without the OS font, line breaks in the text become spaces.
                if (!useOSFont)
                {
                    strCurrent = strCurrent.Replace("\n", " ");
                }
                bitmap_pages = GobalData.ImgUtils.OnCreateWeatherPic(useOSFont, hasIcon, iconPath, strCurrent, hasVertical, false).ToArray();

                IList<Bitmap> list = bitmap_pages.ToList();

                return list;
            }
            catch { return null; }
        }
    }
}
