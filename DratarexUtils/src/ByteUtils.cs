/*
 * Extension helpers for byte arrays: comparing, slicing and padding arrays, decoding them as text,
 * hex formatting, reading BCD digits and packing up to four bytes into an int in either byte
 * order. IntegerUtils.ToBytes writes the same layouts that ToInt reads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Dratarex.Utils
{
    public static class ByteUtils
    {
        /// <summary>
        /// Returns false if either array is null, even when both are null.
        /// </summary>
        public static Boolean EqualsTo(this Byte[] data, Byte[] target)
        {
            if (data == null || target == null || data.Length != target.Length)
            {
                return false;
            }
            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] != target[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Positions past data.Count stay zero, so the result always has exactly length bytes; e.g.
        /// [1,2,3].Copy(2,3) gives [3,0,0].
        /// </summary>
        public static Byte[] Copy(this IList<Byte> data, int offset, int length)
        {
            Byte[] nData = new Byte[length];
            for (int i = 0; i < length; i++)
            {
                int j = offset + i;
                if(j < data.Count){
                    nData[i] = data[j];
                }     
            }
            return nData;
        }

        public static byte[] Expand(this Byte data, int length) {
            byte[] newData = new byte[length];
            for (int i = 0; i < length; i++)
            {
                newData[i] = data;
            }

            return newData;
        }

        /// <summary>
        /// Decodes as GB2312 unless another encoding is passed to the overload below.
        /// </summary>
        public static String ToCharString(this Byte[] data) {
            return data.ToCharString(Encoding.GetEncoding("GB2312"));
        }

        public static String ToCharString(this Byte[] data, Encoding encoding)
        {
            return encoding.GetString(data);
        }


        public static String ToHexString(this Byte[] data, char split = ',')
        {
            String hexstring = "";
            foreach (Byte b in data)
            {
               hexstring = hexstring + b.ToString("X2")+split;
            }
            // Drops the trailing separator; e.g. [0x0A,0xFF] gives "0A,FF", and an empty array
            // gives "".
            return data.Length>0?hexstring.Substring(0,hexstring.Length-1):hexstring;
        }

        /// <summary>
        /// Reads the high nibble as tens and the low nibble as units, so 0x45 gives 45.
        /// </summary>
        public static int ToBCDInt(this Byte bcd) {
            return (0xf & (bcd >> 4)) * 10 + (0xf & bcd);
        }

        /// <summary>
        /// With lowFirst, only the first four bytes are read, least significant first, so
        /// [0x02,0x01] gives 258. Otherwise each byte shifts in from the right, most significant
        /// first, so [0x01,0x02] gives 258; bytes past four push earlier ones out.
        /// </summary>
        public static int ToInt(this Byte[] data, bool lowFirst = true)
        {
            if (lowFirst)
            {
                int value = data[0];
                if (2 <= data.Length)
                {
                    value |= data[1] << 8;
                }
                if (3 <= data.Length)
                {
                    value |= data[2] << 16;
                }
                if (4 <= data.Length)
                {
                    value |= data[3] << 24;
                }
                return value;
            }
            else {
                int value = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    value <<= 8;
                    value += data[i];
                }
                return value;
            }
            
        }

        public static Byte[] ToByteArray(this IList<Byte> data)
        {
            Byte[] data_ = new Byte[data.Count];
            data.CopyTo(data_,0);
            return data_;
        }

        /// <summary>
        /// Copies source into a buffer of exactly length bytes, truncating longer input and filling
        /// the rest with empty, which is a space by default.
        /// </summary>
        public static byte[] SubBytes(this Byte[] source, int length, Byte empty = 0x20) { 
            byte[] target = new Byte[length];

            for (int i = 0; i < target.Length; i++)
            {
                target[i] = empty;
            }

            Array.Copy(source, target, Math.Min(source.Length, length)); 
            return target;
        }
    }
}
