/*
 * Turns LED panel settings into preview output. For clock, date-time, countdown and lunar panels,
 * a method copies the settings object field by field into an interop struct (strings copied to
 * unmanaged UTF-16 memory, colours packed to ARGB ints, flags converted to ints) and then makes
 * one YBObjPreview call, given the PNG and matrix output paths. Video conversion and logo
 * extraction follow the same struct-then-call pattern. Sensor panels are drawn here with GDI+ and
 * TextRenderer instead: one method formats the value and unit text, one renders the fixed label
 * and returns where the value goes, and one renders a single glyph to PNG bytes.
 */
namespace LedshowYQ {
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;

    using System.Windows.Forms;
    using Alrerel.Utils.Helper;
    using YBObjectPreview;
    using LedshowYQ;
    using LedshowYQ.Language;
    using LedshowYQ.Utils;
    using Alrerel.Utils;
    using Alrerel.Xml;
    using log4net;

    /// <summary>
    /// Instances hold no fields of their own; every method works only from its parameters and
    /// static globals, so one instance can serve any number of calls.
    /// </summary>
    public class LedPreivewMethod {
        #region 定义

        /// <summary>
        /// Shared by all instances; only the sensor glyph renderer writes to it, when it deletes
        /// its temporary file and when it fails.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(LedPreivewMethod));

        /// <summary>
        /// PostMessage queues message 0x596 on the main form's window and returns without waiting
        /// for it to be handled; the progress value is sent in both wParam and lParam.
        /// GobalData.MainForm must already be set, because its handle is read each time this runs.
        /// </summary>
        private static void OnUpdateProcess(int apts) { Win32API.PostMessage(GobalData.MainForm.formhand, 0x596, (uint)apts, (uint)apts); }

        /// <summary>
        /// Same pattern as the progress handler, but for the conversion state under its own message
        /// id, so the form can tell the two kinds of update apart.
        /// </summary>
        private static void OnConvertState(int astate) { Win32API.PostMessage(GobalData.MainForm.formhand, 0x5AA, (uint)astate, (uint)astate); }

        /// <summary>
        /// Same pattern for the remaining-time value under a third id; a negative int passes
        /// through the uint cast as the same bit pattern.
        /// </summary>
        private static void OnConvertTime(int lpts) { Win32API.PostMessage(GobalData.MainForm.formhand, 0x5BE, (uint)lpts, (uint)lpts); }

        /// <summary>
        /// While this static field holds the delegate, it stays reachable for the life of the
        /// process. If it is handed to unmanaged code as a callback, replacing or nulling the field
        /// while that code still holds the pointer lets the old delegate be collected.
        /// </summary>
        public static YBObjectPreview.YBLedContentData.CallBackLedConnect UpdateProcessCallback = OnUpdateProcess;

        /// <summary>
        /// Kept reachable in a static field for the same reason as the progress callback above.
        /// </summary>
        public static YBObjectPreview.YBLedContentData.CallBackConvertState ConvertStateCallback = OnConvertState;

        /// <summary>
        /// Kept reachable in a static field for the same reason as the progress callback above.
        /// </summary>
        public static YBObjectPreview.YBLedContentData.CallBackLedLefttime ConvertTimeCallback = OnConvertTime;

        #endregion 定义

        #region 生成时钟点阵

        /// <summary>
        /// YB_Led_Get_ClockPanel_Matrix_PNG
        ///  局部变量bgpngfile绝对地址无后缀 
        ///  输出文件bgpngfile  */png  /matrix文件
        /// </summary>
        /// <param name="yb_clockpanel"> 局部变量Rectangle绝对地址 </param>
        /// <param name="bgpngfile"> 输出文件完整路径无后缀 </param>
        /// <param name="matrixfile"> 输出点阵文件 </param>
        public void OnGetClockPanelMatrixPNG(ClockType yb_clockpanel, string bgpngfile, string matrixfile) {
            var yb_clockinfo = default(YBPClockInfo);
            yb_clockinfo.w = yb_clockpanel.w;
            yb_clockinfo.h = yb_clockpanel.h;
            // A background picture is passed only when a path is given and clock_style is
            // non-zero. Otherwise an empty string is marshalled, and the same test further down
            // sets transparent to 1 instead of 0.
            if(string.IsNullOrEmpty(yb_clockpanel.bg_pic) || yb_clockpanel.clock_style == 0) {
                yb_clockinfo.bg_pic = Marshal.StringToHGlobalUni("");
            } else {
                yb_clockinfo.bg_pic = Marshal.StringToHGlobalUni(yb_clockpanel.bg_pic);
            }

            // Every colour string in this method goes through the same two steps:
            // OnConvertStringToColor parses it, and OnColorToArgb packs it into the int the struct
            // field takes.
            Color bgcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.bg_color);
            byte[] bgcolor_rgb_pic_array = null;
            yb_clockinfo.bg_color = GlobalHelper.OnColorToArgb(bgcolor, out bgcolor_rgb_pic_array);
            // OnGetFontName substitutes the default family only when the panel's font is exactly
            // the empty string.
            yb_clockinfo.font_name    = Marshal.StringToHGlobalUni(OnGetFontName(yb_clockpanel.font));
            yb_clockinfo.font_size    = yb_clockpanel.font_size;
            yb_clockinfo.font_bold    = Convert.ToInt32(yb_clockpanel.font_bold);
            yb_clockinfo.font_italic  = Convert.ToInt32(yb_clockpanel.font_italic);
            yb_clockinfo.font_underline = Convert.ToInt32(yb_clockpanel.font_underline);
            yb_clockinfo.rightangle_shape  = yb_clockpanel.rightangle_shape;
            yb_clockinfo.rightangle_width  = yb_clockpanel.rightangle_width;
            Color rightanglecolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.rightangle_color);
            byte[] rightanglecolor_rgb_pic_array = null;
            yb_clockinfo.rightangle_color = GlobalHelper.OnColorToArgb(rightanglecolor, out rightanglecolor_rgb_pic_array);
            yb_clockinfo.integral_shape = yb_clockpanel.integral_shape;
            yb_clockinfo.integral_width = yb_clockpanel.integral_width;
            Color integralcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.integral_color);
            byte[] integralcolor_rgb_pic_array = null;
            yb_clockinfo.integral_color = GlobalHelper.OnColorToArgb(integralcolor, out integralcolor_rgb_pic_array);
            yb_clockinfo.minute_shape = yb_clockpanel.minute_shape;
            yb_clockinfo.minute_width = yb_clockpanel.minute_width;
            Color minutecolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.minute_color);
            byte[] minutecolor_rgb_pic_array = null;
            yb_clockinfo.minute_color = GlobalHelper.OnColorToArgb(minutecolor, out minutecolor_rgb_pic_array);
            // If a hand length holds a fraction, the int cast truncates toward zero, e.g. 12.7
            // becomes 12; the same applies to the minute and second hands.
            yb_clockinfo.hourhand_length     = (int)yb_clockpanel.hourhand_length;
            yb_clockinfo.hourhand_width      = yb_clockpanel.hourhand_width;
            Color hourcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.hourhand_color);
            byte[] hourcolor_rgb_pic_array = null;
            yb_clockinfo.hourhand_color      = GlobalHelper.OnColorToArgb(hourcolor, out hourcolor_rgb_pic_array);
            yb_clockinfo.minhand_length      = (int)yb_clockpanel.minhand_length;
            yb_clockinfo.minhand_width       = yb_clockpanel.minhand_width;
            Color minhandcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.minhand_color);
            byte[] minhandcolor_rgb_pic_array = null;
            yb_clockinfo.minhand_color       = GlobalHelper.OnColorToArgb(minhandcolor, out minhandcolor_rgb_pic_array);
            yb_clockinfo.sechand_length      = (int)yb_clockpanel.secondhand_length;
            yb_clockinfo.sechand_width       = yb_clockpanel.secondhand_width;
            Color sechandcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.secondhand_color);
            byte[] sechandcolor_rgb_pic_array = null;
            yb_clockinfo.sechand_color       = GlobalHelper.OnColorToArgb(sechandcolor, out sechandcolor_rgb_pic_array);
            yb_clockinfo.timediff_flag       = Convert.ToInt32(yb_clockpanel.timediff_flag);
            yb_clockinfo.timediff_hour       = yb_clockpanel.timediff_hour;
            yb_clockinfo.timediff_min        = yb_clockpanel.timediff_min;
            // The fixed-text label reuses the main font's size and bold, italic and underline
            // flags. Its label width and height are sent as 0, as are those of the date and week
            // labels.
            yb_clockinfo.FBShowText          = Convert.ToInt32(yb_clockpanel.fixed_enable);
            yb_clockinfo.FTextLabelX         = yb_clockpanel.fixed_text_x;
            yb_clockinfo.FTextLabelY         = yb_clockpanel.fixed_text_y;
            yb_clockinfo.FTextLabelW         = 0;
            yb_clockinfo.FTextLabelH         = 0;
            // This font name comes straight from the panel font, without the empty-name fallback
            // used for font_name above, so an empty font reaches the struct as an empty string
            // here.
            yb_clockinfo.FTextFont_Name      = Marshal.StringToHGlobalUni(yb_clockpanel.font);
            yb_clockinfo.FTextFont_Size      = yb_clockpanel.font_size;
            Color fixtexcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.font_color);
            byte[] fixtexcolor_rgb_pic_array = null;
            yb_clockinfo.FTextFont_Color     = GlobalHelper.OnColorToArgb(fixtexcolor, out fixtexcolor_rgb_pic_array);
            yb_clockinfo.FTextFont_bold      = Convert.ToInt32(yb_clockpanel.font_bold);
            yb_clockinfo.FTextFont_italic    = Convert.ToInt32(yb_clockpanel.font_italic);
            yb_clockinfo.FTextFont_underline = Convert.ToInt32(yb_clockpanel.font_underline);
            // Display texts are passed through OnConvertTextToHexString before being copied to
            // unmanaged memory, as in the other panels; font names and file paths are copied as
            // plain strings.
            yb_clockinfo.FText               = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_clockpanel.fixed_text));
            yb_clockinfo.FBShowDate          = Convert.ToInt32(yb_clockpanel.ymd_enable);
            yb_clockinfo.FDateLabelX         = yb_clockpanel.ymd_x;
            yb_clockinfo.FDateLabelY         = yb_clockpanel.ymd_y;
            yb_clockinfo.FDateLabelW         = 0;
            yb_clockinfo.FDateLabelH         = 0;
            yb_clockinfo.FDateFont_Name      = Marshal.StringToHGlobalUni(yb_clockpanel.ymd_font);
            yb_clockinfo.FDateFont_Size      = yb_clockpanel.ymd_font_size;
            Color ymdfonttextcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.ymd_font_color);
            byte[] ymdfonttextcolor_rgb_pic_array = null;
            yb_clockinfo.FDateFont_Color     = GlobalHelper.OnColorToArgb(ymdfonttextcolor, out ymdfonttextcolor_rgb_pic_array);
            yb_clockinfo.FDateFont_bold      = Convert.ToInt32(yb_clockpanel.ymd_font_bold);
            yb_clockinfo.FDateFont_italic    = Convert.ToInt32(yb_clockpanel.ymd_font_italic);
            yb_clockinfo.FDateFont_underline = Convert.ToInt32(yb_clockpanel.ymd_font_underline);
            // int.Parse needs ymd_text to hold an integer. Empty or non-numeric text throws
            // FormatException, which leaves the method before the library call; unlike the time
            // panel, there is no fallback to 0.
            yb_clockinfo.FBDateStyle         = int.Parse(yb_clockpanel.ymd_text);
            yb_clockinfo.FBShowWeek          = Convert.ToInt32(yb_clockpanel.week_enable);
            yb_clockinfo.FWeekLabelX         = yb_clockpanel.week_x;
            yb_clockinfo.FWeekLabelY         = yb_clockpanel.week_y;
            yb_clockinfo.FWeekLabelW         = 0;
            yb_clockinfo.FWeekLabelH         = 0;
            yb_clockinfo.FWeekFont_Name      = Marshal.StringToHGlobalUni(yb_clockpanel.week_font);
            yb_clockinfo.FWeekFont_Size      = yb_clockpanel.week_font_size;
            Color weekfonttextcolor = GlobalHelper.OnConvertStringToColor(yb_clockpanel.week_font_color);
            byte[] weekfonttextcolor_rgb_pic_array = null;
            yb_clockinfo.FWeekFont_Color = GlobalHelper.OnColorToArgb(weekfonttextcolor, out weekfonttextcolor_rgb_pic_array);
            yb_clockinfo.FWeekFont_bold      = Convert.ToInt32(yb_clockpanel.week_font_bold);
            yb_clockinfo.FWeekFont_italic    = Convert.ToInt32(yb_clockpanel.week_font_italic);
            yb_clockinfo.FWeekFont_underline = Convert.ToInt32(yb_clockpanel.week_font_underline);
            // week_text has the same requirement: it must parse as an integer, or the method
            // throws before anything is sent to the library.
            yb_clockinfo.FBWeekStyle         = int.Parse(yb_clockpanel.week_text);
            yb_clockinfo.bg_picout           = Marshal.StringToHGlobalUni(bgpngfile);
            yb_clockinfo.res_file            = Marshal.StringToHGlobalUni(matrixfile);
            if(string.IsNullOrEmpty(yb_clockpanel.bg_pic) || yb_clockpanel.clock_style == 0) {
                yb_clockinfo.transparent = 1;
            } else {
                yb_clockinfo.transparent = 0;
            }
            // transparentcolor is the same ARGB value as bg_color in both the picture and
            // no-picture cases; only the transparent flag differs between them.
            yb_clockinfo.transparentcolor = yb_clockinfo.bg_color;
            // The call returns nothing, so this method reports no result beyond any exception
            // raised while the struct is built or during the call.
            YBObjPreview.YB_Led_Get_ClockPanel_Matrix_PNG(yb_clockinfo);
        }

        #endregion

        #region 生成日期时间点阵

        /// <summary>
        /// YB_Led_Get_DateTimePanel_Matrix_PNG
        /// 
        /// 局部变量bgpngfile绝对地址无后缀 
        /// 输出文件bgpngfile  */png  /matrix文件         
        /// </summary>
        /// <param name="timePpanel">局部变量Rectangle绝对地址</param>
        /// <param name="bgpngfile">输出文件完整路径无后缀</param>
        /// <param name="matrixfile"> 输出点阵文件</param>
        public void OnGetTimePanelMatrixPNG(TimeType timePpanel, string bgpngfile, string matrixfile) {
            // The catch only rethrows, so every exception reaches the caller unchanged, for
            // example a FormatException from a non-numeric format string.
            try {
                var yb_timeinfo = new YBObjectPreview.YBPTimeInfo();
                yb_timeinfo.w = timePpanel.w;
                yb_timeinfo.h = timePpanel.h;
                // Colours here are packed with Color.ToArgb directly rather than OnColorToArgb;
                // opaque red, for example, gives 0xFFFF0000, which is -65536 as an int.
                yb_timeinfo.bg_color = GlobalHelper.OnConvertStringToColor(timePpanel.bg_color).ToArgb();
                yb_timeinfo.font_name = Marshal.StringToHGlobalUni(OnGetFontName(timePpanel.font));
                yb_timeinfo.font_size = timePpanel.font_size;
                yb_timeinfo.font_bold = Convert.ToInt32(timePpanel.font_bold);
                yb_timeinfo.font_italic = Convert.ToInt32(timePpanel.font_italic);
                yb_timeinfo.font_underline = Convert.ToInt32(timePpanel.font_underline);
                yb_timeinfo.timediff_flag = Convert.ToInt32(timePpanel.timediff_flag);
                yb_timeinfo.timediff_hour = timePpanel.timediff_hour;
                yb_timeinfo.timediff_min = timePpanel.timediff_min;
                // singleshow comes from display_style and alignshow from font_alignment, each
                // converted to int whatever its source type.
                yb_timeinfo.singleshow = Convert.ToInt32(timePpanel.display_style);
                yb_timeinfo.alignshow = Convert.ToInt32(timePpanel.font_alignment);
                yb_timeinfo.usetxt = Convert.ToInt32(timePpanel.dispaly_fixed_text);
                yb_timeinfo.inputtxt = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(timePpanel.fixed_text));
                yb_timeinfo.inputtxtcolor = GlobalHelper.OnConvertStringToColor(timePpanel.fixed_text_color).ToArgb();
                yb_timeinfo.useymd = Convert.ToInt32(timePpanel.ymd_enable);
                // An empty or null format string falls back to style 0; any other value must parse
                // as an integer, or int.Parse throws. The week and time formats below follow the
                // same rule.
                yb_timeinfo.ymdstyle = string.IsNullOrEmpty(timePpanel.ymd_format) ? 0 : int.Parse(timePpanel.ymd_format);
                yb_timeinfo.ymdcolor = GlobalHelper.OnConvertStringToColor(timePpanel.ymd_color).ToArgb();
                yb_timeinfo.useweek = Convert.ToInt32(timePpanel.week_enable);
                yb_timeinfo.weekstyle = string.IsNullOrEmpty(timePpanel.week_format) ? 0 : int.Parse(timePpanel.week_format);
                yb_timeinfo.weekcolor = GlobalHelper.OnConvertStringToColor(timePpanel.week_color).ToArgb();
                yb_timeinfo.usehns = Convert.ToInt32(timePpanel.time_enable);
                yb_timeinfo.hnsstyle = string.IsNullOrEmpty(timePpanel.time_format) ? 0 : int.Parse(timePpanel.time_format);
                yb_timeinfo.hnscolor = GlobalHelper.OnConvertStringToColor(timePpanel.time_color).ToArgb();
                yb_timeinfo.reslt_w = 0;
                yb_timeinfo.reslt_h = 0;
                yb_timeinfo.bg_picout = Marshal.StringToHGlobalUni(bgpngfile);
                yb_timeinfo.res_file = Marshal.StringToHGlobalUni(matrixfile);
                // transparent is set to 1 unconditionally here, with the background colour as the
                // key, as in the countdown and lunar panels; only the clock panel clears the flag,
                // when it has a background picture.
                yb_timeinfo.transparent = 1;
                yb_timeinfo.transparentcolor = yb_timeinfo.bg_color;
                YBObjPreview.YB_Led_Get_TimePanel_Matrix_PNG(yb_timeinfo);
            } catch(Exception) { throw; }
        }

        #endregion

        #region 生成倒计时点阵

        /// <summary>
        /// YB_Led_Get_CountDownPanel_Matrix_PNG
        /// 
        /// 局部变量bgpngfile绝对地址无后缀 
        /// 输出文件bgpngfile  */png  /matrix文件       
        /// </summary>
        /// <param name="yb_countdownpanel">局部变量Rectangle绝对地址</param>
        /// <param name="bgpngfile">输出文件完整路径无后缀</param>
        /// <param name="matrixfile">输出点阵文件</param>
        public void OnGetCountDownPanelMatrixPNG(CountDownType yb_countdownpanel, string bgpngfile, string matrixfile) {
            // Builds the countdown struct from the panel in the same way as the time panel, plus
            // the target moment, per-unit labels and widths, and a custom text.
            var yb_countdowninfo = default(YBObjectPreview.YBPCountDownInfo);
            yb_countdowninfo.w = yb_countdownpanel.w;
            yb_countdowninfo.h = yb_countdownpanel.h;
            yb_countdowninfo.bg_color = GlobalHelper.OnConvertStringToColor(yb_countdownpanel.bg_color).ToArgb();
            yb_countdowninfo.font_color = GlobalHelper.OnConvertStringToColor(yb_countdownpanel.font_color).ToArgb();
            yb_countdowninfo.font_name = Marshal.StringToHGlobalUni(OnGetFontName(yb_countdownpanel.font));
            yb_countdowninfo.font_size = yb_countdownpanel.font_size;
            yb_countdowninfo.font_bold = Convert.ToInt32(yb_countdownpanel.font_bold);
            yb_countdowninfo.font_italic = Convert.ToInt32(yb_countdownpanel.font_italic);
            yb_countdowninfo.font_underline = Convert.ToInt32(yb_countdownpanel.font_underline);
            // Here singleshow is taken from text_multiline, whereas the time and lunar panels take
            // it from display_style.
            yb_countdowninfo.singleshow = Convert.ToInt32(yb_countdownpanel.text_multiline);
            yb_countdowninfo.alignshow = Convert.ToInt32(yb_countdownpanel.font_align);
            yb_countdowninfo.time_flag = Convert.ToInt32(yb_countdownpanel.time_flag);
            // The counter position and the custom-text position further down are both fixed at 0,0
            // rather than read from the panel.
            yb_countdowninfo.count_x = 0;
            yb_countdowninfo.count_y = 0;
            yb_countdowninfo.add_enable = Convert.ToInt32(yb_countdownpanel.add_enable);
            yb_countdowninfo.unit_enable = Convert.ToInt32(yb_countdownpanel.unit_enable);
            yb_countdowninfo.dayunit_enable = Convert.ToInt32(yb_countdownpanel.day_enable);
            yb_countdowninfo.day_width = yb_countdownpanel.day_width;
            // Each unit label (day, hour, minute, second) travels as an enable flag, a width and a
            // text converted by OnConvertTextToHexString.
            yb_countdowninfo.dayunit_text = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_countdownpanel.day_text));
            yb_countdowninfo.hourunit_enable = Convert.ToInt32(yb_countdownpanel.hour_enable);
            yb_countdowninfo.hour_width = yb_countdownpanel.hour_width;
            yb_countdowninfo.hourunit_text = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_countdownpanel.hour_text));
            yb_countdowninfo.minunit_enable = Convert.ToInt32(yb_countdownpanel.min_enable);
            yb_countdowninfo.min_width = yb_countdownpanel.min_width;
            yb_countdowninfo.minunit_text = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_countdownpanel.min_text));
            yb_countdowninfo.secunit_enable = Convert.ToInt32(yb_countdownpanel.sec_enable);
            yb_countdowninfo.sec_width = yb_countdownpanel.sec_width;
            yb_countdowninfo.secunit_text = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_countdownpanel.sec_text));
            // Target date and time are copied as plain strings, not hex-converted, in whatever
            // form the panel holds them.
            yb_countdowninfo.target_date = Marshal.StringToHGlobalUni(yb_countdownpanel.target_date);
            yb_countdowninfo.target_time = Marshal.StringToHGlobalUni(yb_countdownpanel.target_time);
            yb_countdowninfo.custext_enable = Convert.ToInt32(yb_countdownpanel.dispaly_fixed_text);
            yb_countdowninfo.custext_x = 0;
            yb_countdowninfo.custext_y = 0;
            yb_countdowninfo.custext_color = GlobalHelper.OnConvertStringToColor(yb_countdownpanel.fixed_text_color).ToArgb();
            yb_countdowninfo.custext_content = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_countdownpanel.fixed_text));
            // No time offset is sent for countdowns: flag, hour and minute are all 0.
            yb_countdowninfo.timediff_flag = 0;
            yb_countdowninfo.timediff_hour = 0;
            yb_countdowninfo.timediff_min = 0;
            yb_countdowninfo.bg_picout = Marshal.StringToHGlobalUni(bgpngfile);
            yb_countdowninfo.res_file = Marshal.StringToHGlobalUni(matrixfile);
            yb_countdowninfo.transparent = 1;
            yb_countdowninfo.transparentcolor = yb_countdowninfo.bg_color;
            YBObjPreview.YB_Led_Get_CountDownPanel_Matrix_PNG(yb_countdowninfo);
        }

        /// <summary>
        /// OnYBObjectType_LuarPanel
        /// </summary>
        /// <param name="yb_luarpanel"></param>
        /// <param name="bgpngfile"></param>
        /// <param name="matrixfile"></param>
        public void OnGetLuarPanelMatrixPNG(TimeType yb_luarpanel, string bgpngfile, string matrixfile) {
            // The lunar panel is built from the same TimeType as the time panel. It reads the
            // shared size, font, offset and fixed-text fields, plus three enable and colour pairs
            // for tian_gan, lunar_calendar and solar_term.
            var yb_luarInfo = default(YBPLuarInfo);
            yb_luarInfo.w = yb_luarpanel.w;
            yb_luarInfo.h = yb_luarpanel.h;
            yb_luarInfo.bg_color = GlobalHelper.OnConvertStringToColor(yb_luarpanel.bg_color).ToArgb();
            yb_luarInfo.font_name = Marshal.StringToHGlobalUni(OnGetFontName(yb_luarpanel.font));
            yb_luarInfo.font_size = yb_luarpanel.font_size;
            yb_luarInfo.font_bold = Convert.ToInt32(yb_luarpanel.font_bold);
            yb_luarInfo.font_italic = Convert.ToInt32(yb_luarpanel.font_italic);
            yb_luarInfo.font_underline = Convert.ToInt32(yb_luarpanel.font_underline);
            yb_luarInfo.timediff_flag = Convert.ToInt32(yb_luarpanel.timediff_flag);
            yb_luarInfo.timediff_hour = yb_luarpanel.timediff_hour;
            yb_luarInfo.timediff_min = yb_luarpanel.timediff_min;
            yb_luarInfo.singleshow = Convert.ToInt32(yb_luarpanel.display_style);
            yb_luarInfo.alignshow = Convert.ToInt32(yb_luarpanel.font_alignment);
            yb_luarInfo.usetxt = Convert.ToInt32(yb_luarpanel.dispaly_fixed_text);
            yb_luarInfo.inputtxt = Marshal.StringToHGlobalUni(FormPublicMethod.OnConvertTextToHexString(yb_luarpanel.fixed_text));
            yb_luarInfo.inputtxtcolor = GlobalHelper.OnConvertStringToColor(yb_luarpanel.fixed_text_color).ToArgb();
            // These enable flags are passed on as they are, so any non-zero value counts as set on
            // the native side.
            yb_luarInfo.useymd = yb_luarpanel.tian_gan_enable;
            yb_luarInfo.ymdcolor = GlobalHelper.OnConvertStringToColor(yb_luarpanel.tian_gan_color).ToArgb();
            yb_luarInfo.usemonth = yb_luarpanel.lunar_calendar_enable;
            yb_luarInfo.monthcolor = GlobalHelper.OnConvertStringToColor(yb_luarpanel.lunar_calendar_color).ToArgb();
            yb_luarInfo.usesolar = yb_luarpanel.solar_term_enable;
            yb_luarInfo.solarcolor = GlobalHelper.OnConvertStringToColor(yb_luarpanel.solar_term_color).ToArgb();
            // Result width and height are sent as 0, as in the time panel.
            yb_luarInfo.reslt_w = 0;
            yb_luarInfo.reslt_h = 0;
            yb_luarInfo.bg_picout = Marshal.StringToHGlobalUni(bgpngfile);
            yb_luarInfo.res_file = Marshal.StringToHGlobalUni(matrixfile);
            yb_luarInfo.transparent = 1;
            yb_luarInfo.transparentcolor = yb_luarInfo.bg_color;
            YBObjPreview.YB_Led_Get_LuarPanel_Matrix_PNG(yb_luarInfo);
        }

        #endregion

        #region 生成文本点阵

        /// <summary>
        /// YB_Led_Preview_TextPanel
        /// 
        /// 局部变量txtfile绝对地址无后缀 
        /// 输出 */png  /matrix文件   
        /// </summary>
        /// <param name="showstyle"> 显示模式</param> 
        /// <param name="modestyle"> 图文混排</param>
        /// <param name="languageID"> 语言</param>
        /// <param name="txtfile">显示的字符串绝对地址</param>
        /// <param name="x">图片或图文的X轴坐标</param>
        /// <param name="y">图文的Y轴坐标</param>
        /// <param name="width"> 只有图文节目类型有宽度</param>
        /// <param name="height"> 只有图文节目类型有高度</param>
        /// <param name="ctrl">GIF动画</param>
        public void OnPreviewTextPanel(int showstyle, int modestyle, int languageID, string txtfile, int x, int y, int width, int height, Control ctrl) {
            // Forwards every argument unchanged to the library, including the Control; no
            // marshalling or conversion happens here.
            YBObjPreview.YB_Led_Preview_TextPanel(showstyle, modestyle, languageID, txtfile, x, y, width, height, ctrl);
        }
        
        #endregion

        #region 生成地址码

        /// <summary>
        /// 视频转换
        /// </summary>
        /// <param name="encodeconvert_info"></param>
        /// <returns></returns>
        public bool OnVideoConvert(EncodeConvetInfo encodeconvert_info) {
            // Any exception, whether from copying the strings or from the conversion call itself,
            // becomes false, so a false result does not tell the caller which step failed.
            try {
                 var encoderInfo = new YBObjectPreview.YBPEncode_Info {
                        apppath = Marshal.StringToHGlobalUni(encodeconvert_info.apppath),
                        srcname = Marshal.StringToHGlobalUni(encodeconvert_info.srcname),
                        dstname = Marshal.StringToHGlobalUni(encodeconvert_info.dstname), 
                        title   = Marshal.StringToHGlobalUni(encodeconvert_info.title),
                        Video_copy = encodeconvert_info.Video_copy,
                        Video_w    = encodeconvert_info.Video_w,
                        Video_h    = encodeconvert_info.Video_h,
                        Video_codec= encodeconvert_info.Video_codec,
                        Video_bitrate   = encodeconvert_info.Video_bitrate,
                        Video_FPS       = encodeconvert_info.Video_FPS,
                        Video_Size      = encodeconvert_info.Video_Size,
                        Video_AspectRatio = encodeconvert_info.Video_AspectRatio,
                        Video_Strecth  = encodeconvert_info.Video_Strecth,
                        Video_Container = encodeconvert_info.Video_Container,
                        Audio_copy     = encodeconvert_info.Audio_copy,
                        Audio_codec    = encodeconvert_info.Audio_codec,
                        Audio_bitrate  = encodeconvert_info.Audio_bitrate,
                        Audio_Channels = encodeconvert_info.Audio_Channels,
                        Audio_SampleRate = encodeconvert_info.Audio_SampleRate,
                        Video_Maxrate    = encodeconvert_info.Video_Maxrate,
                        Video_Maxrate_buffsize = encodeconvert_info.Video_Maxrate_buffsize,
                        Video_Maxrate_bitrate  = encodeconvert_info.Video_Maxrate_bitrate
                    };
                bool ret =YBObjectPreview.YBObjPreview.YB_Led_Video_Convert(encoderInfo);
                // Blocks the calling thread for one second after the library returns and before
                // handing back its result; on the UI thread, the form does not respond during that
                // time.
                Thread.Sleep(1000);
                return ret;
            } catch(Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns the library's progress value unchanged, with no range check. It keeps no state
        /// of its own, so it can be called repeatedly.
        /// </summary>
        public int OnGetVideoConvertProgress() {
            int ret = YBObjectPreview.YBObjPreview.YB_Led_VideoConvert_Progress();
            return ret;
        }

        public bool OnGetLogoFile(LogoInfo logo_info) {
            try {
                // Picture and logo paths are copied to unmanaged memory; position mode, size and
                // offsets go across as given.
                YBPEncodeLogo_Info myLogoInfo = new YBPEncodeLogo_Info{
                    picpath = Marshal.StringToHGlobalUni(logo_info.picpath),
                    logopath=Marshal.StringToHGlobalUni(logo_info.logopath),
                    PositionMode = logo_info.PositionMode,
                    LogoW = logo_info.LogoW,
                    LogoH = logo_info.LogoH,
                    LogoX = logo_info.LogoX,
                    LogoY  = logo_info.LogoY
                };
                bool ret = YBObjectPreview.YBObjPreview.YB_Led_Preview_Get_LogoFile(myLogoInfo);
                return ret;
            } catch (Exception) {
                // As in OnVideoConvert, any exception, including one from building the struct, is
                // reported only as false.
                return false;
            }
        }
        #endregion

        #region 获取环境传感器显示内容

        /// <summary>
        /// Returns the text to show for a sensor reading and hands back its unit separately through
        /// panelUnit, so the caller can place or scale the unit on its own.
        /// </summary>
        public string OnGetPreviewSensorString(SensorType sensorpanel, int potocol_ver, out string panelUnit) {
            string strUintC       = "℃";
            string strUintF       = "℉";
            string strUintPercenetRH    = "%RH";
            string strUintdB      = "dB";
            string strUintnit     = "nit";
            string strUintcm      = "cm";
            string strUintm       = "m";
            string strUintmm      = "cm";
            string strUintm_mm    = "mm";
            string strUintm_s     = "m/s";
            string strUintkm_h    = "KM/H";
            string strUintug_m    = "ug/m³";
            string strUintkpa     = "kpa";
            string strUintLux     = "Lux";
            string strUintMg_m3   = "/cm³";
            string strUintPM25_PP = "个/cm³";
            string strUintPART_MAT= "ug/m³";
            string strUintmm_Tsp  = "mm";
            string strUintPPM     = "ppm";
            string showtext       = sensorpanel.fixed_text;
            int maodian = 0;
            // Decimal places from significantDigits: 0 gives 0, 1 gives 1, 2 gives 1, 3 gives 2,
            // so from 2 upward there is one place fewer than the digit count.
            if(sensorpanel.significantDigits == 0 || sensorpanel.significantDigits == 1) {
                maodian = sensorpanel.significantDigits;
            } else {
                maodian = sensorpanel.significantDigits - 1;
            }
            string strsd = string.Format("f{0}", maodian);
            //实际数据
            string RealVal = sensorpanel.correction.ToString();
            // Builds a prefix. For significantDigits 1 it is the literal "0."; otherwise it is
            // zero formatted with the chosen places, e.g. "0.00" for 3 in a culture that uses a
            // dot, "0,00" in one that uses a comma.
            RealVal = sensorpanel.significantDigits == 1 ? "0." : string.Format("{0:" + strsd + "}", 0);
            if(sensorpanel.significantDigits == 0) {
                // With 0 digits the prefix is "0", so it acts as a custom format and rounds the
                // correction, e.g. 12.6 becomes "13". The return below replaces this value with
                // N/A.
                RealVal = string.Format("{0:" + RealVal + "}", (double)sensorpanel.correction);
            } else {
                // Here the prefix is literal text placed before the correction's default string:
                // with significantDigits 3 and a correction of 5 the result is "0.005", and with
                // significantDigits 1 it is "0.5".
                RealVal = string.Format(RealVal + "{0}", (double)sensorpanel.correction);
            }
            // Protocol version 2 discards the prefix and uses the correction's plain text, so a
            // correction of 5 gives "5".
            if(potocol_ver == 2) {
                RealVal = string.Concat(sensorpanel.correction);
            }
            // Cleared first so every path assigns the out value. A physicalType with no branch,
            // such as 4, or a unitType not listed for its type, leaves it empty.
            panelUnit = "";
            if(sensorpanel.physicalType == 0) {
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit += strUintC;
                        break;
                    case 1:
                        panelUnit += strUintF;
                        break;
                }
            } else if(sensorpanel.physicalType == 1) { //湿度
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintPercenetRH;
                        break;
                }
            } else if(sensorpanel.physicalType == 2) { // 噪声

                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintdB;
                        break;
                }
            } else if(sensorpanel.physicalType == 3) { //光强度
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintnit;
                        break;
                }
            } else if(sensorpanel.physicalType == 5) { //降雨量                
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintcm;
                        break;
                }
            } else if(sensorpanel.physicalType == 6) {
                switch(sensorpanel.unitType) {
                    case 0:
                        panelUnit = strUintm;
                        break;
                    case 1:
                        panelUnit = strUintmm;
                        break;
                    case 2:
                        panelUnit = strUintm_mm;
                        break;
                }
            } else if(sensorpanel.physicalType == 7) { //风速
                switch(sensorpanel.unitType) {
                    case 0:
                        panelUnit = strUintm_s;
                        break;
                    case 1:
                        panelUnit = strUintkm_h;
                        break;
                }
            } else if(sensorpanel.physicalType == 8) { //PM2.5
                // Types 8 and 16 have a branch but only ever set an empty unit, whatever the
                // unitType.
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = "";
                        break;
                }
            } else if(sensorpanel.physicalType == 9) { //大气压力
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintkpa;
                        break;
                }
            } else if(sensorpanel.physicalType == 10 || sensorpanel.physicalType == 11) { // 系统协议最新PM2.5十协议最新                
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintug_m;
                        break;
                    case 1:
                        // For types 10 and 11, unitType 1 gives ug/m³, except under protocol
                        // version 2, where the unit is empty.
                        panelUnit = potocol_ver == 2 ? "" : strUintug_m;
                        break;
                }
            } else if(sensorpanel.physicalType == 12) { //光强度（Lux）      
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintLux;
                        break;
                }
            } else if(sensorpanel.physicalType == 13) { //PM2.5（个/立方厘米）
                switch(sensorpanel.unitType) {
                    case 0:
                        panelUnit = strUintPM25_PP;
                        break;
                    case 1:
                        panelUnit = strUintMg_m3;
                        break;
                }
            } else if(sensorpanel.physicalType == 14) { //PM2.5
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintPART_MAT;
                        break;
                }
            } else if(sensorpanel.physicalType == 15) { //总悬浮颗粒物
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintmm_Tsp;
                        break;
                }
            } else if(sensorpanel.physicalType == 16) {
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = "";
                        break;
                }
            } else if(sensorpanel.physicalType == 17) {
                switch(sensorpanel.unitType) {
                    default:
                        break;
                    case 0:
                        panelUnit = strUintPPM;
                        break;
                }
            }

            // A significantDigits of 0 returns N/A whatever the protocol version, after panelUnit
            // has already been set; the number computed above is not returned in that case.
            return (sensorpanel.significantDigits == 0 ? "N/A" : RealVal);
        }

        /// <summary>
        /// Draws a sensor panel's fixed label into a PNG at filename. It returns a rectangle with
        /// the size the value text needs, placed just after that label, so the value can be
        /// positioned relative to the saved image.
        /// </summary>
        public Rectangle OnGetSensorPanelFontUnitMaxtriInfo(String filename, SensorType sensorType) {
            string strUintC       = "℃";
            string strUintF       = "℉";
            string strUintPercenetRH    = "%RH";
            string strUintdB      = "dB";
            string strUintnit     = "nit";
            string strUintcm      = "cm";
            string strUintm       = "m";
            string strUitm_s      = "m/s";
            string strUintug_m    = "ug/m3";
            string strUintkpa     = "kpa";
            string strUintMg_m3   = "/cm³";
            string strUintPM25_PP = "个/cm³";
            string strUintPART_MAT= "ug/m³";
            string strUintmm_Tsp  = "mm";
            string strUintPPM     = "ppm";
            int iWidth, iHeight;
            Rectangle RuoteRect = new Rectangle();
            // Style flags are combined only when they equal 1, e.g. bold 1 and italic 1 give Bold
            // | Italic; any other value leaves the flag off.
            FontFamily editorFontFam = new FontFamily(OnGetFontName(sensorType.font));
            FontStyle editorFontSty = FontStyle.Regular;
            if(sensorType.font_bold == 1) {
                editorFontSty |= FontStyle.Bold;
            }
            if(sensorType.font_italic == 1) {
                editorFontSty |= FontStyle.Italic;
            }
            if(sensorType.font_underline == 1) {
                editorFontSty |= FontStyle.Underline;
            }

            Font editorFont = new Font(editorFontFam, sensorType.font_size, editorFontSty);
            Color drawColor = GlobalHelper.OnConvertStringToColor(sensorType.normal_color);

            string strvaltext = sensorType.fixed_text;
            int maodian = 0;
            // Same digit and prefix logic as OnGetPreviewSensorString, but with no
            // protocol-version branch and no N/A: with 0 digits, the rounded correction itself is
            // measured.
            if(sensorType.significantDigits == 0 || sensorType.significantDigits == 1) {
                maodian = sensorType.significantDigits;
            } else {
                maodian = sensorType.significantDigits - 1;
            }
            string strsd = string.Format("f{0}", maodian);
            //实际数据
            string RealVal = sensorType.correction.ToString();
            RealVal = sensorType.significantDigits == 1 ? "0." : string.Format("{0:" + strsd + "}", 0);
            if(sensorType.significantDigits == 0) {
                RealVal = string.Format("{0:" + RealVal + "}", (double)sensorType.correction);
            } else {
                RealVal = string.Format(RealVal + "{0}", (double)sensorType.correction);
            }

            string strallval = RealVal;
            // The unit is chosen by physicalType alone, except for types 0 and 13, which also look
            // at unitType. Unlisted types or unit types leave the value without a unit.
            if(sensorType.physicalType == 0) {
                switch(sensorType.unitType) {
                    default:
                        strallval = strallval ?? "";
                        break;
                    case 0:
                        strallval += strUintC;
                        break;
                    case 1:
                        strallval += strUintF;
                        break;
                }
            } else if(sensorType.physicalType == 1) {
                strallval += strUintPercenetRH;
            } else if(sensorType.physicalType == 2) {
                strallval += strUintdB;
            } else if(sensorType.physicalType == 3) {
                strallval += strUintnit;
            } else if(sensorType.physicalType == 5) {
                strallval += strUintcm;
            } else if(sensorType.physicalType == 6) {
                strallval += strUintm;
            } else if(sensorType.physicalType == 7) {
                strallval += strUitm_s;
            } else if(sensorType.physicalType == 9) {
                strallval += strUintkpa;
            } else if(sensorType.physicalType == 10 || sensorType.physicalType == 11) {
                strallval += strUintug_m;
            } else if(sensorType.physicalType == 13) {
                switch(sensorType.unitType) {
                    default:
                        strallval = strallval ?? "";
                        break;
                    case 0:
                        strallval += strUintPM25_PP;
                        break;
                    case 1:
                        strallval += strUintMg_m3;
                        break;
                }
            } else if(sensorType.physicalType == 14) {
                strallval += strUintPART_MAT;
            } else if(sensorType.physicalType == 15) {
                strallval += strUintmm_Tsp;
            } else if(sensorType.physicalType == 16) {
                strallval = strallval ?? "";
            } else if(sensorType.physicalType == 17) {
                strallval += strUintPPM;
            }
            string strAllText = "";
            // The four flag combinations, with fixed text "T:", value "0.5" and unit ℃: both set
            // gives "T:0.5℃"; fixed text only gives "T:0.5"; unit only gives "0.5℃"; neither gives
            // "0.5".
            if(sensorType.dispaly_fixed_text == 1) {
                if(sensorType.showUnit == 1) {
                    strAllText = strvaltext + strallval;
                } else {
                    strAllText = strvaltext + RealVal;
                }
            } else {
                if(sensorType.showUnit == 1) {
                    strAllText = strallval;
                } else {
                    strAllText = RealVal;
                }
            }
            // This panel-sized bitmap only supplies a Graphics for MeasureString. That result is
            // overwritten by the TextRenderer measurement just after, so the GDI measurement
            // decides the image size.
            Bitmap bmp = new Bitmap(sensorType.w, sensorType.h);
            Graphics drawGarphics = Graphics.FromImage(bmp);
            SizeF sizeall = drawGarphics.MeasureString(strAllText, editorFont);
            iWidth = (int)Math.Ceiling(sizeall.Width);
            iHeight = (int)Math.Ceiling(sizeall.Height);

            Size totalsizes = TextRenderer.MeasureText(strAllText, editorFont);
            iWidth = totalsizes.Width;
            iHeight = totalsizes.Height;
            // Italic adds 5 pixels of width, so a measured 80 by 20 text gets an 85 by 20 bitmap;
            // a new Bitmap starts with every pixel fully transparent.
            bmp = new Bitmap(sensorType.font_italic == 1 ? iWidth + 5 : iWidth, iHeight);
            drawGarphics = Graphics.FromImage(bmp);

            Pen drawPen = new Pen(drawColor);

            // The value's own size, again taken from TextRenderer after overwriting the
            // MeasureString result, becomes the rectangle's width and height; the unit is not
            // included in it.
            SizeF newsize = drawGarphics.MeasureString(RealVal, editorFont);
            RuoteRect.Width = (int)Math.Ceiling(newsize.Width);
            RuoteRect.Height = (int)Math.Ceiling(newsize.Height);
            Size newsizes = TextRenderer.MeasureText(RealVal, editorFont);
            RuoteRect.Width = newsizes.Width;
            RuoteRect.Height = newsizes.Height;

            // With no fixed text, the value starts at the origin. Otherwise it starts at the width
            // of the fixed text measured with its spaces removed, so "T : " is measured as "T:".
            if(strvaltext == "") {
                RuoteRect.X = 0;
                RuoteRect.Y = 0;
            } else {
                Size fixedSize = TextRenderer.MeasureText(strvaltext.Replace(" ", ""), editorFont);
                RuoteRect.X = fixedSize.Width;
                RuoteRect.Y = 0;
            }
            // Only the fixed text is drawn, and only when dispaly_fixed_text is 1; value and unit
            // are not drawn into this image, and the returned rectangle marks where they belong.
            if(sensorType.dispaly_fixed_text == 1) { TextRenderer.DrawText(drawGarphics, strvaltext, editorFont, new Rectangle(0, 0, totalsizes.Width, totalsizes.Height), drawColor, TextFormatFlags.NoPadding); }
            // Backslashes are turned into the platform's directory separator before saving, so a
            // path built with backslashes still resolves where the separator differs.
            bmp.Save(filename.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
            drawGarphics.Clear(Color.Transparent);
            drawGarphics.Dispose();
            drawGarphics = null;
            bmp.Dispose();
            bmp = null;
            return RuoteRect;
        }

        /// <summary>
        /// Renders one character or unit text to a PNG and returns the encoded file bytes. Its
        /// width is the amount the measured width of a fixed sample string shrinks when that text
        /// is removed, and its height is that of the whole sample.
        /// </summary>
        public byte[] OnGetSensorFontModelMaxtriInfo(FileStream fs, SensorType sensorpanel, string text, Color color) {
            try {
                int iWidth, iHeight;

                FontFamily editorFontFam = new FontFamily(OnGetFontName(sensorpanel.font));
                FontStyle editorFontSty = FontStyle.Regular;
                if(sensorpanel.font_bold == 1) {
                    editorFontSty |= FontStyle.Bold;
                }
                if(sensorpanel.font_italic == 1) {
                    editorFontSty |= FontStyle.Italic;
                }
                if(sensorpanel.font_underline == 1) {
                    editorFontSty |= FontStyle.Underline;
                }

                Font editorFont = new Font(editorFontFam, sensorpanel.font_size, editorFontSty);
                // The sample holds the digits, sign and decimal characters and the unit texts.
                // Measuring it with and without one text gives that text's width in context.
                string strAllText = "0123456789.+-℃℉%RHdBnitcmmug/m3m/skpa个/cm³/cm³";
                Bitmap bmp = new Bitmap(sensorpanel.w, sensorpanel.h);

                Graphics drawGarphics = Graphics.FromImage(bmp);
                SizeF size = drawGarphics.MeasureString(strAllText, editorFont);
                Size totalsize = TextRenderer.MeasureText(strAllText, editorFont);
                // For "3", the sample drops its "5" instead, so the width found is that of "5" in
                // this font.
                if(text.Equals("3")) {
                    strAllText = strAllText.Replace("5", "");
                } else {
                    // Only the first occurrence is removed, so a text that appears more than once
                    // in the sample still yields its width once.
                    int idx = strAllText.IndexOf(text, StringComparison.Ordinal);
                    // When the text is not in the sample, idx is -1 and the string stays whole, so
                    // the width difference is 0 and falls back to 5 below.
                    strAllText = idx >= 0 ? strAllText.Remove(idx, text.Length) : strAllText;
                }
                SizeF sizeall = drawGarphics.MeasureString(strAllText, editorFont);
                Size totalsizeall = TextRenderer.MeasureText(strAllText, editorFont);
                iWidth = (int)Math.Ceiling(size.Width - sizeall.Width);
                iHeight = (int)size.Height;
                // The TextRenderer difference replaces the MeasureString one. For example, a
                // sample 300 wide that is 296 without "." gives 4, and the "." adjustment then
                // makes it 2.
                iWidth = totalsize.Width - totalsizeall.Width;
                if(text == ".") {
                    iWidth -= 2;
                }
                iHeight = totalsize.Height;
                // A zero width, such as from a text missing in the sample or a "." whose
                // difference is exactly 2, becomes 5, so the Bitmap below never has a zero width.
                if(iWidth == 0) {
                    iWidth = 5;
                }

                // Every glyph image gets the full sample height, so digits and units produced by
                // this method line up at the same height.
                bmp = new Bitmap(sensorpanel.font_italic == 1 ? iWidth : iWidth, iHeight);
                drawGarphics = Graphics.FromImage(bmp);
                Pen drawPen = new Pen(color);
                if(text == "℃" || text == "℉" || text == "%RH" || text == "dB" || text == "nit" || text == "cm"
                || text == "m" || text == "ug/m3" || text == "m/s" || text == "kpa" || text == "ppm" || text == "个/cm³" || text == "/cm³") {
                    // Unit texts are drawn at unit_scale percent of the font size, truncated to an
                    // int: size 16 at 75 percent gives 12. A result of 0 makes the Font
                    // constructor throw, which ends in the null return below.
                    int unit_width = (int)(sensorpanel.font_size * (sensorpanel.unit_scale / 100.0));
                    editorFont = new Font(editorFontFam, unit_width, editorFontSty);
                    // For UI languages other than English and Simplified Chinese, the unit text
                    // goes through UtiltsHelper.ToDBC before drawing.
                    if(GobalData.languageTypeEnum != LanguageTypeEnum.English && GobalData.languageTypeEnum != LanguageTypeEnum.SimplifiedChinese) {
                        text = UtiltsHelper.ToDBC(text);
                    }
                    TextRenderer.DrawText(drawGarphics, text, editorFont, new Rectangle(0, 0, sensorpanel.font_italic == 1 ? iWidth + 5 : iWidth, iHeight), color, TextFormatFlags.NoPadding);
                } else {
                    TextRenderer.DrawText(drawGarphics, text, editorFont, new Rectangle(0, 0, sensorpanel.font_italic == 1 ? iWidth : iWidth, iHeight), color, TextFormatFlags.NoPadding);
                }

                // A GUID name keeps the temporary PNG from clashing with others under appPath. The
                // literal "\\\\" is two backslashes, each turned into the platform separator when
                // the file is saved.
                string fileName = GobalData.appPath + "\\\\" + GlobalHelper.OnCreateGuid() + ".png";//读取结果 生成PNG图片

                if(File.Exists(fileName)) {
                    File.Delete(fileName);
                }
                bmp.Save(fileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
                Thread.Sleep(35);
                drawGarphics.Dispose();
                drawGarphics = null;
                bmp.Dispose();
                bmp = null;
                // The saved PNG is read back whole, so the caller receives encoded PNG bytes
                // rather than raw pixels.
                FileStream fsr = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                long length = fsr.Length;
                byte[] bytesbuffer = new byte[length];
                int r = fsr.Read(bytesbuffer, 0, (int)length);
                fsr.Close();
                fsr.Dispose();
                fsr = null;
                // The temporary file is removed once its bytes are in memory, and the deletion is
                // logged.
                if(File.Exists(fileName)) {
                    logger.InfoFormat("OnGetSensorFontModelMaxtriInfo >> Delete tmpFile>{0:s}", fileName);
                    File.Delete(fileName);
                }
                return bytesbuffer;
            } catch(Exception ex) {
                // Any failure, such as font creation, drawing or file I/O, is logged by message
                // only and returns null, so callers must check for null.
                logger.ErrorFormat("OnGetSensorFontModelMaxtriInfo >> ERROR>{0:s}", ex.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Only the exact empty string maps to the default family; null and every other name are
        /// returned unchanged.
        /// </summary>
        private string OnGetFontName(string fontname) {
            string fp = "Microsoft YaHei";
            if(fontname == "") {
                return fp;
            } else {
                return fontname;
            }
        }
    }
}
