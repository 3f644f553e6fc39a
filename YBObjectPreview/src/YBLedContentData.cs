/*
 * Declares P/Invoke bindings to three native libraries: a content library that opens and converts
 * media, clock, time, Luar and Chro items and reports time-setting lists, a text-edit library that
 * renders and converts text files, and an encode library that encodes media and logo files and
 * takes three progress callbacks. Most functions pass structured data as raw IntPtr blocks, so
 * callers marshal buffers and strings themselves. The content and text-edit libraries each expose
 * a matching init and free entry point.
 */
using System;
using System.Runtime.InteropServices;

namespace YBObjectPreview
{
    /// <summary>
    /// Every member is a constant, a delegate type or a static extern, so the class holds no
    /// managed state.
    /// </summary>
    public class YBLedContentData
    {
        /// <summary>
        /// The encode library is named with a lib subfolder, while the content and text-edit
        /// libraries are bare file names.
        /// </summary>
        public const string DLLContent = "led_Content.dll";
        public const string DLLEncode = "lib\\led_encode.dll";
        public const string DLLTxtedit = "led_txtedit.dll";

        //////////////////////////进度条来自LED/////////////////////////////
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackLedConnect(int apts);
        /// <summary>
        /// The delegate passed here must stay referenced from managed code, for example in a field,
        /// for as long as native code may call it; a delegate held only as a call argument can be
        /// garbage-collected, leaving native code a dangling function pointer.
        /// </summary>
        [DllImport(DLLEncode, EntryPoint = "setpro_position")]
        public static extern int setpro_position(CallBackLedConnect callconnect);

        /// <summary>
        /// StdCall on each callback delegate sets how native code invokes it, and must agree with
        /// the native declaration; this one follows the same lifetime rule as the position
        /// callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackConvertState(int apts);
        [DllImport(DLLEncode, EntryPoint = "setpro_state")]
        public static extern int setpro_state(CallBackConvertState callconnect);

        /// <summary>
        /// Receives a single int per call, and its delegate must be kept alive the same way as the
        /// other two.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackLedLefttime(int apts);
        [DllImport(DLLEncode, EntryPoint = "setpro_lefttime")]
        public static extern int setpro_lefttime(CallBackLedLefttime callconnect);

        /////////////////////初始化从DLL从Exe读取属性值///////////////////////
        ////////////////////全局函数/////////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "initotherfile")]
        public static extern int initotherfile();
        /// <summary>
        /// Counterpart of initotherfile; both take no arguments and return an int.
        /// </summary>
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "freeotherfile")]
        public static extern int freeotherfile();

        ////////////////////生成Sss/////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "DecodeMediafile")]
        public static extern IntPtr DecodeMediafile(String filename, int Areaw, int Areah, IntPtr picinfo, int Shpro);
        /// <summary>
        /// Same parameter list as DecodeMediafile; with CharSet.Unicode the String filename is
        /// marshalled as UTF-16 for the call, unlike the IntPtr path parameters elsewhere, and
        /// picinfo is an unmanaged block the caller provides.
        /// </summary>
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenMediafile")]
        public static extern IntPtr OpenMediafile(String filename, int Areaw, int Areah, IntPtr picinfo, int Shpro);

        ////////////////////////模拟钟///////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenClockfile")]
        public static extern IntPtr OpenClockfile(IntPtr clockinfo, int firstadd);
        /// <summary>
        /// Takes the same info pointer and firstadd as OpenClockfile but returns an int instead of
        /// a pointer; the same Open and Convert pairing repeats for time, Luar and Chro items.
        /// </summary>
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertClockfileResource")]
        public static extern int ConvertClockfileResource(IntPtr clockinfo, int firstadd);

        /////////////////////数字钟////////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenTimefile")]
        public static extern IntPtr OpenTimefile(IntPtr timeinfo, int firstadd);
        /// <summary>
        /// Same shape as the clock pair: OpenTimefile returns a pointer, ConvertTimefileResource
        /// returns an int.
        /// </summary>
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertTimefileResource")]
        public static extern int  ConvertTimefileResource(IntPtr timeinfo, int  firstadd);

        ////////////////////LUAR////////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenLuarfile")]
        public static extern IntPtr OpenLuarfile(IntPtr luarinfo, int firstadd);
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertLuarfileResource")]
        public static extern int  ConvertLuarfileResource(IntPtr luarinfo, int  firstadd);

        ///////////////////色度传感器/////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "OpenChrofile")]
        public static extern IntPtr OpenChrofile(IntPtr chroinfo, int firstadd);
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertChrofileResource")]
        public static extern int ConvertChrofileResource(IntPtr chroinfo, int  firstadd);

        /////////////////// 关于时间设置////////////////////////////////////
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "hnslistcount")]

        public static extern int hnslistcount();
        /// <summary>
        /// Each of the hns, week and ymd lists has a count function with no arguments and a show
        /// function taking an unmanaged Timelist pointer whose layout the native library defines.
        /// </summary>
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "weeklistcount")]
        public static extern int weeklistcount();
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ymdlistcount")]
        public static extern int ymdlistcount();
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "showhnslist")]
        public static extern int showhnslist(IntPtr Timelist);
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "showymdlist")]
        public static extern int showymdlist(IntPtr Timelist);
        [DllImport(DLLContent, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "showweeklist")]
        public static extern int showweeklist(IntPtr Timelist);
        //////////////////////////Text///////////////////////////////////
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "refreshtxtimage")]
        public static extern IntPtr refreshtxtimage(int showstyle);
        /// <summary>
        /// Takes a rectangle as x, y, w, h, a window handle as apphandle, and rvffilename as an
        /// unmanaged string pointer the caller allocates.
        /// </summary>
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "showtxtform")]
        public static extern int showtxtform(int showstyle, int modestyle, int languageid, IntPtr rvffilename, int x, int y, int w, int h, IntPtr apphandle);
        /// <summary>
        /// opentxtfile and refreshtxtimage both take a showstyle value and return raw pointers,
        /// whose contents and release the native library defines.
        /// </summary>
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "opentxtfile")]
        public static extern IntPtr opentxtfile(int showstyle, IntPtr rvffilename, int  w, int  h);

        ///////////////////////TxtEdit////////////////////////////////////
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertFileTopic")]
        public static extern int ConvertFileTopic(IntPtr path, IntPtr filename, int filestyle, int showstunt, int w, int h, int picstyle, int blanknum);
        /// <summary>
        /// Takes everything through one PConvertInfo pointer, whereas ConvertFileTopic takes path,
        /// filename and six ints as separate arguments.
        /// </summary>
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertFileTopicII")]
        public static extern int ConvertFileTopicII(IntPtr PConvertInfo);
        /// <summary>
        /// Init and free pair for the text-edit library, matching initotherfile and freeotherfile
        /// in the content library.
        /// </summary>
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "inittxteditfile")]
        public static extern int inittxteditfile();
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "freetxteditfile")]
        public static extern int freetxteditfile();
        /// <summary>
        /// Both source and destination are unmanaged string pointers, so the caller allocates and
        /// frees them around the call.
        /// </summary>
        [DllImport(DLLTxtedit, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertFiletotxtf")]
        public static extern int ConvertFiletotxtf(IntPtr sourefile, IntPtr destfile);

        ////改变规则时，重新编码
        [DllImport(DLLEncode, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "UpdateProcess")]
        public static extern int UpdateProcess();
        ////////////////////编码demo类//////////////////////////////////////////
        [DllImport(DLLEncode, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "EncodeMediaFile")]
        public static extern int EncodeMediaFile(IntPtr encodeinfo);
        /// <summary>
        /// Like EncodeMediaFile, takes its whole input as one unmanaged struct pointer rather than
        /// separate arguments.
        /// </summary>
        [DllImport(DLLEncode, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "EncodeLogoFile")]
        public static extern int EncodeLogoFile(IntPtr encodelogoinfo);
        /// <summary>
        /// Takes no arguments, so it carries no job handle or index.
        /// </summary>
        [DllImport(DLLEncode, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, EntryPoint = "stopMediaFile")]
        public static extern int stopMediaFile();
    }
}
