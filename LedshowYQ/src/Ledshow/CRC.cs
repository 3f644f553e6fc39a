using System;

namespace Ledshow.CRC
{
    /// <summary>
    /// 校验码：CRC-16 (多项式 0xA001，低位在前) 与 CRC-32 (多项式 0xEDB88320，低位在前)，无结果异或，
    /// 因此把校验码按低字节在前接在数据后再算一次，结果为 0。
    /// </summary>
    public static class CRC
    {
        private static readonly uint[] table32 = MakeTable(0xEDB88320u);
        private static readonly uint[] table16 = MakeTable(0xA001u);

        private static uint[] MakeTable(uint poly)
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint value = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    value = (value & 1) != 0 ? (value >> 1) ^ poly : value >> 1;
                }
                table[i] = value;
            }
            return table;
        }

        private static uint Compute(uint[] table, byte[] data, uint seed)
        {
            uint crc = seed;
            foreach (byte b in data)
            {
                crc = (crc >> 8) ^ table[(crc ^ b) & 0xFF];
            }
            return crc;
        }

        /// <summary>CRC-16 of data, starting from 0xFFFF.</summary>
        public static void CRC_16(byte[] data, out ushort crc)
        {
            crc = (ushort)Compute(table16, data, 0xFFFF);
        }

        /// <summary>CRC-16 of data starting from seed, as two bytes, low byte first.</summary>
        public static byte[] crc16(byte[] data, int seed)
        {
            return BitConverter.GetBytes((ushort)Compute(table16, data, (ushort)seed));
        }

        /// <summary>CRC-32 of data starting from seed, as four bytes, low byte first.</summary>
        public static byte[] crc32(byte[] data, int seed)
        {
            return BitConverter.GetBytes(Compute(table32, data, (uint)seed));
        }
    }
}
