/*
 * Mirrors the controller's status block so it can be marshalled straight from a byte buffer:
 * fields follow in declaration order with no padding, and each ByValArray takes a fixed byte
 * count. Sizes and order must stay as they are, or every later field shifts.
 */
using System;
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    /// <summary>
    /// A controller's status and parameters as the first-generation query returns them (byte-exact,
    /// Pack = 1); the second-generation query fills the same fields, and its language and GPS
    /// texts at the end.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ScreenParameter
    {
        public byte ForceSwitchScreen;
        public byte BrightnessAdjMode;
        public byte Brightness;
        /// <summary>
        /// The marshaller copies exactly SizeConst bytes for each such array; an array set by hand
        /// must hold at least that many before the struct is marshalled back.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CurrentProgram;
        public byte ScreenLockStatus;
        public byte ProgramLockStatus;
        public byte RunningMode;
        /// <summary>
        /// RTCYear takes two bytes, unlike the other clock fields.
        /// </summary>
        public UInt16 RTCYear;
        public byte RTCMonth;
        public byte RTCDate;
        public byte RTCHour;
        public byte RTCMinute;
        public byte RTCSecond;
        public byte RTCWeek;
        public UInt16 Temperature1;
        public UInt16 Temperature2;
        public byte Humidity;
        public byte Noise;
        public byte log_mode;
        public byte EncriptionMode;
        public UInt16 ScreenW;
        public UInt16 ScreenH;
        public UInt16 ResolutionW;
        public UInt16 ResolutionH;
        public byte Volume;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ControllerID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] BarcodeID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ControllerName;
        public UInt16 ControllerType;
        /// <summary>
        /// At 8192 bytes this is by far the largest part of the block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8192)]
        public byte[] ScreenCustomerOnoff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ScreenLanguage;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] ScreenGps;
    }
}
