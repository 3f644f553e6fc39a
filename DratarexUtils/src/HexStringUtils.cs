/*
 * Parses hex text into bytes, two digits per byte, either from one continuous string or from
 * tokens split on a separator character.
 */
using System;

namespace Dratarex.Utils
{
    public class HexStringUtils
    {
        public static byte[] ToBytes(String hex) {
            // Odd lengths get a leading zero, so "ABC" becomes "0ABC" and yields [0x0A,0xBC].
            String data = hex.Length % 2 == 1 ? "0" + hex : hex;
            byte[] bytes = new byte[data.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                int st = 2 * i;
                int end = 2 * i + 2;
                string v16 = data.Substring(st, end - st);
                bytes[i] = Convert.ToByte(v16, 16);
            }

            return bytes;
        }

        public static byte[] ToBytes(String hex, bool headFix)
        {
            // headFix chooses where the padding zero goes: "ABC" gives [0x0A,0xBC] when true and
            // [0xAB,0xC0] when false.
            String data = hex.Length % 2 == 1 ? (headFix ? "0" + hex : hex + "0") : hex;
            byte[] bytes = new byte[data.Length / 2];

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte("0x" + data.Substring(2 * i, 2), 16);
            }

            return bytes;
        }


        public static byte[] ToBytes(String hex, char split)
        {
            String[] values = hex.Split(split);
            Byte[] data = new Byte[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Each token holds one byte's hex digits; e.g. "0A,FF" with ',' gives [0x0A,0xFF].
                data[i] = Convert.ToByte("0x" + values[i], 16);
            }

            return data;
        }

    }
}
