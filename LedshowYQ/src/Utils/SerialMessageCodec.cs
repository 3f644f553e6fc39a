/*
 * Builds and reads framed serial messages. Encode turns a UTF-8 string into a body made of a fixed
 * command block, a two-byte length, the text and a CRC. It then escapes that body and wraps it
 * between 0xA5 and 0x5A. Decode reverses only the escaping and returns the text up to the first
 * NUL. EncodeConvert and DecodeConvert are inverse byte substitutions.
 */
using Dratarex.Utils;
using System;
using Ledshow.CRC;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LedshowYQ.Utils
{
    public class SerialMessageCodec
    {
        public static IList<byte> Encode(string message, bool convert = true)
        {
            IList<byte> data = Encoding.UTF8.GetBytes(message);
            // The length counts UTF-8 bytes, not characters, and only the first two bytes of the
            // result are placed in the frame.
            byte[] lengthBytes = IntegerUtils.ToBytes(data.Count, true);
            //命令
            byte[] command = new byte[] {0xff, 0xff, 0xff, 0x00, 0x01, 0x00, 0x08, 0x00, 0x00, 0x00 , 
                                          0x00, 0x00, 0x00, 0x00};
            //添加LEN
            List<byte> arr = new List<byte>();
            arr.AddRange(command);
            arr.Add(lengthBytes[0]);
            arr.Add(lengthBytes[1]);
            //添加DATA
            arr.AddRange(data);
            //Crc
            byte[] crcBytes = new byte[2];
            ushort ccrcVal = 0x0000;
            // The CRC covers the command block, length and data before escaping, so a receiver
            // must unescape the body before checking it.
            CRC.CRC_16(arr.ToArray(), out ccrcVal);
            // The CRC bytes follow BitConverter's byte order for the running machine.
            crcBytes = BitConverter.GetBytes(ccrcVal);
            arr.Add(crcBytes[0]);
            arr.Add(crcBytes[1]);

            List<byte> arrEncode = new List<byte>();
            //添加头
            arrEncode.Add(0xA5);
            //arr与头和尾之间的数据进行转换
            arrEncode.AddRange(convert ? EncodeConvert(arr) : arr);
            //添加尾
            arrEncode.Add(0x5A);

            return arrEncode;
        }


        public static string Decode(IList<byte> replyBytes)
        {
            var arr = DecodeConvert(replyBytes);
            var sReply = Encoding.UTF8.GetString(arr.ToArray());
            string sResult;
            // Text after the first NUL is dropped, so a reply reading "OK\0\0" gives "OK".
            sResult = sReply.Split('\0')[0];
            sResult = sResult.Replace("&#x0;", "");
            sResult = sResult.Replace("쳌", "");
            return sResult;
        }

        /// <summary>
        /// Each reserved byte becomes a pair: A5 gives A6 02, A6 gives A6 01, 5A gives 5B 02, 5B
        /// gives 5B 01. Other bytes pass through, so the output is never shorter than the input.
        /// </summary>
        private static IList<byte> EncodeConvert(IList<byte> source)
        {
            List<byte> result = new List<byte>();
            for (int i = 0; i < source.Count; i++)
            {
                if (source[i] == 0xA5)
                {
                    result.Add(0xA6);
                    result.Add(0x02);
                }
                else if (source[i] == 0xA6)
                {
                    result.Add(0xA6);
                    result.Add(0x01);
                }
                else if (source[i] == 0x5A)
                {
                    result.Add(0x5B);
                    result.Add(0x02);
                }
                else if (source[i] == 0x5B)
                {
                    result.Add(0x5B);
                    result.Add(0x01);
                }
                else
                {
                    result.Add(source[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// An A6 or 5B is read as the start of a pair, and the byte after it is consumed too; a
        /// pair whose second byte is neither 01 nor 02 adds nothing.
        /// </summary>
        private static List<byte> DecodeConvert(IList<byte> source)
        {
            List<byte> result = new List<byte>();
            for (int i = 0; i < source.Count; i++)
            {
                if (source[i] == 0xA6)
                {
                    i++;
                    if (source[i] == 0x02)
                    {
                        result.Add(0xA5);
                    }
                    else if (source[i] == 0x01)
                    {
                        result.Add(0xA6);
                    }
                }
                else if (source[i] == 0x5B)
                {
                    i++;
                    if (source[i] == 0x02)
                    {
                        result.Add(0x5A);
                    }
                    else if (source[i] == 0x01)
                    {
                        result.Add(0x5B);
                    }
                }
                else
                {
                    result.Add(source[i]);
                }
            }
            return result;
        }
    }
}
