/*
 * Packed layout that passes one database table unit's settings to unmanaged code: source, query,
 * colours, font, alignment and table drawing. The text-like settings are IntPtr fields, so the
 * struct carries only addresses, and whatever they point to must stay valid while the struct is
 * read. Its size depends on the process: twenty pointers and twelve ints give 208 bytes in a
 * 64-bit process and 128 in a 32-bit one.
 */
using System;
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DatabaseUnitInfo
    {
        /// <summary>
        /// DatabaseUnitType.head_type of a table whose first column or first row stays in place.
        /// </summary>
        public const string HEADTYPE_FREEZE_FIRST_COLUMN = "freeze_first_column";
        /// <summary>
        /// Constants are not instance fields, so neither one adds bytes to the marshalled layout.
        /// </summary>
        public const string HEADTYPE_FREEZE_FIRST_ROW = "freeze_first_row";

        public int unit_order;
        public IntPtr bgImage;
        public int pageStayTime;
        public int updateEmptyData;

        public IntPtr dbType;

        public IntPtr host;

        public int port;
        public IntPtr instance;
        public IntPtr user;
        public IntPtr password;
        public IntPtr dbName;

        public IntPtr queryCommand;

        public IntPtr oddLinesBgColor;

        public IntPtr evenLinesBgColor;

        public IntPtr oddLinesFontColor;

        public IntPtr evenLinesFontColor;

        public IntPtr fontName;
        public int fontSize;
        public IntPtr fontSizeType;
        public IntPtr fontAttributes;
        public IntPtr alignment_H;
        public IntPtr alignment_V;
        public int autoLF;
        public int rowToColumn;
        public int displayFieldName;
        public int paintTable;
        public int tableLineWidth;
        public IntPtr tableLinear;

        public IntPtr tableLineColor;
        public int displayRows;
        public int displayColumns;
        public IntPtr tableName;
    }
}
