/*
 * Builds the fixed-layout structures that are marshalled to native code for LED screen areas:
 * clocks, database tables, plain and bulletin text, rich-text layout state and TLS details, plus
 * the text of a weather panel. Each builder reads a model object and converts its values into one
 * of two forms. Colours become ARGB values stored as uint. Strings are copied either into
 * zero-filled fixed-size UTF-16 byte arrays inside the struct, or into separate unmanaged
 * null-terminated UTF-16 blocks created by OnGetPtr, whose pointers go into the struct.
 * StructToBytes turns any marshalable struct into its raw byte layout. Some builders also write
 * values back into the model they read (the clock's bg_pic and the text font name).
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Alrerel.Xml;
using Alrerel.DynamicallyPre;
using LedshowYQ.Model;
using Alrerel.Utils.Helper;
using Alrerel.Utils;

using System.Data;
using System.Data.OleDb;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {

       

        /// <summary>
        /// 生成时钟结构体
        /// </summary>
        public static LedAreaInfo.ClockAreaData OnCreateClockStruct(ClockNode cn, int protocol)
        {
            // Fields are filled in three groups: date, week and fixed-text styling first, then
            // hand and tick-mark colours and shapes, then the fixed-size UTF-16 buffers holding
            // font names, the static text and image paths.
            LedAreaInfo.ClockAreaData info = new LedAreaInfo.ClockAreaData();
            info.m_ClockStyle = cn.Obj.clock_style;
            info.m_timediff_flag = (byte)cn.Obj.timediff_flag;          //新增结构体 切换为北京时间
            info.m_timediff_hour = (byte)cn.Obj.timediff_hour;
            info.m_timediff_min = (byte)cn.Obj.timediff_min;
            info.m_nDateStyle = (byte)Convert.ToInt32(cn.Obj.ymd_text);             //年月日显示
            info.m_day_enable = (byte)cn.Obj.ymd_enable;
            // Color.ToArgb returns a signed int laid out as 0xAARRGGBB; the uint cast keeps the
            // same bits, so opaque red is stored as 0xFFFF0000.
            info.m_daycolor = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.ymd_font_color).ToArgb();
            info.m_day_fontsize = (byte)cn.Obj.ymd_font_size;
            info.m_day_bold = (byte)cn.Obj.ymd_font_bold;
            info.m_day_italic = (byte)cn.Obj.ymd_font_italic;
            info.m_day_underline = (byte)cn.Obj.ymd_font_underline;
            info.m_nWeekStyle = (byte)Convert.ToInt32(cn.Obj.week_text);               //周  星期几显示
            info.m_week_enable = (byte)cn.Obj.week_enable;
            info.m_weekcolor = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.week_font_color).ToArgb();
            info.m_week_fontsize = (byte)cn.Obj.week_font_size;
            info.m_week_bold = (byte)cn.Obj.week_font_bold;
            info.m_week_italic = (byte)cn.Obj.week_font_italic;
            info.m_week_underline = (byte)cn.Obj.week_font_underline;
            info.m_text_enable = (byte)cn.Obj.fixed_enable;
            info.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.font_color).ToArgb();
            info.m_fontsize = (byte)cn.Obj.font_size;
            info.m_bold = (byte)cn.Obj.font_bold;
            info.m_italic = (byte)cn.Obj.font_italic;
            info.m_underline = (byte)cn.Obj.font_underline;
            info.m_hourhand_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.hourhand_color).ToArgb();  //unsigned int  m_hourhand_color
            info.m_minhand_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.minhand_color).ToArgb();
            info.m_secondhand_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.secondhand_color).ToArgb();
            info.m_369_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.rightangle_color).ToArgb();
            info.m_369_style = cn.Obj.rightangle_shape;
            info.m_369_width = cn.Obj.rightangle_width;
            info.m_hour_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.integral_color).ToArgb();
            info.m_hour_style = cn.Obj.integral_shape;
            info.m_hour_width = cn.Obj.integral_width;
            info.m_minute_color = (uint)GlobalHelper.OnConvertStringToColor(cn.Obj.minute_color).ToArgb();
            info.m_minute_style = cn.Obj.minute_shape;
            info.m_minute_width = cn.Obj.minute_width;

            // The arrays are allocated to the exact sizes the native struct expects and start
            // zero-filled, so any bytes left after a copied string act as its UTF-16 terminator. A
            // 64-byte array holds at most 32 UTF-16 chars and a 512-byte array at most 256; a
            // longer string makes Array.Copy throw.
            info.m_day_font = new byte[64];
            info.m_week_font = new byte[64];
            info.m_font = new byte[64];
            info.m_statictext = new byte[512];
            info.m_bgPath = new byte[512];
            info.m_hourPath = new byte[512];
            info.m_minPath = new byte[512];
            info.m_secPath = new byte[512];
            // Encoding.Unicode writes UTF-16 little-endian with no byte-order mark, two bytes per
            // char, so a five-letter font name fills the first 10 bytes of m_day_font.
            byte[] day_font = Encoding.Unicode.GetBytes(cn.Obj.ymd_font);
            Array.Copy(day_font, info.m_day_font, day_font.Length);
            byte[] week_font = Encoding.Unicode.GetBytes(cn.Obj.week_font);
            Array.Copy(week_font, info.m_week_font, week_font.Length);
            byte[] font = Encoding.Unicode.GetBytes(cn.Obj.font);
            Array.Copy(font, info.m_font, font.Length);
            byte[] statictext = Encoding.Unicode.GetBytes(cn.Obj.fixed_text);
            Array.Copy(statictext, info.m_statictext, statictext.Length);
            //背景文件
            if (cn.Obj.clock_style > 10)
            {
                // Styles above 10 use a full image set from the Y folder: the background and three
                // hand images are named style_1 to style_4. For example, style 12 resolves to
                // image\clock\Y\12_1.png for the background and 12_2.png, 12_3.png and 12_4.png
                // for the hour, minute and second hands.
                string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\Y\\";

                string bg_pic = Convert.ToString(cn.Obj.clock_style);
                bg_pic += "_1.png";
                bg_pic = file_path + bg_pic;
                // The resolved background path is written back into the node's model, so after
                // this call cn.Obj.bg_pic reflects the style that was just encoded.
                cn.Obj.bg_pic = bg_pic;  // _1.png

                byte[] bgpath = Encoding.Unicode.GetBytes(bg_pic);
                Array.Copy(bgpath, info.m_bgPath, bgpath.Length);


                string hour_pic = Convert.ToString(cn.Obj.clock_style) + "_2.png";
                hour_pic = file_path + hour_pic;
                byte[] hourpath = Encoding.Unicode.GetBytes(hour_pic);
                Array.Copy(hourpath, info.m_hourPath, hourpath.Length);

                string min_pic = Convert.ToString(cn.Obj.clock_style) + "_3.png";
                min_pic = file_path + min_pic;
                byte[] minpath = Encoding.Unicode.GetBytes(min_pic);
                Array.Copy(minpath, info.m_minPath, minpath.Length);

                string sec_pic = Convert.ToString(cn.Obj.clock_style) + "_4.png";
                sec_pic = file_path + sec_pic;
                byte[] secpath = Encoding.Unicode.GetBytes(sec_pic);
                Array.Copy(secpath, info.m_secPath, secpath.Length);
            }
            else
            {
                // Styles 10 and below take their background from image\clock\style.png, for
                // example image\clock\3.png.
                string bg_pic = Convert.ToString(cn.Obj.clock_style);
                bg_pic += ".png";

                string file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\";

                bg_pic = file_path + bg_pic;
                cn.Obj.bg_pic = bg_pic;
                byte[] bgpath = Encoding.Unicode.GetBytes(cn.Obj.bg_pic);
                Array.Copy(bgpath, info.m_bgPath, bgpath.Length);
                // Nonzero styles in this range share a single hand set, image\clock\c\0_2.png to
                // 0_4.png. For style 0 the three hand path buffers stay all zero, which is an
                // empty string on the native side.
                if (cn.Obj.clock_style != 0)
                {
                    file_path = AppDomain.CurrentDomain.BaseDirectory + "image\\clock\\c\\";

                    string hour_pic = file_path + "0_2.png";
                    byte[] hourpath = Encoding.Unicode.GetBytes(hour_pic);
                    Array.Copy(hourpath, info.m_hourPath, hourpath.Length);

                    string min_pic = file_path + "0_3.png";
                    byte[] minpath = Encoding.Unicode.GetBytes(min_pic);
                    Array.Copy(minpath, info.m_minPath, minpath.Length);

                    string sec_pic = file_path + "0_4.png";
                    byte[] secpath = Encoding.Unicode.GetBytes(sec_pic);
                    Array.Copy(secpath, info.m_secPath, secpath.Length);
                }
            }
            // Only the m_bgPath buffer is filled on every path through the style branches; the
            // hand buffers are filled only when one of the style conditions above sets them.
            return info;
        }

        /// <summary>
        /// 生成数据库结构体
        /// </summary>
        public static LedAreaInfo.DatabaseAreaData OnCreateDBStruct(DatabaseNode dbNode, DatabaseUnitType dbUnitType)
        {
            // The transparency flag comes from the database node, while every other value comes
            // from the table unit.
            LedAreaInfo.DatabaseAreaData info = new LedAreaInfo.DatabaseAreaData();
            info.bTransparent = (byte)dbNode.Obj.bg_transparency;
            info.m_fontsize = (byte)dbUnitType.font_size;
            info.m_align = (byte)dbUnitType.align_horizontal;
            info.m_bold = (byte)dbUnitType.font_bold;
            info.m_italic = (byte)dbUnitType.font_italic;
            info.m_underline = (byte)dbUnitType.font_underline;
            // The comparison is exact and case-sensitive, so only the string "true" gives 1;
            // "True" or "1" gives 0.
            info.row_to_column = dbUnitType.row_to_column.Equals("true") ? (byte)1 : (byte)0;
            // m_textcolor is taken from the odd-line text colour, the same source that
            // m_text_oddLinescolor uses below.
            info.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.text_oddLines_color).ToArgb();
            info.m_linecolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.line_color).ToArgb();
            info.m_font = new byte[64];
            // A font name longer than 32 chars does not fit in the 64-byte m_font buffer and makes
            // Array.Copy throw.
            byte[] font = Encoding.Unicode.GetBytes(dbUnitType.font_name);
            Array.Copy(font, info.m_font, font.Length);
            info.lineCount = dbUnitType.row_count;
            info.columnCount = dbUnitType.column_count;
            info.lineWidth = dbUnitType.line_width;
            // fixedType is filled from the unit's row_height.
            info.fixedType = dbUnitType.row_height;
            info.m_bg_oddLinescolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.bg_oddLines_color).ToArgb();
            info.m_bg_evenLinescolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.bg_evenLines_color).ToArgb();
            info.m_text_oddLinescolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.text_oddLines_color).ToArgb();
            info.m_text_evenLinescolor = (uint)GlobalHelper.OnConvertStringToColor(dbUnitType.text_evenLines_color).ToArgb();
            return info;
        }

        /// <summary>
        /// Sets up rich-text layout state for an area of area_w by area_h. The progress fields
        /// (m_startLine, m_y, m_sub, m_isfinish, m_realH) and the stunt values all start at 0.
        /// </summary>
        public static LedPadInfo.RTXINFO OnCreateColorTextStruct(int multi, int area_w, int area_h, int cut_page)
        {
            LedPadInfo.RTXINFO rtxInfo = new LedPadInfo.RTXINFO
            {
                m_isMulti = multi,
                m_w = area_w,
                m_h = area_h,
                m_ispage = cut_page,
                m_stunt = 0,
                m_stunt_width = 0,
                m_stuntColor = 0,
                m_startLine = 0,
                m_y = 0,
                m_sub = 0,
                m_isfinish = 0,
                m_realH = 0,
            };
            return rtxInfo;
        }

        /// <summary>
        /// Same as OnCreateColorTextStruct for the RTFINFO layout, which has no multi-line flag or
        /// stunt fields; the progress fields again start at zero.
        /// </summary>
        public static LedPadInfo.RTFINFO OnCreateWordStruct(int area_w, int area_h, int cut_page)
        {
            LedPadInfo.RTFINFO rtfInfo = new LedPadInfo.RTFINFO
            {
                m_w = area_w,
                m_h = area_h,
                m_ispage = cut_page,
                m_startLine = 0,
                m_y = 0,
                m_isfinish = 0,
                m_realH = 0,
            };
            return rtfInfo;
        }

        /// <summary>
        /// Each string field becomes its own unmanaged block from OnGetPtr, so the returned struct
        /// holds raw pointers to HGlobal memory rather than managed strings. Numeric fields are
        /// copied unchanged.
        /// </summary>
        public static DatabaseUnitInfo OnCreateDatabaseUnit(DatabaseUnitType unit)
        {
            DatabaseUnitInfo dn_unit = new DatabaseUnitInfo();
            dn_unit.bgImage = OnGetPtr(unit.bg_image);
            // The page stay time the caller receives is unit.update_time, which is assigned
            // further down and replaces this 5.
            dn_unit.pageStayTime = 5;
            dn_unit.updateEmptyData = 0;

            dn_unit.dbType = OnGetPtr(unit.database_type);
            dn_unit.host = OnGetPtr(unit.db_ip);
            dn_unit.port = unit.db_port;
            // The instance name is sent as a native null pointer, unlike the other string fields,
            // which point to blocks that may hold an empty string.
            dn_unit.instance = IntPtr.Zero;
            dn_unit.user = OnGetPtr(unit.user_name);
            dn_unit.password = OnGetPtr(unit.user_pwd);
            dn_unit.dbName = OnGetPtr(unit.db_name);
            dn_unit.queryCommand = OnGetPtr(unit.cmd_data);

            dn_unit.oddLinesBgColor = OnGetPtr(unit.bg_oddLines_color);
            dn_unit.evenLinesBgColor = OnGetPtr(unit.bg_evenLines_color);
            dn_unit.oddLinesFontColor = OnGetPtr(unit.text_oddLines_color);
            dn_unit.evenLinesFontColor = OnGetPtr(unit.text_evenLines_color);
            dn_unit.fontName = OnGetPtr(unit.font_name);
            dn_unit.fontSize = unit.font_size;
            dn_unit.pageStayTime = unit.update_time;

            // Horizontal and vertical alignment are passed to native code as the strings
            // GetAlignType returns, not as numbers.
            string h_align_str = GetAlignType(unit.align_horizontal);
            string v_align_str = GetAlignType(unit.align_vertical);

            dn_unit.alignment_H = OnGetPtr(h_align_str);
            dn_unit.alignment_V = OnGetPtr(v_align_str);

            // The attribute string starts as "normal", and bold replaces it. Italic and underline
            // are then appended with "&" as the separator. Bold with italic gives "bold&italic",
            // italic alone gives "normal&italic", and no flags at all give "normal".
            string fontAttributes = "normal";
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(unit.font_bold)))
            {
                fontAttributes = "bold";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(unit.font_italic)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "italic" : "&italic";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(unit.font_underline)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "underline" : "&underline";
            }

            dn_unit.fontAttributes = OnGetPtr(fontAttributes);
            // Boolean settings stored as strings are reduced to 1 or 0 through
            // OnConvertStringToBool.
            dn_unit.autoLF = FormPublicMethod.OnConvertStringToBool(unit.auto_lf) == true ? 1 : 0;
            dn_unit.rowToColumn = FormPublicMethod.OnConvertStringToBool(unit.row_to_column) == true ? 1 : 0;

            dn_unit.displayFieldName = FormPublicMethod.OnConvertStringToBool(unit.display_fieldname) == true ? 1 : 0;
            dn_unit.paintTable = unit.paint_table;
            dn_unit.tableLineWidth = unit.line_width;
            // The table line style is sent as its ToString text.
            dn_unit.tableLinear = OnGetPtr(unit.linear.ToString());

            dn_unit.tableLineColor = OnGetPtr(unit.line_color);
            dn_unit.displayRows = unit.row_count;
            dn_unit.displayColumns = unit.column_count;
            dn_unit.tableName = OnGetPtr(unit.table_name);
            return dn_unit;
        }

        /// <summary>
        /// Builds the styling for one column. The index comes from the row record's column_id.
        /// Alignment and font come from the row record, and auto line feed and colours from the
        /// unit.
        /// </summary>
        public static SpecifyColumn OnCreateSepcifyColumn(DbSpecifyRowType row, DatabaseUnitType unit)
        {
            SpecifyColumn spc = new SpecifyColumn();
            spc.column = row.column_id;
            spc.columnWidth = row.column_width;

            string h_align_str = GetAlignType(row.align_horizontal);
            string v_align_str = GetAlignType(row.align_vertical);

            spc.alignment_H = OnGetPtr(h_align_str);
            spc.alignment_V = OnGetPtr(v_align_str);
            spc.autoLF = FormPublicMethod.OnConvertStringToBool(unit.auto_lf) == true ? 1 : 0;
            // Without row-to-column mode, both colours are empty strings, each a two-byte zero
            // block. With it, columns alternate between the unit's even-line and odd-line colours.
            if (!FormPublicMethod.OnConvertStringToBool(unit.row_to_column))
            {
                spc.bgColor = OnGetPtr("");
                spc.fontColor = OnGetPtr("");
            }
            else
            {

                // The parity of the column id chooses the colours: column 4 takes the even-line
                // colours and column 3 the odd-line ones.
                if (spc.column % 2 == 0)
                {
                    spc.bgColor = OnGetPtr(unit.bg_evenLines_color);
                    spc.fontColor = OnGetPtr(unit.text_evenLines_color);
                }
                else
                {
                    spc.bgColor = OnGetPtr(unit.bg_oddLines_color);
                    spc.fontColor = OnGetPtr(unit.text_oddLines_color);
                }
            }
            string fontAttributes = "normal";
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_bold)))
            {
                fontAttributes = "bold";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_italic)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "italic" : "&italic";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_underline)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "underline" : "&underline";
            }
            spc.fontAttributes = OnGetPtr(fontAttributes);
            // Both the font name and the size fall back to the unit's values. An empty name uses
            // unit.font_name, and a size of 0 or below uses unit.font_size, so a row size of -1
            // with a unit size of 12 gives 12.
            spc.fontName = string.IsNullOrEmpty(row.font_name) ? OnGetPtr(unit.font_name) : OnGetPtr(row.font_name);
            spc.fontSize = row.font_size <= 0 ? unit.font_size : row.font_size;
            return spc;
        }

        public static SpecifyRow OnCreateSepcifyRow(DbSpecifyRowType row, DatabaseUnitType unit)
        {
            // Builds the styling for one row; the row index is read from the record's column_id
            // field.
            SpecifyRow spr = new SpecifyRow();
            spr.row = row.column_id;
            spr.rowHeight = row.row_height;

            string h_align_str = GetAlignType(row.align_horizontal);
            string v_align_str = GetAlignType(row.align_vertical);

            spr.alignment_H = OnGetPtr(h_align_str);
            spr.alignment_V = OnGetPtr(v_align_str);
            spr.autoLF = FormPublicMethod.OnConvertStringToBool(unit.auto_lf) == true ? 1 : 0;
            // Both branches send empty background and font colours, whatever the value of
            // row_to_column.
            if (!FormPublicMethod.OnConvertStringToBool(unit.row_to_column))
            {
                spr.bgColor = OnGetPtr("");
                spr.fontColor = OnGetPtr("");
            }
            else
            {
                spr.bgColor = OnGetPtr("");
                spr.fontColor = OnGetPtr("");
            }
            string fontAttributes = "normal";
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_bold)))
            {
                fontAttributes = "bold";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_italic)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "italic" : "&italic";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(row.font_underline)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "underline" : "&underline";
            }
            spr.fontAttributes = OnGetPtr(fontAttributes);
            // An empty font name falls back to the literal "宋体". The font size is copied
            // unchanged, with no fallback to the unit's size.
            spr.fontName = string.IsNullOrEmpty(row.font_name) ? OnGetPtr("宋体") : OnGetPtr(row.font_name);
            spr.fontSize = row.font_size;
            return spr;
        }

        public static SpecifyCell OnCreateSpecifyCell(DbSpecifyCellType cell)
        {
            // Builds the styling and content for one cell. Every value comes from the cell record
            // alone, and strings are passed as OnGetPtr blocks.
            SpecifyCell spc = new SpecifyCell();

            string h_align_str = GetAlignType(cell.align_horizontal);
            string v_align_str = GetAlignType(cell.align_vertical);
            spc.alignment_H = OnGetPtr(h_align_str);
            spc.alignment_V = OnGetPtr(v_align_str);
            spc.autoLF = FormPublicMethod.OnConvertStringToBool(cell.auto_lf) == true ? 1 : 0;
            spc.bgColor = OnGetPtr(cell.bg_color);
            spc.column = cell.column_id;
            spc.content = OnGetPtr(cell.content);
            string fontAttributes = "normal";
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(cell.font_bold)))
            {
                fontAttributes = "bold";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(cell.font_italic)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "italic" : "&italic";
            }
            if (FormPublicMethod.OnConvertStringToBool(Convert.ToString(cell.font_underline)))
            {
                fontAttributes += string.IsNullOrEmpty(fontAttributes) ? "underline" : "&underline";
            }
            spc.fontAttributes = OnGetPtr(fontAttributes);
            // As with rows, an empty font name falls back to "宋体", and the size is copied
            // unchanged.
            spc.fontName = string.IsNullOrEmpty(cell.font_name) ? OnGetPtr("宋体") : OnGetPtr(cell.font_name);
            spc.fontColor = OnGetPtr(cell.text_color);
            spc.fontSize = cell.font_size;
            spc.row = cell.row_id;
            return spc;
        }


        public static LedAreaInfo.PlainTxtData OnCreateDynamicTextStruct(DynamicUnitType dn)
        {
            // Uses the same PlainTxtData layout as OnCreateBulletinTextStruct. The two differ in
            // alignment, in where transparency comes from, and in the default for an empty
            // background colour.
            LedAreaInfo.PlainTxtData pltData = new LedAreaInfo.PlainTxtData();
            pltData.m_fontsize = (byte)dn.font_size;
            pltData.m_bold = (byte)dn.font_bold;
            pltData.m_italic = (byte)dn.font_italic;
            pltData.m_underline = (byte)dn.font_underline;
            // Maps the model's horizontal alignment code to the native one: "0" stays 0, "1"
            // becomes 2, and any other value, such as "2", becomes 1. alignment_h must not be
            // null, because Equals is called on it.
            pltData.m_align = dn.alignment_h.Equals("0") ? (byte)int.Parse(dn.alignment_h)
                : dn.alignment_h.Equals("1") ? (byte)2
                : (byte)1;
            pltData.m_valign = 0;
            pltData.m_bTransparent = (byte)dn.bg_transparency;
            pltData.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(dn.font_color).ToArgb();
            // An empty or null background colour is replaced by the literal "0x00000000" before
            // conversion.
            pltData.m_bgcolor = (uint)GlobalHelper.OnConvertStringToColor(
                string.IsNullOrEmpty(dn.bg_color) ? "0x00000000" : dn.bg_color).ToArgb();
            pltData.m_font = new byte[64];
            pltData.m_fontPath = new byte[512];
            // m_font receives the requested font name before the lookup below, so it keeps the
            // original name even when the model's font is replaced afterwards.
            byte[] font = Encoding.Unicode.GetBytes(dn.font);
            Array.Copy(font, pltData.m_font, font.Length);
            // The font file path is looked up from the installed system fonts by name. If the
            // lookup returns null, FontName is asked for a font for the current language, and the
            // model's font is overwritten with that font's family name.
            SystemFontsInfo sysfont = FormPublicMethod.OnGetSystemPathForFontName(dn.font);
            if (sysfont == null)
            {
                sysfont = FontName(null, (int)GobalData.languageTypeEnum, dn.font);
                dn.font = sysfont.SysFont.FamilyChinesName;
            }
            // The file path of whichever font was found, either by lookup or by fallback, is
            // copied into the 512-byte m_fontPath buffer; paths over 256 chars make the copy
            // throw.
            byte[] fontPath = Encoding.Unicode.GetBytes(sysfont.SysFont.FontFilePath);
            Array.Copy(fontPath, pltData.m_fontPath, fontPath.Length);
            return pltData;
        }

        public static LedAreaInfo.PlainTxtData OnCreateBulletinTextStruct(BulletinType dn)
        {
            LedAreaInfo.PlainTxtData pltData = new LedAreaInfo.PlainTxtData();
            pltData.m_fontsize = (byte)dn.font_size;
            pltData.m_bold = (byte)dn.font_bold;
            pltData.m_italic = (byte)dn.font_italic;
            pltData.m_underline = (byte)dn.font_underline;
            // Bulletin text always uses horizontal alignment 0 and vertical alignment 4, whatever
            // the model holds.
            pltData.m_align = 0;
            pltData.m_valign = 4;
            // The transparency byte is taken from the bulletin's is_checked value.
            pltData.m_bTransparent = (byte)dn.is_checked;
            pltData.m_textcolor = (uint)GlobalHelper.OnConvertStringToColor(dn.font_color).ToArgb();
            pltData.m_bgcolor = (uint)GlobalHelper.OnConvertStringToColor(dn.bg_color).ToArgb();
            pltData.m_font = new byte[64];
            pltData.m_fontPath = new byte[512];
            byte[] font = Encoding.Unicode.GetBytes(dn.font);
            Array.Copy(font, pltData.m_font, font.Length);
            SystemFontsInfo sysfont = FormPublicMethod.OnGetSystemPathForFontName(dn.font);
            if (sysfont == null)
            {
                sysfont = FontName(null, (int)GobalData.languageTypeEnum, dn.font);
                dn.font = sysfont.SysFont.FamilyChinesName;
            }
            byte[] fontPath = Encoding.Unicode.GetBytes(sysfont.SysFont.FontFilePath);
            Array.Copy(fontPath, pltData.m_fontPath, fontPath.Length);
            return pltData;
        }

        /// <summary>
        /// offset and len are copied as they are. fingerprint, sign and digest become unmanaged
        /// UTF-16 blocks, and digest is "sha1" unless the caller passes another name.
        /// </summary>
        public static TLSInfo OnCreateTLS(int offset, int len, string fingerprint, string sign, string digest = "sha1")
        {
            TLSInfo tls = new TLSInfo
            {
                offset = offset,
                len = len,
                fingerprint = OnGetPtr(fingerprint),
                sign = OnGetPtr(sign),
                digest = OnGetPtr(digest),
            };
            return tls;
        }

        /// <summary>
        /// Copies a string into a new unmanaged HGlobal block as null-terminated UTF-16 and returns
        /// its address. The block is not released here; it has to be freed with Marshal.FreeHGlobal
        /// by whoever holds the pointer. A null str throws in GetBytes.
        /// </summary>
        static IntPtr OnGetPtr(string str)
        {
            byte[] item = Encoding.Unicode.GetBytes(str);
            // byteCount equals item.Length, so byteCount / str.Length is the bytes per char, which is 2 for
            // UTF-16.
            int byteCount = item.Count();
            //新增结构体需要的地址  char
            IntPtr ptr = Marshal.AllocHGlobal(item.Length + (str.Length == 0 ? 2 : byteCount / str.Length));
            // The block is two bytes larger than the encoded text, so "abc" (6 bytes) gets 8 bytes
            // and "" gets 2.
            byte[] arrPtr = new byte[item.Length + (str.Length == 0 ? 2 : byteCount / str.Length)];
            // The zero array is copied over the whole block first, because AllocHGlobal does not
            // clear memory; this is what leaves the trailing two-byte terminator in place.
            Marshal.Copy(arrPtr, 0, ptr, arrPtr.Length);
            // The string bytes then overwrite the start of the block, leaving the last two bytes
            // zero.
            Marshal.Copy(item, 0, ptr, item.Length);
            return ptr;
        }

        public static byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(structObj);
            // The byte array has exactly the unmanaged size of the struct, including any
            // fixed-size arrays it declares.
            byte[] bytes = new byte[size];
            //获取大小后 需要将结构体转换成指针
            IntPtr structPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
            // fDeleteOld is false because the freshly allocated block holds no earlier structure
            // whose owned memory would need releasing.
            System.Runtime.InteropServices.Marshal.StructureToPtr(structObj, structPtr, false);
            System.Runtime.InteropServices.Marshal.Copy(structPtr, bytes, 0, size);
            // The temporary block is freed once its contents are in the managed array, so the
            // returned bytes do not depend on unmanaged memory.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(structPtr);
            return bytes;
        }

        /// <summary>
        /// Builds the multi-line weather text for a picture area and outputs the font to draw it
        /// with and an optional icon path. It returns an empty string when no weather source
        /// exists, or when data is missing and the caller's timeout and configuration say to skip
        /// it.
        /// </summary>
        private static string OnGetDisplayWeather(PictureType pictureType, double timeout, out Font drawFont, out string iconPath)
        {
            try
            {
                // Both out parameters are assigned before the first return so that the early exits
                // are legal; drawFont stays null on those paths.
                string weatherText = "";
                iconPath = null;
                drawFont = null;
                if (GobalData.weatherThread == null)
                    return "";
                // The Chinese-language record is fetched first. For any data source other than
                // "China" or "中国", it is replaced by the English record for the same area.
                WeatherAirInfo wa = GobalData.weatherThread.GetCityWeather(pictureType.area_id, "zh-Hans");
                if (!pictureType.data_source.Equals("China") && !pictureType.data_source.Equals("中国"))
                {
                    wa = GobalData.weatherThread.GetCityWeather(pictureType.area_id, "en");
                }

                // Missing forecast data leads to an empty result only when the timeout is above 1
                // and WeatherNoneIsSend is set; otherwise the method goes on to read
                // wa.WeatherInfo.
                if (wa.WeatherInfo == null && timeout > 1 && GobalData.AppSoftConfigInfo.WeatherNoneIsSend)
                {
                    return "";
                }
                // FontStyle is a flags enum. Each flag equal to 1 is ORed in, so bold and
                // underline give Bold | Underline.
                FontStyle fontStyle = FontStyle.Regular;
                if (pictureType.font_bold == 1)
                {
                    fontStyle |= FontStyle.Bold;
                }
                if (pictureType.font_italic == 1)
                {
                    fontStyle |= FontStyle.Italic;
                }
                if (pictureType.font_underline == 1)
                {
                    fontStyle |= FontStyle.Underline;
                }
                // drawFont is a new GDI+ Font; its lifetime passes to the caller through the out
                // parameter.
                drawFont = new Font(pictureType.font, pictureType.font_size, fontStyle);

                // Each enabled box appends one line made of the catalog translation of a field
                // followed by "\n". A field that is empty contributes a bare line break, so
                // enabling city and weather with an empty city name gives "\nSunny\n".
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.city_enable))
                {
                    weatherText = (string.IsNullOrEmpty(wa.WeatherInfo.results[0].location.name) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].location.name)) + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.weather_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].text_day) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[0].text_day)) + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.temperature_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].high) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[0].high)) + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.weather_quality_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.AirInfo.results[0].air.city.aqi) ? "" : GobalData.allcatalog.GetString(wa.AirInfo.results[0].air.city.aqi)) + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.wind_direction_enable))
                {
                    // The wind line holds the translated direction, two spaces, then the
                    // untranslated direction string.
                    weatherText = weatherText +
                        (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].wind_direction) ?
                        "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[0].wind_direction)) +
                        "  " + wa.WeatherInfo.results[0].daily[0].wind_direction + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.comfort_index_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].wind_direction_degree) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[0].wind_direction_degree)) + "\n";
                }
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.morning_exercise_index_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].wind_direction_degree) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[0].wind_direction_degree)) + "\n";
                }
                // The weather panel's PM2.5 box is kept in dressing_index_enable.
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.dressing_index_enable))
                {
                    weatherText += (string.IsNullOrEmpty(wa.AirInfo.results[0].air.city.pm25) ? "" : GobalData.allcatalog.GetString(wa.AirInfo.results[0].air.city.pm25)) + "\n";
                }
                // Display style "3" adds two forecast lines, one for tomorrow (daily[1]) and one
                // for the third day (daily[2]), each with day text and high. The last line has no
                // trailing newline.
                if (pictureType.display_style == "3")
                {
                    // The labels "Tomorrow" and "Third Day" are catalog keys, so they appear in
                    // the current UI language.
                    weatherText = weatherText + GobalData.allcatalog.GetString("Tomorrow") + ":" +
                        (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[1].text_day) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[1].text_day)) + " " +
                        (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[1].high) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[1].high)) + "\n";
                    weatherText = weatherText + GobalData.allcatalog.GetString("Third Day") + ":" +
                        (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[2].text_day) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[2].text_day)) + " " +
                        (string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[2].high) ? "" : GobalData.allcatalog.GetString(wa.WeatherInfo.results[0].daily[2].high));
                }
                // The icon path is set only when icons are enabled and today's code_day is
                // non-empty; otherwise iconPath stays null.
                if (FormPublicMethod.OnConvertInt32ToBool(pictureType.icon_enable) && !string.IsNullOrEmpty(wa.WeatherInfo.results[0].daily[0].code_day))
                {
                    // code_day is parsed to an int and printed again, which drops leading zeros:
                    // "04" becomes image\weather\4_64.png under the app path. A non-numeric code
                    // makes Convert.ToInt32 throw.
                    iconPath = GobalData.appPath + @"\image\weather\" + Convert.ToString(Convert.ToInt32(wa.WeatherInfo.results[0].daily[0].code_day)) + "_" + 64 + ".png";
                }
                return weatherText;
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, so callers see the original exception and
                // stack trace.
                throw;
            }
        }
    }
}
