/*
 * Converts an int to a BCD byte or to a four-byte array in either byte order, and copies int lists
 * into arrays.
 */
using System.Collections.Generic;

namespace Dratarex.Utils
{
    public static class IntegerUtils
    {
        public static byte ToBCD(this int data) {
            // Tens go to the high nibble and units to the low one, so 45 gives 0x45; only 0 to 99
            // fit in two BCD digits.
            return (byte)(0x10 * (data / 10) + (data % 10));
        }

        public static byte[] ToBytes(this int data, bool lowFirst = true)
        {
            // Low byte first: 0x01020304 gives [0x04,0x03,0x02,0x01], the layout that
            // ByteUtils.ToInt reads with lowFirst true.
            if (lowFirst)
            {
                byte[] l = new byte[4];
                l[0] = (byte)(0x000000FF & data);
                l[1] = (byte)((0x0000FF00 & data) >> 8);
                l[2] = (byte)((0x00FF0000 & data) >> 16);
                l[3] = (byte)((0xFF000000u & data) >> 24);
                return l;
            }
            else 
            {
                // High byte first: 0x01020304 gives [0x01,0x02,0x03,0x04], matching
                // ByteUtils.ToInt with lowFirst false.
                byte[] l = new byte[4];
                l[0] = (byte)((data >> 24));
                l[1] = (byte)((data >> 16));
                l[2] = (byte)((data >> 8));
                l[3] = (byte)((data));
                return l;
            }
        }

        public static int[] ToArray(this IList<int> data)
        {
            int[] data_ = new int[data.Count];
            data.CopyTo(data_, 0);
            return data_;
        }
    }
}
