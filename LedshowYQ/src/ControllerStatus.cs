using System.Runtime.InteropServices;
namespace LedshowYQ
{
    /// <summary>
    /// Field order follows the status reply; the 256-byte CurrentProgram comes right after three
    /// single bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
     public struct ControllerStatus
    {
        public byte ForceSwitchScreenStatus ;//强制切屏状态 : 0自动切换 1强制切换
        public byte BrightnessAdjMode;//亮度调节模式 0: 手动调节 1: 自动调节（RTC时间亮度调节,内置RTC芯片）
        public byte Brightness;//0~15
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CurrentProgram;//当前节目名
        public byte ScreenLockStatus;//0: 屏幕未锁 非零: 屏幕已锁
        public byte ProgramLockStatus;//0 : 节目未锁 非零: 节目已锁
        public byte RunningMode; //0: 调试模式 非零: 正常模式
        /// <summary>
        /// RTCYear is two bytes with no padding before it because of Pack = 1.
        /// </summary>
        public ushort RTCYear;//年：1000~9999
        public byte RTCMonth;//月: 1-12
        public byte RTCDate;//日: 1-31（依实际日期而定）
        public byte RTCHour;//小时 0-23
        public byte RTCMinute;//分 0-59
        public byte RTCSecond;//秒 0-59
        public byte RTCWeek;//0：星期日 ,1~6：星期一~星期六
        /// <summary>
        /// Example: a raw value of 253 means 25.3 degrees.
        /// </summary>
        public ushort Temperature1;//实际温度值为该值*0.1
        public ushort Temperature2;//实际温度值为该值*0.1
        public byte Humidity;
        public byte Noise;//<30dB
        public byte LogMode;// 0：关闭 1：开启
        public byte EncriptionMode;

    }


}
