/*
 * Stateless helpers for byte and file work: an XOR checksum, hex to and from bytes, and zlib
 * compression and decompression of whole files through one shared copy loop. They also sum the
 * sizes of the video files used by checked programs on a screen, probe project folders for a file,
 * and convert full-width text to half-width. GetProgramSize and OnCheckFileExist both build
 * candidate paths from the GobalData project paths and stop at the first existing one, each in its
 * own order.
 */
using System;
using System.Linq;
using System.Text;
using log4net;
using zlib;
using System.IO;
using LedshowYQ2018.Model;

namespace LedshowYQ2018.Utils
{
    public class UtiltsHelper
    {
        static readonly ILog logger = LogManager.GetLogger(typeof(UtiltsHelper));

        /// <summary>
        /// 校验和计算
        /// </summary>
        /// <param name="data">需要校验的数据</param>
        /// <param name="length">需要校验的长度</param>
        /// <returns>返回校验结果</returns>
        public static byte ExclusiveOR(byte[] data, int length, byte result = 0)
        {
            // Starts at index 1, so data[0] is left out, and stops before length; result seeds the
            // XOR. Example: {0xAA, 0x01, 0x02, 0x04} with length 4 gives 0x07; a length of 0 or 1
            // returns the seed unchanged.
            for (int i = 1; i < length; i++)
            {
                result ^= data[i];
            }
            return result;
        }

        /// <summary>
        /// 字节到16进制
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bytes)
        {
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // X2 gives two uppercase digits per byte, e.g. {0x0A, 0xFF} gives "0AFF"; null
                    // gives an empty string.
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        /// <summary>
        /// 16进制到字节
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static byte[] ToBytes(string hex)
        {
            // An odd-length string gets a leading zero, so "ABC" is read as "0ABC" and gives
            // {0x0A, 0xBC}. A character that is not a hex digit makes Convert.ToByte throw
            // FormatException.
            string yb_hex = ((hex.Length % 2) == 1) ? "0" + hex  : hex;
            byte[] returnBytes = new byte[yb_hex.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                int n = 2 * i;
                string yb_tempstr = yb_hex.Substring(n,2);
                returnBytes[i] = Convert.ToByte(yb_tempstr, 16);
            }
            return returnBytes;
        }

        /**
        * 文件解压
        * @param inFile
        * @param outFile
        * @throws Exception
        */
        public static void DecompressFile(string inFile, string outFile)
        {
            // The ZOutputStream built without a level inflates what is written to it, so the
            // compressed input is copied through it into outFile, which FileMode.Create
            // overwrites. The streams are disposed in reverse order, so the zlib stream finishes
            // before the output file closes.
            using (FileStream outs = new FileStream(outFile, FileMode.Create))
            using (ZOutputStream outZStream = new ZOutputStream(outs))
            using (FileStream inStreams = new FileStream(inFile, FileMode.Open))
            {
                CopyStream(inStreams, outZStream);
            }
        }

        /**
        * 文件压缩
        * @param inFile
        * @param outFile
        * @throws Exception
        */
        public static void CompressFile(string inFile, string outFile)
        {
            // 压缩操作
            using (var outs = new FileStream(outFile, FileMode.Create))
            using (var outZStream = new ZOutputStream(outs, -1))
            using (var inStream = new FileStream(inFile, FileMode.Open))
            {
                // Level -1 is zlib's default compression; the raw file is fed through the
                // deflating stream by the same CopyStream loop.
                CopyStream(inStream, outZStream);
            }
        }

        /// <summary>
        /// 获取所有播放项目大小
        /// </summary>
        /// <param name="screenNode">屏幕节点</param>
        /// <returns></returns>
        public static long GetProgramSize(ScreenNode screenNode)
        {
            // Any exception, such as a file that cannot be opened, makes the result -1 instead of
            // a partial total.
            try
            {
                long programTotalSize = 0;
                foreach (var item in screenNode.Children)
                {
                    if (item is ProgramInfoNode)
                    {
                        var program = (item as ProgramInfoNode);
                        // Programs with is_checked 0 are skipped, and only video nodes count;
                        // other program children add nothing.
                        if (program.Obj.is_checked == 0)
                        {
                            continue;
                        }
                        foreach (var childItem in program.Children)
                        {
                            if (childItem is VideoNode)
                            {
                                var videoNode = (childItem as VideoNode);
                                foreach(var child in videoNode.Obj.video_unit)
                                {
                                     // Each unit's file is searched first by src_file_path, then
                                     // by file_path, each tried as given and then under
                                     // ProjectPath combined with the project, resource and picture
                                     // folders. A unit whose file is found nowhere is skipped.
                                     string path= child.src_file_path;
                                     if (!File.Exists(path))
                                     {
                                         path = GobalData.ProjectPath + child.src_file_path;
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + child.src_file_path;
                                         }
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectResourcePath + child.src_file_path;
                                         }
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectResourcePicPath + child.src_file_path;
                                         }
                                     }

                                     if (!File.Exists(path))
                                     {
                                         path = child.file_path;
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + child.file_path;
                                         }
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + child.file_path;
                                         }
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectResourcePath + child.file_path;
                                         }
                                         if (!File.Exists(path))
                                         {
                                             path = GobalData.ProjectPath + GobalData.projectPath + GobalData.projectResourcePicPath + child.file_path;
                                         }
                                     }

                                     if (!File.Exists(path))
                                     {
                                         continue;
                                     }

                                     // FileShare.ReadWrite lets the length be read even while
                                     // another handle has the file open for writing.
                                     using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                                     {
                                         programTotalSize += fs.Length;
                                     }
                                }
                            }
                        }
                    }
                }
                return programTotalSize;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 检测本地文件是否存在
        /// </summary>
        /// <param name="srcPath"></param>
        /// <returns></returns>
        public static string OnCheckFileExist(string srcPath)
        {
            // Probe order: the path as given, then prefixed with ProjectPath, then with
            // ProjectPath plus projectPath, then with a backslash and the resource or the picture
            // folder, and last the resource folder under projectPath. The first existing path is
            // returned, or an empty string when none exists.
            string path = srcPath;
            if (File.Exists(path))
                return path;

            path = GobalData.ProjectPath + srcPath;
            if (File.Exists(path))
                return path;

            path = GobalData.ProjectPath + GobalData.projectPath + srcPath;
            if (File.Exists(path))
                return path;

            path = GobalData.ProjectPath + "\\" + GobalData.projectResourcePath + srcPath;
            if (File.Exists(path))
                return path;

            path = GobalData.ProjectPath + "\\" + GobalData.projectResourcePicPath + srcPath;
            if (File.Exists(path))
                return path;

            path = GobalData.ProjectPath +"\\" + GobalData.projectPath +"\\"+ GobalData.projectResourcePath + srcPath;
            if (File.Exists(path))
                return path;

            return "";

          
        }
        /// <summary>
        /// 将全角转换为半角
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToDBC(string input)
        {
            char[] chs = input.ToCharArray();
            for (int i = 0; i < chs.Length; i++)
            {
                // 12288 is the full-width space and is mapped to an ordinary space.
                if (chs[i] == 12288)//全角空格 
                {
                    chs[i] = (char)32;
                    continue;
                }
                // Full-width characters 65281 to 65374 sit exactly 65248 above ASCII 33 to 126, so
                // subtracting maps them across, e.g. 65313 to 65 ('A'). Other characters,
                // including CJK text, pass unchanged.
                if (chs[i] > 65280 && chs[i] < 65375)// 全角字符（除空格）根据关系转化
                    chs[i] = (char)(chs[i] - 65248);
            }
            return new string(chs);
        }

        private static void CopyStream(Stream input, Stream output)
        {
            // Copies in 2000-byte chunks until Read returns 0, then flushes the output stream.
            byte[] buffer = new byte[2000];
            int len;
            while ((len = input.Read(buffer, 0, 2000)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
        }
    }
}
