/*
 * String extensions that encode text to bytes (UTF-8 by default, or at a fixed width through
 * ByteUtils.SubBytes), parse separated hex tokens into bytes, and test for or extract characters
 * by code point range.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Dratarex.Utils
{
    public static class StringUtils
    {
        public static Byte[] ToBytes(this String charString)
        {
            return ToBytes(charString, Encoding.GetEncoding("UTF-8"));
        }

        public static Byte[] ToBytes(this String charString, Encoding encoding) { 
            return encoding.GetBytes(charString);
        }

        /// <summary>
        /// Encodes as UTF-8, then truncates or pads with empty to exactly bytesLenth bytes.
        /// </summary>
        public static Byte[] ToBytes(this String charString, int bytesLenth, Byte empty = 0x20)
        {
            return ByteUtils.SubBytes(charString.ToBytes(), bytesLenth, empty);  
        }

        public static Byte[] ToHexBytes(this String bytesString, Char splitChar = ',')
        {
            // Null or empty input returns null rather than an empty array.
            if (!String.IsNullOrEmpty(bytesString))
            {
                String[] values = bytesString.Split(splitChar);
                Byte[] data = new Byte[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    // Skips two prefix characters in each token and reads the next two, so
                    // "0x0A,0xFF" gives [0x0A,0xFF]; tokens shorter than four characters throw.
                    data[i] = Convert.ToByte(values[i].Substring(2, 2), 16);
                }

                return data;
            }
            return null;
        }

        /// <summary>
        /// Same as ToHexBytes except that tokens carry no prefix, so "0A,FF" gives [0x0A,0xFF].
        /// </summary>
        public static Byte[] ToNoHeardHexBytes(this String bytesString, Char splitChar = ',')
        {
            if (!String.IsNullOrEmpty(bytesString))
            {
                String[] values = bytesString.Split(splitChar);
                Byte[] data = new Byte[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    data[i] = Convert.ToByte(values[i], 16);
                }

                return data;
            }
            return null;
        }

        public static String[] ToArray(this IList<String> data)
        {
            String[] data_ = new String[data.Count];
            data.CopyTo(data_, 0);
            return data_;
        }

        /// <summary>
        /// Returns true as soon as any character's code is above 127.
        /// </summary>
        public static Boolean IsNonEnglishChar(this String content) {
            for (int i = 0; i < content.Length; i++)
            {
                if (content[i] > 127)
                { 
                    return true;
                }
            }

            return false;
        }

        public static Boolean ContainsNonEnglish(this String content)
        {
            Char[] chars = content.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Any character with a code point from 0x4E00 to 0x9FBB inclusive counts as a hit.
                if (chars[i] >= 0x4e00 && chars[i] <= 0x9fbb)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first match, which is either a run of characters in the range 一 to 龥 or a
        /// run of ASCII letters and whitespace, whichever starts earliest. For example, "12 ab"
        /// gives " ab". If nothing matches, the input is returned unchanged.
        /// </summary>
        public static String English(this String content)
        {
            String regex = "[一-龥]+|[a-zA-Z\\s]+";
            Regex reg = new Regex(regex);
            foreach (Match m in reg.Matches(content))
            { 
                return m.Value;
            }
            return content;
        }
    }
}
