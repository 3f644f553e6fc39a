/*
 * Declares fixed-layout structures, nested in LedAreaInfo, that hold the settings of different
 * display area kinds: plain and colored text, time, sensor, counter, clock, lunar date, video,
 * database table and weather. They can be copied to or from unmanaged memory byte for byte through
 * the standard marshaler. There are no methods and no shared state, and each structure stands on
 * its own. They share conventions: single-byte style fields, UInt32 colors and inline fixed-size
 * byte buffers for text, font names and file paths. Any text encoding or terminator in those
 * buffers is up to the code that fills them.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.DynamicallyPre
{
    /// <summary>
    /// Serves only as a container, so callers name the layouts as LedAreaInfo.PlainTxtData and so
    /// on. It has no members of its own.
    /// </summary>
    public class LedAreaInfo
    {
        /// <summary>
        /// Every struct here uses Pack = 1, so fields follow each other with no padding. With the
        /// marshaler this struct takes 7 + 4 + 4 + 64 + 512 = 591 bytes. Changing any field's
        /// order, type or SizeConst shifts every later offset and breaks agreement with the
        /// matching unmanaged layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PlainTxtData {
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            public byte m_bTransparent;
            public byte m_align;
            public byte m_valign;
            /// <summary>
            /// Because of Pack = 1, this color sits at offset 7, right after the seven style bytes,
            /// not at the aligned offset 8 that default packing would choose.
            /// </summary>
            public UInt32 m_textcolor;
            public UInt32 m_bgcolor;
            /// <summary>
            /// ByValArray with SizeConst embeds the bytes inline in the struct rather than as a
            /// pointer. When marshaling, the managed array's length has to match SizeConst exactly,
            /// so fill a 64-byte array and pad the rest.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
        }

        /// <summary>
        /// Has no color fields at all, unlike PlainTxtData, and carries its text inline. Marshaled
        /// size is 5 + 512 + 2048 = 2565 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct  ColorTxtData
        {
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            public byte m_align;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
            /// <summary>
            /// The largest buffer in the file, 2048 bytes. It is the only layout here that embeds a
            /// general text body rather than a short label or static text.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048, ArraySubType = UnmanagedType.I1)]
            public byte[] m_text;
        
        };

        /// <summary>
        /// Fourteen single-byte settings come first, then four enable-byte and color pairs, then
        /// three buffers. That gives 34 + 64 + 512 + 512 = 1122 bytes when marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TimeAreaData
        {
            public byte m_timediff_flag;
            public byte m_timediff_day;
            public byte m_timediff_hour;
            public byte m_timediff_min;
            public byte m_timediff_sec;
            public byte m_nDateStyle;
            public byte m_nWeekStyle;
            public byte m_nTimeStyle;
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;

            public byte m_align;
            public byte m_multiline;

            /// <summary>
            /// Each enable byte is followed directly by a 4-byte color with no gap. This pair
            /// therefore spans 5 bytes: the enable byte at offset 14 and the color at offsets 15 to
            /// 18.
            /// </summary>
            public byte m_day_enable;
            public UInt32 m_daycolor;
            public byte m_week_enable;
            public UInt32 m_weekcolor;
            public byte m_time_enable;
            public UInt32 m_timecolor;
            public byte m_text_enable;
            public UInt32 m_textcolor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_statictext;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
        }

        /// <summary>
        /// Marshaled size is 5 + 4 + 4 + 3 × 64 + 2 × 512 = 1229 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SensorAreaData
        {
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            public byte m_text_enable;
            public UInt32 m_textcolor;
            /// <summary>
            /// Unlike the surrounding byte and UInt32 fields, this is a signed 32-bit value placed
            /// right after the color at offset 9.
            /// </summary>
            public int m_unitscale;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_text;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_unit;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_statictext;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
        }

        /// <summary>
        /// Opens with six 16-bit date and time parts, then style bytes, enable bytes, two color
        /// pairs and seven buffers. Total size is 12 + 6 + 6 + 4 + 1 + 4 + 5 × 64 + 2 × 512 = 1377
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CounterAreaData
        {
            /// <summary>
            /// Int16 fields here take 2 bytes each, so the six of them occupy offsets 0 to 11 and
            /// m_fontsize starts at offset 12.
            /// </summary>
            public Int16 year;
            public Int16 month;
            public Int16 day;
            public Int16 hour;
            public Int16 minute;
            public Int16 second;

            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            public byte m_align;
            public byte m_multiline;

            /// <summary>
            /// These six enable bytes sit together before m_timecolor rather than beside the colors
            /// they relate to. Their order, with day after min, must be kept as written.
            /// </summary>
            public byte m_unit_enable;
            public byte m_add_enable;
            public byte m_hour_enable;
            public byte m_min_enable;
            public byte m_day_enable;
            public byte m_sec_enable;
            public UInt32 m_timecolor;
            public byte m_text_enable;
            public UInt32 m_textcolor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_dayunit;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_hourunit;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_minunit;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_secunit;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_statictext;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
        }

        /// <summary>
        /// The largest layout here at 2835 bytes. The fixed fields take 83 bytes, three 64-byte
        /// font buffers take 192 and five 512-byte path buffers take 2560.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ClockAreaData
        {
            /// <summary>
            /// A 4-byte signed int at offset 0, so the first byte field starts at offset 4.
            /// </summary>
            public int m_ClockStyle;
            public byte m_timediff_flag;
            public byte m_timediff_hour;
            public byte m_timediff_min;
            public byte m_nDateStyle;
            public byte m_day_enable;
            public UInt32 m_daycolor;
            public byte m_day_fontsize;

            public byte m_day_bold;
            public byte m_day_italic;
            public byte m_day_underline;
            public byte m_nWeekStyle;
            public byte m_week_enable;
            public UInt32 m_weekcolor;
            public byte m_week_fontsize;

            public byte m_week_bold;
            public byte m_week_italic;
            public byte m_week_underline;

            public byte m_text_enable;
            public UInt32 m_textcolor;
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;

            /// <summary>
            /// From here the layout switches to 4-byte values. These are three hand colors, then
            /// three groups of color, style and width, each group 12 bytes, filling offsets 35 to
            /// 82.
            /// </summary>
            public UInt32 m_hourhand_color;
            public UInt32 m_minhand_color;
            public UInt32 m_secondhand_color;
            public UInt32 m_369_color;
            public int m_369_style;
            public int m_369_width;
            public UInt32 m_hour_color;
            public int m_hour_style;
            public int m_hour_width;
            public UInt32 m_minute_color;
            public int m_minute_style;
            public int m_minute_width;
            /// <summary>
            /// Separate 64-byte font buffers for the date part, the weekday part and the main text,
            /// matching the separate size and style bytes above.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_day_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_week_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_statictext;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_bgPath;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_hourPath;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_minPath;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_secPath;
        }

        /// <summary>
        /// Mirrors TimeAreaData's shape with fewer time-difference bytes and year and month-day
        /// pairs in place of day and week. Size is 29 + 64 + 512 + 512 = 1117 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct LunarAreaData
        {
            public byte m_timediff_flag;
            public byte m_timediff_hour;
            public byte m_timediff_min;

            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;

            public byte m_align;
            public byte m_multiline;

            public byte m_year_enable;
            public UInt32 m_yearcolor;
            public byte m_monday_enable;
            public UInt32 m_mondaycolor;
            public byte m_time_enable;
            public UInt32 m_timecolor;
            public byte m_text_enable;
            public UInt32 m_textcolor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_statictext;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512, ArraySubType = UnmanagedType.I1)]
            public byte[] m_fontPath;
        }

        /// <summary>
        /// Six 32-bit integers (24 bytes) followed by four 128-byte string buffers, 536 bytes in
        /// all. It has no font or style fields, unlike the other layouts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct VideoInfo
        {
            public Int32 width;
            public Int32 height;
            public Int32 delay;
            public Int32 framecount;
            public Int32 vbitframe;
            public Int32 abitframe;
            /// <summary>
            /// Each 128-byte buffer must be supplied or read as a full 128-byte array. Any text
            /// inside is raw bytes with no declared encoding.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] audioencodestr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] encodestr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] fourccstr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] profilestr;
        }

        /// <summary>
        /// The smallest layout with a buffer, at 111 bytes. It has seven style bytes, two colors,
        /// four ints, four alternating-row colors and one 64-byte font name, and it has no path or
        /// static-text buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DatabaseAreaData
        {
            public byte bTransparent;
            public byte m_fontsize;
            public byte m_align;

            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            /// <summary>
            /// A single byte placed after m_underline and before the first color, so m_textcolor
            /// lands at offset 7.
            /// </summary>
            public byte row_to_column;
            public UInt32 m_textcolor;

            public UInt32 m_linecolor;
            /// <summary>
            /// Four signed 32-bit values at offsets 15 to 30. Since Pack = 1 they are unaligned,
            /// which the marshaler handles but direct pointer casts on some platforms might not.
            /// </summary>
            public int lineCount;
            public int columnCount;
            public int lineWidth;
            public int fixedType;

            /// <summary>
            /// Odd and even rows get separate background and text colors, four UInt32 values at
            /// offsets 31 to 46.
            /// </summary>
            public UInt32 m_bg_oddLinescolor;
            public UInt32 m_bg_evenLinescolor;
            public UInt32 m_text_oddLinescolor;
            public UInt32 m_text_evenLinescolor;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
        }

        /// <summary>
        /// The type name is spelled as it stands here, and callers must use that exact spelling.
        /// Marshaled size is 2481 bytes, counting 25 bytes of fixed fields before the first buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WeathterAreaData
        {
            public int m_Style;

            public byte m_multiline;
            public byte m_icon_enable;
            /// <summary>
            /// A 4-byte int placed between single-byte enables, so it sits at offset 6 and the
            /// following enables start at offset 10.
            /// </summary>
            public int m_icon_size;
            public byte m_city_enable;
            public byte m_weather_enable;
            public byte m_temperature_enable;
            public byte m_atmosphere_enable;
            public byte m_wind_enable;
            public byte m_pm25_enable;
            public byte m_fontsize;
            public byte m_bold;
            public byte m_italic;
            public byte m_underline;
            public byte m_align;
            public UInt32 m_Color;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_weather;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_temperature;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_city;
            /// <summary>
            /// This buffer is 128 bytes, double the neighbouring 64-byte ones. Its size must not be
            /// assumed to match the others when filling it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128, ArraySubType = UnmanagedType.I1)]
            public byte[] m_atmosphere;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_wind;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_pm25;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_font;
            /// <summary>
            /// The icon buffers are 520 bytes, not the 512 used for paths elsewhere in the file.
            /// Arrays for the three icon fields must have exactly 520 elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 520, ArraySubType = UnmanagedType.I1)]
            public byte[] m_icon;
            /// <summary>
            /// The tomorrow and after-tomorrow groups each repeat weather, temperature and wind as
            /// 64-byte buffers plus a 520-byte icon. That is 712 bytes per group.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_tomorrow_weather;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_tomorrow_temperature;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_tomorrow_wind;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 520, ArraySubType = UnmanagedType.I1)]
            public byte[] m_tomorrow_icon;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_after_tomorrow_weather;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_after_tomorrow_temperature;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.I1)]
            public byte[] m_after_tomorrow_wind;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 520, ArraySubType = UnmanagedType.I1)]
            public byte[] m_after_tomorrow_icon;
        }
    }
}
