/*
 * Exposes functions of the native LedNotePad.dll through P/Invoke, with every import setting
 * CharSet.Unicode so strings cross as UTF-16. Most pad and RTF functions take a rectangle, a
 * language code, a file path and a parent window handle. LoadRtf returns a uint that
 * RtfPageToPicFile takes, while FreeRtf takes an IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.TextEdit
{
    public class LedPadLib
    {

        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreatePad(int x, int y, int w, int h, int lang, string path, int multiline, int  ColorSize, IntPtr hParent);

        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void Onkidle(IntPtr dwDlg, Int64 x, Int64 y);

        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void DestroyPad(IntPtr dwDlg);

        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void NewPad(int x, int y, int w, int h, int lang, string path, int multiline, int color_size,int layout , IntPtr hParent);

        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void OpenPad(int x, int y, int w, int h, int lang, string path, int multiline, int color_size, IntPtr hParent);
        
        /// <summary>
        /// The info parameter is a bare pointer, so the caller must place the struct in unmanaged
        /// memory and keep it valid for the whole call.
        /// </summary>
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void RtxtPageToPicFile(string path, IntPtr info, string picPath, int vert_align,int bTransparent ,string szTransparentPath, int bR2L);
        
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void NewRtf(string rtfpath, string path);
        
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void OpenRtf(int x, int y, int w, int h, int lang, string path, int ColorSize, IntPtr hParent);
        
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern uint LoadRtf(string path);
        
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void FreeRtf(IntPtr dwRtf);
        
        /// <summary>
        /// The explicit LPWStr marshalling matches what CharSet.Unicode already gives the other
        /// string parameters.
        /// </summary>
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern void RtfPageToPicFile(uint dwRtf, IntPtr info, [MarshalAs(UnmanagedType.LPWStr)] string picpath, int vert_align, int bTransparent);
        
        /// <summary>
        /// The byte array is passed as a pointer to its first element, so it must be large enough
        /// for whatever the native side writes into it.
        /// </summary>
        [DllImport("LedNotePad.dll", CharSet = CharSet.Unicode)]
        public static extern uint RtxtGetContent(string path, byte[] content);
    }
}
