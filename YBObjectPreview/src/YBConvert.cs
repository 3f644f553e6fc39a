/*
 * Declares P/Invoke bindings for a native conversion library, together with gdi32 device-context
 * and bitmap functions. The office-state query and the workbook open call take their structs only
 * as raw pointers, so callers marshal PofficeInfo and PXlsInfo into unmanaged memory themselves.
 * The open, page-count, progress, finish and free calls each take an int index, so every call on
 * one workbook passes the same value.
 */
using System;
using System.Runtime.InteropServices;
namespace YBObjectPreview
{
    public class YBConvert
    {
        /// <summary>
        /// Every native conversion import below binds through this constant, while the gdi32
        /// imports name their library directly.
        /// </summary>
        public const string DLL_XLSCONVERT = "\\Led_KConvert.dll";
        ////////////////检查office安装状态//////////////////////////////
        [StructLayout(LayoutKind.Sequential)]
        public  struct PofficeInfo
        {
           /// <summary>
           /// Sequential layout keeps the fields in declaration order for native code; the pointer
           /// fields hold unmanaged memory, so results are read with Marshal rather than as managed
           /// strings.
           /// </summary>
           public IntPtr                  vers;// 返回office版本信息。
	       /// <summary>
	       /// A bool in a marshalled struct defaults to a four-byte Win32 BOOL, not one byte.
	       /// </summary>
	       public  bool                    usestate;//是否启用office来转
           public  int                     usestyle;//转化方式（1.仅仅使用office,2.如果失败转换使用internal）
           public IntPtr                 errorstr;//返回错误信息
        }
        
        /// <summary>
        /// The struct arrives only as an IntPtr, so the caller allocates
        /// Marshal.SizeOf(PofficeInfo) bytes, copies the struct in, and reads it back after the
        /// call.
        /// </summary>
        [DllImport(DLL_XLSCONVERT, EntryPoint = "GetOfficeState")]
        public static extern int GetOfficeState(IntPtr sofficeinfo);
        [DllImport(DLL_XLSCONVERT, EntryPoint = "com_excel_Create_thread")]
        public static extern int com_excel_Create_thread();
        [DllImport(DLL_XLSCONVERT, EntryPoint = "com_excel_Free_thread")]
        public static extern int com_excel_Free_thread(int index);
      
        [StructLayout(LayoutKind.Sequential)]
        public struct PXlsInfo
        {
	         /// <summary>
	         /// filename and outfilename are pointers, so the caller supplies unmanaged string
	         /// buffers and keeps them allocated while native code may read them.
	         /// </summary>
	         public IntPtr      filename;//Excel文档路径
	         public bool      ConvertColor;//文本颜色是否转化（true:转换，false:不转换）.
	          public IntPtr      outfilename;//生成文档路径（放置图片存放）
	          public int              showmode;//生成页面方式（1.XP 2.EXCEL PLUS）
	          public int                      areaw;//显示范围宽度
	          public int                      areah;//显示范围高度
        }
        /// <summary>
        /// Takes PXlsInfo by pointer, with the same marshalling steps as GetOfficeState.
        /// </summary>
        [DllImport(DLL_XLSCONVERT, EntryPoint = "com_excel_Open_thread")]
        public static extern int  com_excel_Open_thread(int index, IntPtr sinfo);
       
        [DllImport(DLL_XLSCONVERT, EntryPoint = "GetxlsPagecount_thread")]
        public static extern int  GetxlsPagecount_thread(int index);
        [DllImport(DLL_XLSCONVERT, EntryPoint = "Getxlsprogress_thread")]
        public static extern int Getxlsprogress_thread(int index);
       
        [DllImport(DLL_XLSCONVERT, EntryPoint="GetxlsFinish_thread")]
        public static extern int GetxlsFinish_thread(int index);
        [DllImport(DLL_XLSCONVERT, EntryPoint = "GetxlspagecountSimple")]
        public static extern int GetxlspagecountSimple(IntPtr filename, int showheight);
        /// <summary>
        /// With no CharSet given, the three strings are marshalled as ANSI.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string lpszDriver,string lpszDevice,string lpszOutput,uint lpInitData);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// A compatible bitmap is drawn into only after SelectObject puts it into a memory DC;
        /// SelectObject returns the previously selected object, which is selected back before
        /// DeleteObject and DeleteDC release the bitmap and DC.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc,int nWidth,int nHeight);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hDc);

        /// <summary>
        /// dwRop chooses the raster operation, for example SRCCOPY copies source pixels straight to
        /// the destination.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int  BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth,int nHeight, 
            IntPtr hdcSrc, int nXSrc, int nYSrc, UInt32 dwRop);
        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hdc);

    }
}
