/*
 * Binds managed static methods to exports of YqScreen.dll through P/Invoke. The exports cover
 * creating screens and playlists, adding and editing objects and items inside named programs,
 * registering callbacks, measuring clock and calendar text, and converting media files.
 * CreateScreen returns a UInt32 handle that most other calls take as their first argument.
 * CreatePlaylist returns a second handle that PlayObj takes as its pl argument. Strings cross as
 * UTF-16, structured data travels in caller-supplied IntPtr blocks, and results come back as
 * return values or through ref ints, so the managed side keeps no state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace Alrerel.DynamicallyPre
{
    /// <summary>
    /// Holds only static extern declarations and nested delegate types, so creating an instance
    /// gives nothing; every call goes straight into the native library. The DLL is loaded on the
    /// first call to any of these methods. A missing DLL then surfaces as DllNotFoundException, and
    /// a name the DLL does not export surfaces as EntryPointNotFoundException, rather than failing
    /// at startup. Nothing here checks handles or enforces call order, so an invalid or destroyed
    /// handle is passed through unchanged.
    /// </summary>
    public class LedScreen
    {
        /// <summary>
        /// Native code calls back through these delegate types with the stdcall convention. The
        /// marshaler turns a delegate into a function pointer only for as long as the delegate
        /// object stays alive. A delegate passed to SetFocusFunc, SetMoveFunc, SetFocusProgramFunc
        /// or SetUpFunc must therefore be held in a field for as long as native code may call it.
        /// If it is collected, the next callback jumps into freed memory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackFocus(IntPtr name, uint len);
        /// <summary>
        /// Receives four signed 32-bit values in the order x, y, w, h. A handler whose parameters
        /// are declared in a different order would silently receive swapped values, because binding
        /// is by position.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackMove(Int32 x, Int32 y, Int32 w, Int32 h);
        /// <summary>
        /// Unlike CallBackFocus, the name arrives as a bare pointer with no length. Any conversion
        /// to a managed string has to rely on the text's own terminator, and the pointer is only
        /// usable during the callback.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackSetFocusProgramFunc(IntPtr name);
        /// <summary>
        /// Takes no arguments and returns nothing, so the handler learns nothing from the native
        /// side beyond the fact that it was called.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void CallBackSetUpFunc();//进入设置界面

        //初始化
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ScreenLibInit();
        //退出train api
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ScreenLibRelease();
        //创建迷你屏幕
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 CreateScreen(IntPtr hParent);
        /// <summary>
        /// The argument is a value returned earlier by CreateScreen. The handle is a plain UInt32,
        /// so nothing on the managed side stops it from being reused after this call.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void DestroyScreen(UInt32 screen);//销毁迷你屏幕
        //创建节目清单
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 CreatePlaylist(int x,int y,int nScale, UInt32 screen);
        //设置节目的播放方式 screen 屏幕句柄 name 节目名字 mode模式 times次数 during时长
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetProgramPlayMode(UInt32 screen, string name, int mode, int times, int during);
        //播放某一节目screen 屏幕句柄  pl 节目单句柄 program 节目名 name 文件名（不传名字报错）
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void PlayObj(UInt32 hWindow, UInt32 pl, string program, string name);
        //停止播放
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void StopPlay(UInt32 hWindow);
        //恢复播放
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ResumePlay(UInt32 hWindow);
        //调整节目单大小
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ResizePlaylist(UInt32 screen, int w, int h);
        //移动节目单位置
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MovePlaylist(UInt32 screen, int w, int h);
        //删除节目单
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void DeletePlaylist(UInt32 screen);
        /// <summary>
        /// Both values are written by native code through ref. C# still requires x and y to be
        /// definitely assigned before the call, so callers usually start them at 0.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void GetScaleSize(UInt32 screen, ref int x, ref int y);
        //添加图片对象 x,y为对象的开始坐标，w,h为对象的尺寸 alpha为对象的透明度
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddPicObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, string txt);
        //添加文本对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddTxtObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, string txt);
        //添加气象对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddWeatherObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data, int mode, int speed, int stay);
        //添加视频对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddVideoObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, string txt, int angle, int noVol);
        //添加克隆对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddCloneObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, string txt, string strClone);
        //添加时间对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddTimeObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data);
        //添加农历对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddLunarObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data);
        //添加倒计时对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddCounterObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data);
        //添加时钟对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddClockObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data);
        //添加传感器对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddSensorObj(UInt32 screen, string strProgram, string name, int l, int t, int r, int b, float alpha, int order, IntPtr data);
        /// <summary>
        /// The argument order differs from the other Add*Obj calls: txt comes before the l, t, r, b
        /// rectangle instead of after order. Arguments bind by position, so copying a call from
        /// AddTxtObj and renaming it would push the text into the coordinates.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddDBObj(UInt32 screen, string strProgram, string name, string txt, int l, int t, int r, int b, float alpha, int order);
        //添加边框
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddBolderObj(UInt32 screen, string strProgram, string name, string str, string strNext, int mode, int speed, int t, int bEnable);
        /// <summary>
        /// Takes only the screen handle, so which border it toggles is decided on the native side.
        /// bEnable is a plain int, not a bool, and is passed through unchanged.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void EnableBolderObj(UInt32 screen, int bEnable);
        //添加图片元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddPicItem(UInt32 screen, string strProgram, string name, string str, int mode, int speed, int stay);
        //添加文本元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddTxtItem(UInt32 screen, string strProgram, string name, string str, int mode, int speed, int stay, int bMulti, int bTransparent, int waveStuntType = 0, int waveCount = 0, int waveSpeed = 0, float waveAmplitude = 0);
        //添加视频元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddVideoItem(UInt32 screen, string strProgram, string name, string str, string id, int mode);
        //添加动态文本(气象，时间，倒计时，农历，传感器)元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddDynamicTextItem(UInt32 screen, string strProgram, string name, string str,IntPtr data, int mode, int speed, int stay, int bTransparent);
        //添加动态json文本元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddDynamicJsonTextItem(UInt32 screen, string strProgram, string name, string str, IntPtr data, int mode, int speed, int stay, int bTransparent);
        //添加数据库元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddDBItem(UInt32 screen, string strProgram, string name, string str, int mode, int speed, int stay, int line, int column, string content, IntPtr data);
        //添加多彩文本元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddColorTextItem(UInt32 screen, string name, IntPtr data, int num, int mode, int speed, int staytime);
        //添加彩色点阵
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 AddTextColorImg(UInt32 screen, string strProgram, string name, string filepath, int mode, int speed, int staytime);
        //添加多彩文本对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddColorTxtObj(UInt32 screen, string name, int x, int y, int w, int h, float alpha, int order, string text);
        //添加粒子特效
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddParticleObj(UInt32 screen, string strProgram, string name, string strArea, int x, int y, int w, int h, float alpha, int order, string path, int mode, int speed, int density, int sz, int direction);
        //添加文档元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddStringItem(UInt32 screen, string strProgram, string name, string str, IntPtr data, int mode, int speed, int staytime, int bTransparent);
        //缩放迷你屏幕
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void Zoom(UInt32 screen, int nScale);
        //删除活动对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void DeleteActiveObj(UInt32 screen);
        //改变活动文字背景透明度
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeAlpha(UInt32 screen, float alpha);
        //移动活动对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MoveObj(UInt32 screen, int l, int t, int r, int b);
        //活动对象置底
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ObjBottom(UInt32 screen);
        //活动对象置顶
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ObjTop(UInt32 screen);
        //活动对象上移一级
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ObjPre(UInt32 screen);
        //活动对象下移一级
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ObjNext(UInt32 screen);
        //活动对象充满屏幕
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ObjFullScreen(UInt32 screen);
        //改变文本对象中的内容
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeTxtContent(UInt32 screen, int page, int bChange);
        //改变气象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeWeatherObj(UInt32 screen, IntPtr data);
        //改变时间
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeTimeObj(UInt32 screen, IntPtr data);
        //改变农历
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeLunarObj(UInt32 screen, IntPtr data);
        //改变倒计时
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeCounterObj(UInt32 screen, IntPtr data);
        //改变时钟
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeClockObj(UInt32 screen, IntPtr data);
        //改变传感器
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeSensorObj(UInt32 screen, IntPtr data);
        //改变简单文本
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangePlainTx(UInt32 screen, IntPtr data);
        /// <summary>
        /// Takes the same line, column, content and data values that AddDBItem accepts at the end
        /// of its argument list. It names no program or object, so it targets the native side's
        /// current selection on that screen.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeDBObj(UInt32 screen, int line, int column, string content, IntPtr data);
        /// <summary>
        /// This int is the same value AddTxtItem and AddDynamicTextItem take as bTransparent, here
        /// changed after the item exists.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeTxtTransparent(UInt32 screen, int bTransparent);
        //改变图片对象中的特效
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangePicMode(UInt32 screen, int mode);
        /// <summary>
        /// Sets one of the three effect values that AddPicItem takes as mode, speed and stay.
        /// ChangePicMode, this call and ChangePicStay each change a single value.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangePicSpeed(UInt32 screen, int speed);
        /// <summary>
        /// Changes the stay value alone, leaving mode and speed as they were.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangePicStay(UInt32 screen, int stay);
        /// <summary>
        /// Sets mode, speed and stay in one native call instead of three separate calls to
        /// ChangePicMode, ChangePicSpeed and ChangePicStay.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeAllEffect(UInt32 screen, int mode, int speed, int stay);
        /// <summary>
        /// The video setters below all take only the screen handle. They therefore act on whatever
        /// object the native side holds as current, not on a named video.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeVideoMode(UInt32 screen, int mode);
        /// <summary>
        /// Passes vol through as a plain int. No range is checked here, so any limits are applied
        /// only by the native side.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeVideoVolume(UInt32 screen, int vol);
        /// <summary>
        /// This is the same noVol value that AddVideoObj takes as its last argument.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeVideoStaticVolume(UInt32 screen, int noVol);
        /// <summary>
        /// Takes the same value that AddVideoObj takes as angle, applied after creation.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeVideoRotate(UInt32 screen, int angle);
        /// <summary>
        /// Sets mode and volume together, which is equivalent to the pair ChangeVideoMode and
        /// ChangeVideoVolume but done in one crossing into native code.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeAllVideoEffect(UInt32 screen, int mode, int vol);
        /// <summary>
        /// bMulti matches the flag of the same name on AddTxtItem and is passed as an int.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeColorTxtMulti(UInt32 screen, int bMulti);
        /// <summary>
        /// The order here is speed, t, mode, while AddBolderObj takes mode, speed, t. Passing
        /// arguments in the add-call order would scramble all three values.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeBolder(UInt32 screen, int speed, int t, int mode);
        //改变活动对象中的特效
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeActiveColorMode(UInt32 screen, int mode);
        /// <summary>
        /// Changes only the speed value of the active colored item. The ChangeActiveColor* trio
        /// mirrors the separate Pic setters above.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeActiveColorSpeed(UInt32 screen, int speed);
        /// <summary>
        /// The parameter is named staytime here, matching AddColorTextItem, but it plays the same
        /// role as stay elsewhere.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeActiveColorStay(UInt32 screen, int staytime);
        /// <summary>
        /// Takes the four wave values that AddTxtItem accepts as optional trailing arguments. Those
        /// defaults are filled in by the C# compiler at the call site, so the native function
        /// always receives all of them, zero when omitted.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeWave(UInt32 screen, int waveStuntType, int waveCount, int waveSpeed, float waveAmplitude);
        /// <summary>
        /// The order is mode, path, density, size, speed, direction, while AddParticleObj takes
        /// path, mode, speed, density, sz, direction. Mode and path, and speed and density, are
        /// swapped between the two calls.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeParticleAttributes(UInt32 screen, int mode, string path, int density, int size, int speed, int direction);
        //多彩文本
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeColorText(UInt32 screen, IntPtr data, int num);
        //改变文档元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeRtxt(UInt32 screen, UInt32 dwDlg, int isRtf);
        /// <summary>
        /// Carries only a content string. AddStringItem also takes an IntPtr data block, and this
        /// call leaves whatever that block set unchanged from the managed side.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangeStringItem(UInt32 screen, string content);
        //设置动态画外边框的内容
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetBolder(UInt32 screen, string str, string strNext);

        //设置焦点项
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetFocusItem(UInt32 screen, int index);
        /// <summary>
        /// Has the same shape as SetFocusItem, a screen handle and an int index. No bounds are
        /// checked before the index reaches native code.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetFocusColorItem(UInt32 screen, int index);
        //删除一个元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void RemoveActiveItem(UInt32 screen);
        //上移一个元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void PushItemUp(UInt32 screen);
        //下移一个元素
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void PushItemDown(UInt32 screen);
        //设置焦点事件
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetFocusFunc(UInt32 screen, CallBackFocus pFunc);
        //设置移动事件
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetMoveFunc(UInt32 screen, CallBackMove pFunc);
        //设置焦点节目事件
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetFocusProgramFunc(UInt32 screen, CallBackSetFocusProgramFunc pFunc);
        //设置进入设置界面事件
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetUpFunc(UInt32 screen, CallBackSetUpFunc pFunc);
        //清空项目列表
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ClearObjItem(UInt32 screen);
        //刷新
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void RefreshItem(UInt32 screen);
        //强制设置当前项为某一个对象
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetObjName(UInt32 screen,string str);
        //获取当前视频位置
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetVideoPos(UInt32 screen);
        //获取视频长度
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetVideoLen(UInt32 screen);
        //设置视频位置
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetVideoPos(UInt32 screen, Int32 pos);
        //添加节目
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void AddProgram(UInt32 screen, string name);
        //删除节目
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void DeleteProgram(UInt32 screen, string name);
        //清空节目
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void ClearProgram(UInt32 screen);
        /// <summary>
        /// w and h are written back through ref for the object named by name. Callers must
        /// initialize both before the call.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void GetAdjustSize(UInt32 screen, string name, ref int w, ref int h);
        /// <summary>
        /// Takes relative x and y offsets and no object name, so it nudges the active clock's part.
        /// The SetClock*Pos calls below instead take absolute x, y, w, h for a named program and
        /// object.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MoveClockTextPos(UInt32 screen, int x_offset, int y_offset);
        /// <summary>
        /// Same offset convention as MoveClockTextPos, applied to the week part.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MoveClockWeekPos(UInt32 screen, int x_offset, int y_offset);
        /// <summary>
        /// Same offset convention, applied to the day part.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MoveClockDayPos(UInt32 screen, int x_offset, int y_offset);
        /// <summary>
        /// All four outputs come back through ref. A typical edit reads the rectangle here, adjusts
        /// it, and writes it back with SetClockTextPos using the same strProgram and name.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void GetClockTextPos(UInt32 screen, string strProgram, string name, ref int x, ref int y, ref int w, ref int h);
        /// <summary>
        /// Read counterpart of SetClockWeekPos, using the same four ref outputs.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void GetClockWeekPos(UInt32 screen, string strProgram, string name, ref int x, ref int y, ref int w, ref int h);
        /// <summary>
        /// Read counterpart of SetClockDayPos.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void GetClockDayPos(UInt32 screen, string strProgram, string name, ref int x, ref int y, ref int w, ref int h);
        /// <summary>
        /// Takes absolute values, unlike MoveClockTextPos, so the whole rectangle must be supplied
        /// even when only one coordinate changes.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetClockTextPos(UInt32 screen, string strProgram, string name, int x, int y, int w, int h);
        /// <summary>
        /// Writes the week rectangle for the named object, in the same form as SetClockTextPos.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetClockWeekPos(UInt32 screen, string strProgram, string name, int x, int y, int w, int h);
        /// <summary>
        /// Writes the day rectangle for the named object.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetClockDayPos(UInt32 screen, string strProgram, string name, int x, int y, int w, int h);
        /// <summary>
        /// The only call in this group that names a colored item, by int index. The next four calls
        /// take just the screen handle, so the item they affect is whatever the native side holds
        /// as selected.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetActiveColor(UInt32 screen, int item);
        /// <summary>
        /// Takes no index, so it removes whichever colored item the native side currently holds as
        /// selected.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void RemoveActiveColor(UInt32 screen);
        /// <summary>
        /// Moves the selected colored item. The index set by SetActiveColor is not adjusted on the
        /// managed side afterwards.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void PushActiveColorUp(UInt32 screen);
        /// <summary>
        /// Moves the selected colored item the other way, with the same reliance on the native
        /// side's selection.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void PushActiveColorDown(UInt32 screen);
        /// <summary>
        /// Takes only the screen handle and returns nothing, so it gives no managed confirmation of
        /// what was redrawn.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void RefreshColorItem(UInt32 screen);
        /// <summary>
        /// Unlike most removal calls here, it identifies the target by name rather than acting on
        /// the active selection.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void RemoveParticle(UInt32 screen, string name);
        /// <summary>
        /// Takes no screen handle. It works purely on the caller's data block, the size and offset
        /// integers, and the path string, so it can be called without creating a screen.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void DrawClockBg(IntPtr data,int w, int h, int offset_x, int offset_y, int offset_w, int offset_h, string path);
        /// <summary>
        /// The Measure* calls share one signature. data is input and point is a buffer the caller
        /// allocates; the native side fills it, and its layout is not defined in this class.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MeasureTime(IntPtr data, int offset, int w, int h, IntPtr point);
        /// <summary>
        /// Same contract as MeasureTime: caller-owned input and output blocks, no screen handle.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MeasureLunar(IntPtr data, int offset, int w, int h, IntPtr point);
        /// <summary>
        /// Same contract as MeasureTime.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MeasureCounter(IntPtr data, int offset, int w, int h, IntPtr point);
        /// <summary>
        /// Same contract as MeasureTime.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void MeasureSensor(IntPtr data, int offset, int w, int h, IntPtr point);
        /// <summary>
        /// info must point to memory the caller has allocated, and the Int32 result is returned
        /// unchanged. Its meaning is not interpreted here.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 GetVideoInfo(string filename, IntPtr info);
        /// <summary>
        /// Both paths are passed as UTF-16 strings, and the result is returned as a plain Int32.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern Int32 TransAudio(string src_name, string dst_name);
        /// <summary>
        /// Takes ten ints bound strictly by position, with the b-prefixed ones being int flags
        /// rather than bools. Miscounting one argument shifts every later value.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern int TransVideo(string src_name, string dst_name, int bChangeSize, int w, int h, int bChangeBitrate, int vbitrate, int bMax, int max_bitrate, int max_buffer);
        /// <summary>
        /// Takes no argument that identifies a conversion, so it reports on whatever conversion the
        /// native library itself tracks.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern float GetVideoTransPercent();
        /// <summary>
        /// Like GetVideoTransPercent, it names no conversion and relies on the library's own
        /// tracking.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void StopTrans();
        /// <summary>
        /// Takes no screen handle. It draws from the caller's itemData block using the given sizes,
        /// index and string, and returns an int whose meaning is not interpreted here.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern int DrawWeatherPic(IntPtr itemData, int multiline, int displayMode, int w, int h, int index, string str);

        /// <summary>
        /// Has the same shape as ResizePlaylist, a screen handle plus w and h.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void CrossPlaylist(UInt32 screen,int w, int h);

        /// <summary>
        /// isGl is a plain int passed unchanged for the given screen, and nothing here restricts
        /// which values are accepted.
        /// </summary>
        [DllImport("YqScreen.dll", CharSet = CharSet.Unicode)]
        public static extern void SetRender(UInt32 screen, int isGl);
    }
}
