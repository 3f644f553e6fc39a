/*
 * Builds maps from a font family name to the font entries that carry it. One method reads the
 * registry's font list (names and paths only, no file reads); the other scans a folder tree for
 * .ttf/.ttc files and parses them with FontIdentification. Both append to an existing list for a
 * family or start a new one. The folder scan collects files through the recursive GetAllFiles pair
 * and, unless header analysis is on, parses only files with nine fixed names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Drawing.Text;
using System.IO;
using System.Security.Cryptography;

namespace Alrerel.Utils.SystemFont
{
    /// <summary>
    /// 系统字体类
    /// </summary>
    public class SystemFontsUtils
    {
        /// <summary>
        /// 根据注册表获取字体，不需要逐个解析字体文件
        /// </summary>
        /// <param name="fontFolder"></param>
        /// <returns></returns>
        public Dictionary<string, List<IdentifiableFont>> GetFontForRegist(string fontFolder)
        {
            // Any failure inside, such as a missing Fonts key (OpenSubKey then returns null) or an
            // unreadable value, makes the method return null rather than a partial map.
            try
            {
                RegistryKey reg = Registry.LocalMachine;
                if (string.IsNullOrEmpty(fontFolder))
                {
                    // If windir is null, the concatenation leaves just "\Fonts".
                    fontFolder = System.Environment.GetEnvironmentVariable("windir") + @"\Fonts";
                }
                RegistryKey fontKey = reg.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", false);
                 
                var fontList = new Dictionary<string, List<IdentifiableFont>>();
                foreach (string valueName in fontKey.GetValueNames())
                {
                    string fileName = fontKey.GetValue(valueName).ToString();
                    // Keeps values whose name contains "truetype" and whose file name contains
                    // "ttf" or "ttc" anywhere, all compared in lowercase.
                    if (valueName.ToLower().Contains("truetype") &&
                        (fileName.ToLower().IndexOf("ttf") > -1 || fileName.ToLower().IndexOf("ttc") > -1))
                    {
                        // The lowercased value name is cut at "bold", "black", "italic" or
                        // "(truetype)", and the first piece is trimmed. For example, "Sample Bold
                        // (TrueType)" becomes "sample", so a family's bold and regular entries
                        // share one key.
                        string fontFamilyName = valueName.ToLower().Split(new string[] { "bold", "black", "italic", "(truetype)" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

                        IdentifiableFont font = new IdentifiableFont();
                       // Style and FontType stay null on this path, and the Chinese name is just
                       // the lowercased registry name.
                       font.FamilyName = fontFamilyName;
                       font.FamilyChinesName = fontFamilyName;
                       font.FontFilePath = fontFolder + "\\" + fileName;
                       
                        if (fontList.ContainsKey(fontFamilyName))
                        {
                          fontList[fontFamilyName].Add(font);
                        }
                        else
                        {
                            List<IdentifiableFont> values = new List<IdentifiableFont>();
                            values.Add(font);
                            fontList.Add(fontFamilyName, values);
                        }
                    }
                }
                reg.Close();
                fontKey.Close();
                return fontList;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// 根据路径获取字体
        /// </summary>
        /// <param name="fontFolder"></param>
        /// <returns></returns>
        public Dictionary<string, List<IdentifiableFont>> GetFontFileDictionary(string fontFolder, bool isAnalyHeader = false)
        {
            // A null or empty folder falls back to the system fonts folder; otherwise the given
            // folder is scanned as it is.
            if (string.IsNullOrEmpty(fontFolder))
            {
                // without %windir% (Linux) the system fonts are under /usr/share/fonts, and none of them
                // bears the nine Windows names, so every header is read
                fontFolder = System.Environment.GetEnvironmentVariable("windir") == null ? "/usr/share/fonts" : System.Environment.GetEnvironmentVariable("windir") + @"\Fonts";
                // The |= never turns off a caller's true.
                isAnalyHeader |= System.Environment.GetEnvironmentVariable("windir") == null;
            }
            // GetAllFiles is outside the try, so a folder that does not exist throws to the
            // caller.
            var fileList = GetAllFiles(fontFolder);

            var unreadableFiles = new List<FileInfo>();
            FontIdentification identifier = new FontIdentification();
            Dictionary<string, List<IdentifiableFont>> fontDictionary = new Dictionary<string, List<IdentifiableFont> >();
            foreach (var file in fileList)
            {
                try
                {
                    IdentifiableFont font;
                    if (!isAnalyHeader)
                    {
                        // Split('.')[0] keeps the text before the first dot, compared without
                        // case. "simsun.ttc" gives "simsun" and is parsed, while "SimSun-ExtB.ttf"
                        // gives "SimSun-ExtB" and is skipped.
                        var tmpFileName = file.Name.Split('.')[0];
                        if (!tmpFileName.Equals("simsun", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("新宋体", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("SimHei", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("KaiTi", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("arial", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("georgia", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("tahoma", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("Times New Roman", StringComparison.CurrentCultureIgnoreCase) &&
                            !tmpFileName.Equals("verdana", StringComparison.CurrentCultureIgnoreCase))
                        {
                             continue;
                        }
                    }

                    // Identify reads the file several times and may throw on a bad header; the
                    // catch below turns that into skipping the file.
                    font = identifier.Identify(file.FullName);

                    // Keyed by the parsed family name with its case kept. A .ttc file without the
                    // "ttcf" tag gets family "" and is grouped under the empty key.
                    if (fontDictionary.ContainsKey(font.FamilyName))
                    {
                        fontDictionary[font.FamilyName].Add(font);
                    }
                    else
                    {
                        List<IdentifiableFont> fonts = new List<IdentifiableFont>();
                        fonts.Add(font);
                        fontDictionary.Add(font.FamilyName, fonts);
                    }
                }
                catch
                {
                    // The failed file is recorded and the loop moves on, so the returned map
                    // simply lacks it.
                    unreadableFiles.Add(file);
                    continue;
                }

            }
            return fontDictionary;
        }

        #region 获取路径中所有的字体文件

        private List<FileInfo> GetAllFiles(string rootdir)
        {            
            // Collects every matching file under rootdir, depth first.
            List<FileInfo> files = new List<FileInfo>();
            GetAllFiles(rootdir, files);
            return files;
        }

        private void GetAllFiles(string parentDir, List<FileInfo> result)
        {
            DirectoryInfo dir = new DirectoryInfo(parentDir);
            //递归实现枚举所有的目录以及文件  
            DirectoryInfo[] subDirs = dir.GetDirectories();
            foreach (DirectoryInfo subDir in subDirs)
            {
                GetAllFiles(subDir.FullName, result);
            }

            FileInfo[] subFiles = dir.GetFiles();
            foreach (FileInfo subFile in subFiles)
            {
                // The extension is lowercased and searched for "ttf" or "ttc" as substrings, so
                // ".TTF" and ".ttc" both match.
                if (subFile.Extension.ToLower().IndexOf("ttf") > -1 || subFile.Extension.ToLower().IndexOf("ttc") > -1)
                {
                    result.Add(subFile);
                }             
            }
        }
        #endregion
    }
}
