/*
 * Packed 124-byte sensor record: a 4-byte float value at offset 0, then 40-byte buffers for
 * sequence, state and address at offsets 4, 44 and 84.
 */
using System.Runtime.InteropServices;
namespace LedshowYQ
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
     public struct ControllerSensor
    {
        public float SensorValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SensorSequence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SensorState;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] SensorAddress;
    }

 
}
