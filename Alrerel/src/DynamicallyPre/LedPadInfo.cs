/*
 * Declares two byte-packed structs of 4-byte fields whose memory layout follows declaration order
 * exactly, so they can be passed to native code as raw memory.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Alrerel.DynamicallyPre
{
    public class LedPadInfo
    {
        /// <summary>
        /// Sequential layout with Pack = 1 leaves no padding: the eight int fields fill 32 bytes in
        /// the listed order, so reordering or adding fields changes what native code reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RTFINFO
        {

            public int m_w;
            public int m_h;
            public int m_ispage;
            public int m_y;
            public int m_startLine;
            public int m_isfinish;
            public int m_realH;
            public int m_angle;
        };
        /// <summary>
        /// Same packing rule: thirteen 4-byte fields fill 52 bytes, and m_stuntColor is the only
        /// unsigned one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RTXINFO
        {
            public int m_isMulti;
            public int m_w;
            public int m_h;
            public int m_ispage;
            public int m_stunt;
            public int m_stunt_width;
            public uint m_stuntColor;
            public int m_startLine;
            public int m_y;
            public int m_sub;
            public int m_isfinish;
            public int m_realH;
            public int m_angle;
        }; 
    }
    
}
