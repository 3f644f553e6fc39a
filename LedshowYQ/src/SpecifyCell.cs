using System;
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    /// <summary>
    /// One cell setting of a database area as add_db_unit_specifycell takes it; the text fields
    /// point to unmanaged strings made by UtiltsHelper.OnGetPtr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SpecifyCell
    {
        public int row;
        public int column;
        public IntPtr content;
        public IntPtr bgColor;
        public IntPtr fontColor;
        public IntPtr fontName;
        public int fontSize;
        public IntPtr fontAttributes;
        public IntPtr alignment_H;
        public IntPtr alignment_V;
        public int autoLF;
    }
}
