/*
 * Declares static platform-invoke entry points into three native libraries, plus two callback
 * delegate types that native code can call back through. The class holds no managed state. Each
 * call goes straight to the native export with the same name as the method. The library is loaded
 * on first use, so a missing library shows up as DllNotFoundException only at that first call.
 * Pointer arguments and IntPtr results are raw native memory, which callers must lay out, allocate
 * and release themselves.
 */
using System;
using System.Runtime.InteropServices;
namespace YBObjectPreview
{
    public class YBLed_Content_Data
    {
        /// <summary>
        /// The delegate is marshalled to a native function pointer, so the caller must keep a
        /// reference to it for as long as native code may invoke it; otherwise the garbage
        /// collector can collect it and a later callback fails. No calling convention is given
        /// here, so the Winapi default applies, which on Windows is StdCall.
        /// </summary>
        [DllImport("led_encode.dll")]
        public static extern int setpro_position(CallBackLedConnect callconnect);

        /// <summary>
        /// The same lifetime rule as for setpro_position applies to the CallBackConvertState
        /// instance handed over here.
        /// </summary>
        [DllImport("led_encode.dll")]
        public static extern int setpro_state(CallBackConvertState callconnect);

        /// <summary>
        /// StdCall must match how the native side calls the pointer, or the stack gets unbalanced
        /// on 32-bit x86. The single int is the only value that reaches the managed handler.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public   delegate void CallBackLedConnect(int apts);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public   delegate void CallBackConvertState(int apts);
        #region led_Content
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int initotherfile();

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int freeotherfile();

        /// <summary>
        /// The file name is marshalled as a null-terminated UTF-16 buffer that is valid only during
        /// the call. The caller must keep picinfo's memory allocated until the call returns. The
        /// returned IntPtr is unmanaged memory whose layout the caller must know.
        /// </summary>
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenMediafile([MarshalAs(UnmanagedType.LPWStr)]string filename, int Areaw, int Areah, IntPtr picinfo, int Shpro);

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenClockfile(IntPtr clockinfo, int firstadd);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ConvertClockfileResource(IntPtr clockinfo, int firstadd);

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenTimefile(IntPtr timeinfo, int firstadd);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ConvertTimefileResource(IntPtr timeinfo, int firstadd);

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenLuarfile(IntPtr luarinfo, int firstadd);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ConvertLuarfileResource(IntPtr luarinfo, int firstadd);

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenChrofile(IntPtr chroinfo, int firstadd);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ConvertChrofileResource(IntPtr chroinfo, int firstadd);

        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int hnslistcount();
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int weeklistcount();
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ymdlistcount();

        /// <summary>
        /// Timelist goes through as a bare pointer with no length, so the caller alone must make
        /// sure the buffer is allocated and large enough.
        /// </summary>
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int showhnslist(IntPtr Timelist);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int showymdlist(IntPtr Timelist);
        [DllImport("led_Content.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int showweeklist(IntPtr Timelist);
        #endregion

        #region led_txtEdit
        [DllImport("led_txtedit.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr refreshtxtimage(int showstyle);

        /// <summary>
        /// CharSet.Unicode does not convert IntPtr arguments. rvffilename must therefore already be
        /// encoded in unmanaged memory owned by the caller and freed after the call. apphandle is
        /// likewise passed through untouched.
        /// </summary>
        [DllImport("led_txtedit.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int showtxtform(int showstyle, int modestyle, int languageid, IntPtr rvffilename, int x, int y, int w, int h, IntPtr apphandle);

        [DllImport("led_txtedit.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern IntPtr opentxtfile(int showstyle, IntPtr rvffilename, int w, int h);
        [DllImport("led_txtedit.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int ConvertFileTopic(IntPtr path, IntPtr filename, int filestyle, int showstunt, int w, int h, int picstyle, int blanknum);
        #endregion

        #region encode
        [DllImport("led_encode.dll",CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int UpdateProcess();
        /// <summary>
        /// Only a pointer crosses the boundary here, so the block it points to must match the
        /// native structure exactly and stay allocated for the whole call.
        /// </summary>
        [DllImport("led_encode.dll",CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int EncodeMediaFile(IntPtr encodeinfo);
        [DllImport("led_encode.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int EncodeLogoFile(IntPtr encodelogoinfo);
        [DllImport("led_encode.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int stopMediaFile();

        #endregion

    }
}
