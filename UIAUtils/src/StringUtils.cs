using System;
using System.Text;
using Dratarex.Utils;

namespace UIA.Utils
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Characters outside 7-bit ASCII become '?' bytes, so this is lossy for non-ASCII text.
        /// </summary>
        public static byte[] ToAsciiBytes(this string data)
        {
            return Encoding.ASCII.GetBytes(data);
        }

        /// <summary>
        /// 获取数据的表示形式, 十六进制
        /// </summary>
        /// <param name="data"></param>
        /// <param name="split">分割符</param>
        /// <returns></returns>
        public static string Hex(this string data, char split = '-')
        {
            // Goes through ASCII, so every non-ASCII character shows as the hex of '?', for
            // example "é" gives "3F".
            return ByteUtils.ToHexString(data.ToAsciiBytes(), split);
        }

        /// <summary>
        /// 将字符串转换为指定的编码格式的字节数组
        /// </summary>
        /// <param name="data"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static byte[] ToBytes(this string data, Encoding encoding)
        {
            return encoding.GetBytes(data);
        }

        /// <summary>
        /// 将十六进制格式的字符串转成字节数组
        /// </summary>
        /// <param name="data"></param>
        /// <param name="split"></param>
        /// <returns></returns>
        public static byte[] ToHexBytes(this string data, char split = '-')
        {
            // Each part must be one hex byte. An empty input or doubled separator yields an empty
            // part, which fails parsing. Values above FF are truncated by the byte cast, for
            // example "1FF" gives FF.
            var strBytes = data.Split(split);
            var d = new byte[strBytes.Length];
            for (int i = 0; i < strBytes.Length; i++)
            {
                d[i] = (byte)Convert.ToInt32(strBytes[i], 16);
            }
            return d;
        }
    }
}
