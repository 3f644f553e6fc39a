/*
 * Packed 8-byte clock value: a 2-byte year, then single bytes for month, day, hour, minute, second
 * and weekday.
 */
using System;
using System.Runtime.InteropServices;

namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LedNetSystemClockCorrect
    {
        public UInt16 year;
        public byte Month;
        public byte Day;
        public byte Hour;
        public byte Minute;
        public byte Second;
        public byte Week;
    }
}
