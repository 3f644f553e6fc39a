/*
 * Gathers static helpers of the partial UtiltsHelper class that turn documents and media into
 * images, normalise text, compress files, load a location workbook into a global country table,
 * sign file data with a certificate key, measure file sizes and build a credentialed RTSP address
 * from an ONVIF camera. The methods are independent of each other apart from a few shared pieces:
 * CompressFile and DecompressFile both pump bytes through CopyStream, and WordtoImage and
 * Scan4Word both read the clipboard picture through MetafileHelper. The import writes into
 * GobalData.WeatherCountrys, the signing code calls GobalData.TLSUtils, and the Word methods use
 * the system clipboard, which every other process shares. Where a method catches errors it logs
 * them or turns them into a default return value, except the two Word methods, which rethrow after
 * cleaning up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Security.Cryptography.X509Certificates;
using HSSFWorkbook = NPOI.HSSF.UserModel.HSSFWorkbook;
using System.Net;

namespace LedshowYQ.Utils
{
    public partial class UtiltsHelper
    {
        /// <summary>
        /// The log4net logger used by the catch blocks; being static and readonly, one instance is
        /// shared by every method of the class.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(UtiltsHelper));
        static object key = new object();

        #region 方法
        //通过PowerPoint.Application对象，把指定PPT文件每一页转成png格式
        public static void OnPPT2Pic(string pptPath, string imgPath, int w, int h)
        {
            // Starts a PowerPoint instance through COM interop, opens the presentation without a
            // window (the last Open argument, WithWindow, is msoFalse) and exports each slide as a
            // PNG scaled to w by h pixels, then closes the file and quits. PowerPoint must be
            // installed for the Application object to be created, and nothing is returned, so the
            // caller learns of a failure only through the log.
            try
            {
                //创建一个Mircurisoft.Office.Interop.PowerPoint.Application类型的实例，这个是PowerPoint应用程序对象
                Microsoft.Office.Interop.PowerPoint.Application _app = new Microsoft.Office.Interop.PowerPoint.Application();
                //获取PowerPoint文件集合，返回一个Presentations类型的对象
                Microsoft.Office.Interop.PowerPoint.Presentations ppts = _app.Presentations;

                //以只读方式打开指定的PPT文件，返回对打开文件的引用_ppt
                Microsoft.Office.Interop.PowerPoint.Presentation _ppt = ppts.Open(pptPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);

                int i = 0;
                int slidescount = _ppt.Slides.Count;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in _ppt.Slides)
                {
                    i++;
                    // The counter starts at 1 and the file name is imgPath concatenated with
                    // pageN.png, so imgPath needs a trailing directory separator: "C:\out\" with
                    // three slides gives page1.png, page2.png and page3.png in that folder, while
                    // "C:\out" would give C:\outpage1.png and so on.
                    slide.Export(imgPath + string.Format("page{0}.png", i.ToString()), "png",w,h);

                }
                

             
                //关闭当前打开的PPT文件
                _ppt.Close();
                //退出PowerPoint程序
                _app.Quit();
            }
            catch (Exception ex)
            {
                // Any COM or file error is logged by message only and swallowed, so a run that
                // fails part way leaves the PNGs already exported on disk.
                logger.ErrorFormat("OnPPT2Pic >> ERROR>{0:s}", ex.Message);
            }
        }

        /// <summary>
        /// Runs the ffmpeg executable at ffmpegtool on srcFile to write imgFile, blocking until the
        /// process ends. It returns true as soon as the process has exited, whatever its exit code,
        /// and false only when starting or waiting throws, for example when the tool path does not
        /// exist, so only the output file shows whether the conversion produced anything.
        /// </summary>
        public static bool OnVideoGetGif(string ffmpegtool,string srcFile, string imgFile,bool checkTimeout=false,bool nvr = false)
        {
            try
            {
                Process p = new Process();
                // The tool path is handed unquoted: the framework quotes a path with spaces itself, and
                // Mono takes added quotes as part of the file name (it found no such file).
                p.StartInfo.FileName = ffmpegtool;
               
                logger.Info("start ffmpeg");
                // Default arguments: read srcFile, overwrite the target without asking (-y), scale
                // to 120x80, force the GIF muxer and stop after 50 video frames.
                string _str = @"-i """ + srcFile + @""" -y -s 120x80 -f gif -vframes 50 """ + imgFile + @"""";
                // Each flag replaces the whole argument string rather than adding to it, so when
                // both are true nvr wins. With -t and -ss placed before -i they act on the input:
                // checkTimeout seeks to 2 s and reads 3 s, nvr seeks to 10 s and reads 8 s, and
                // since no -f is given the output format follows imgFile's extension.
                if(checkTimeout)
                    _str = @"-t 3 -ss 00:00:02 -i """ + srcFile + @""" """ + imgFile + @"""";
                if (nvr)
                    _str = @"-t 8 -ss 00:00:10 -i """ + srcFile + @""" """ + imgFile + @"""";
                p.StartInfo.Arguments = _str;
                //不启动shell
                p.StartInfo.UseShellExecute = false;
                //允许操作其输入
                p.StartInfo.RedirectStandardInput = true;
                //允许获取输出
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                //不显示窗口
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.Verb = "RunAs";
                p.Start();
                logger.Info("Process start");
                // stderr is drained asynchronously because ffmpeg writes its log and progress
                // there, and a redirected pipe that nobody reads can fill up and stall the child
                // so that WaitForExit may not return. No ErrorDataReceived handler is attached, so
                // the lines are read and dropped.
                p.BeginErrorReadLine();   // 开始异步读取
                logger.Info("Process BeginErrorReadLine");
                //阻塞等待cmd进程推出
                p.WaitForExit();
                p.Close();
                p.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnVideoGetGif >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Converts full-width characters to their ASCII forms and leaves everything else as is.
        /// U+3000 (12288), the ideographic space, becomes a plain space; code points 65281 to 65374
        /// are shifted down by 65248, so 'Ａ' (65313) becomes 'A' (65) and '～' (65374) becomes '~'
        /// (126). A null input throws at ToCharArray; an empty string comes back empty.
        /// </summary>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Both bounds are exclusive, so 65280 and 65375 stay untouched and exactly the 94
                // full-width forms of ASCII 33 to 126 are converted.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }
        /// <summary>
        /// Maps an alignment code to its name: 0 gives "Left", 1 "Center" and 2 "Right"; any other
        /// value, negative ones included, gives an empty string.
        /// </summary>
        public static string GetAlignType(int align)
        {
            string alignstr = "";
            if (align == 0)
            {
                alignstr = "Left";
              
            }
            else if (align == 1)
            {
                alignstr = "Center";
               
            }
            else if (align == 2)
            {
                alignstr = "Right";
               
            }
            return alignstr;
        }
        #endregion

        #region// 压缩解压缩文件函数
        /// <summary>
        /// 解压缩文件并保存到指定的路径
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        public static void DecompressFile(string inFile, string outFile)
        {
            // Decompresses inFile into outFile: the zlib ZOutputStream built without a level
            // inflates whatever is written to it, so the compressed bytes of inFile are copied in
            // and the inflated result lands in the file stream. FileMode.Create replaces an
            // existing outFile, and inFile must already exist because it is opened with
            // FileMode.Open.
            FileStream _FsOutFile = new System.IO.FileStream(outFile, FileMode.Create);
            zlib.ZOutputStream outZStream = new zlib.ZOutputStream(_FsOutFile);
            FileStream _FsInFile = new FileStream(inFile, FileMode.Open);


            try
            {
                CopyStream(_FsInFile, outZStream);
            }
            finally
            {
                // The zlib stream is closed first so its final block is written into _FsOutFile
                // while that stream is still open; closing the file stream first would cut off the
                // tail of the output.
                outZStream.Close();
                _FsOutFile.Close();
                _FsInFile.Close();
            }
        }
        /// <summary>
        /// 压缩文件并保存到指定的文件
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        public static void CompressFile(string inFile, string outFile)
        {
            FileStream _FsOutFile = new System.IO.FileStream(outFile, FileMode.Create);

            // Passing a level switches the stream to deflate; -1 is zlib's default compression
            // level.
            zlib.ZOutputStream outZStream = new zlib.ZOutputStream(_FsOutFile, -1);
            FileStream _FsInFile = new FileStream(inFile, FileMode.Open);
            try
            {
                CopyStream(_FsInFile, outZStream);
            }
            finally
            {
                outZStream.Close();
                _FsOutFile.Close();
                _FsInFile.Close();
            }
        }
        /// <summary>
        /// 复制数据流
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
        {
            // Copies in chunks of at most 2000 bytes until Read returns 0, writing exactly the
            // count each read returned, since a read may deliver fewer bytes than asked. The final
            // Flush pushes buffered bytes on to output but leaves both streams open; the callers
            // close them.
            byte[] buffer = new byte[2000];
            int len;
            while ((len = input.Read(buffer, 0, 2000)) > 0)
            {
                output.Write(buffer, 0, len);
            }
            output.Flush();
        }
        #endregion
        /// <summary>
        /// 将字符串转为由UTF8字节组成的字符串
        /// </summary>
        /// <param name="sValue"></param>
        /// <returns></returns>
        public static string GetUnicodeString(string sValue)
        {
            // Returns a string whose chars are the UTF-8 bytes of sValue, one char per byte, after
            // the text has passed through the system default encoding. When Encoding.Default is
            // the very Encoding.UTF8 object (Encoding has no == overload, so this compares
            // references) the input comes back unchanged, and null or empty input is returned as
            // is.
            Encoding defaultEncoding = Encoding.Default;
            Encoding uTF8 = Encoding.UTF8;
            if (defaultEncoding == uTF8)
            {
                return sValue;
            }
            if (sValue == null || sValue.Length == 0)
            {
                return sValue;
            }
            // Characters the default encoding cannot represent are replaced here by its fallback
            // character, so the UTF-8 conversion that follows cannot bring them back.
            byte[] gb2312_bytes = defaultEncoding.GetBytes(sValue);
            byte[] bytes = Encoding.Convert(defaultEncoding, uTF8, gb2312_bytes);
            // Each byte becomes a char of the same value, so non-ASCII text grows: "中", when the
            // default code page can encode it, becomes UTF-8 E4 B8 AD and the method returns the
            // three chars U+00E4, U+00B8 and U+00AD. ASCII text comes back unchanged under any
            // ASCII-compatible default code page.
            char[] chars = new char[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                chars[i] = (char)bytes[i];
            }
            return new string(chars);
        }

        
        /// <summary>
        /// 导入excel
        /// </summary>
        /// <param name="path"></param>
        public static void ImportNPOI(string path)
        {
            // Reads the .xls workbook at path with NPOI's HSSF reader and adds one CountryModel
            // per usable row of the Country sheet to GobalData.WeatherCountrys, each with a tree
            // of AdministrativeBelongingModel, DistrictModel and AreaModel entries built from the
            // ChinaCity sheet for code "CN" and from the ForeignCity sheet for every other code.
            // The file stream can be closed right after loading because the sheets are read from
            // the workbook object afterwards. Grouping relies on the city sheets keeping rows of
            // the same region next to each other.
            try
            {
                HSSFWorkbook cha;
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    cha = new HSSFWorkbook(fs);
                }
                NPOI.SS.UserModel.ISheet dicSheetCountry = cha.GetSheet("Country");
                NPOI.SS.UserModel.ISheet dicSheetChinaCity = cha.GetSheet("ChinaCity");
                NPOI.SS.UserModel.ISheet dicSheetForeignCity = cha.GetSheet("ForeignCity");
                // LastRowNum is the zero-based index of the last row, so starting at 1 and looping
                // while <= treats row 0 as a header and still reads the final row; rows that were
                // never written come back null and are skipped.
                for (int row = 1; row <= dicSheetCountry.LastRowNum; row++)
                {
                    if (dicSheetCountry.GetRow(row) != null)
                    {
                        CountryModel dc = new CountryModel();
                        // GetCell gives null for a cell that was never written, and ToString on it
                        // throws, which ends the whole import through the catch at the bottom.
                        dc.CodeStr = dicSheetCountry.GetRow(row).GetCell(0).ToString();
                    
                        // Rows coded MO, TW or HK are dropped before their other cells are read,
                        // so they never reach the global table.
                        if (dc.CodeStr.Equals("MO") || dc.CodeStr.Equals("TW") || dc.CodeStr.Equals("HK"))
                        {
                            continue;
                        }
                   
                        dc.CountryName = dicSheetCountry.GetRow(row).GetCell(1).ToString();
                        dc.CountryEnName = dicSheetCountry.GetRow(row).GetCell(2).ToString();
                        dc.CountryCHTName = dicSheetCountry.GetRow(row).GetCell(3).ToString();
                        dc.Continents = dicSheetCountry.GetRow(row).GetCell(4).ToString();
                      
                        dc.AdministrativeBelongings = new List<AdministrativeBelongingModel>();
                        // For CN every ChinaCity row is read in order and grouped by two running
                        // keys: column 5 names the AdministrativeBelongingModel (ab) and column 7
                        // the DistrictModel (d). an and dn hold the keys of the groups being
                        // filled; a change in either closes the current group and opens a new one,
                        // and each row adds one AreaModel.
                        if (dc.CodeStr.Equals("CN")) {
                            //中国
                            string an = "", dn = "", scountry = "";
                            AdministrativeBelongingModel ab = new AdministrativeBelongingModel();
                            DistrictModel d = new DistrictModel();
                            if (scountry.Equals(dc.CodeStr) || string.IsNullOrEmpty(scountry))
                            {
                                for (int c = 1; c <= dicSheetChinaCity.LastRowNum; c++)
                                {
                                    if (dicSheetChinaCity.GetRow(c) != null)
                                    {
                                        if (dn.Equals(d.AdministrativeBelonging))
                                        {

                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(dn))
                                            {
                                                d.Areas = new List<AreaModel>();
                                              
                                            }
                                            else
                                            {
                                                ab.Dirests.Add(d);
                                                d = new DistrictModel();
                                                d.Areas = new List<AreaModel> { };
                                            }
                                        }
                                        if (an.Equals(ab.AdministrativeBelonging))
                                        {

                                        }
                                        else
                                        {
                                            
                                            if (string.IsNullOrEmpty(an))
                                            {
                                                ab.Dirests = new List<DistrictModel>();
                                            }
                                            else
                                            {
                                                dc.AdministrativeBelongings.Add(ab);
                                                ab = new AdministrativeBelongingModel();
                                                ab.Dirests = new List<DistrictModel>();
                                            }
                                        }

                                        // Example: rows with (col5, col7) = (P, X), (P, X), (P,
                                        // Y), (Q, Z) give ab P holding districts X with two areas
                                        // and Y with one, then ab Q holding district Z. Because
                                        // grouping follows row order only, a later (P, X) row
                                        // after Q would start a second ab named P instead of
                                        // joining the first.
                                        string s1 = dicSheetChinaCity.GetRow(c).GetCell(5).ToString();
                                        string s2 = dicSheetChinaCity.GetRow(c).GetCell(7).ToString();

                                        // A new column-5 value closes both levels at once: the
                                        // open district goes into ab, ab goes into the country,
                                        // and fresh objects are started with dn cleared so the
                                        // district check below does not add the fresh, still empty
                                        // district to the new ab.
                                        if (!string.IsNullOrEmpty(an) && !s1.Equals(ab.AdministrativeBelonging))
                                        {

                                            foreach (DistrictModel one in ab.Dirests)
                                            {
                                                DistrictModel two = one;
                                                if (two.AdministrativeBelonging.Equals(d.AdministrativeBelonging))
                                                    continue;
                                                
                                            }
                                            ab.Dirests.Add(d);
                                            dc.AdministrativeBelongings.Add(ab);
                                            ab = new AdministrativeBelongingModel();
                                            ab.Dirests = new List<DistrictModel>();
                                            d = new DistrictModel();
                                            d.Areas = new List<AreaModel>();
                                            dn = "";
                                        }

                                        ab.CountryName = dc.CountryName;
                                        ab.CountryCode = dc.CodeStr;
                                        ab.AdministrativeBelonging = dicSheetChinaCity.GetRow(c).GetCell(5).ToString();
                                        an = ab.AdministrativeBelonging;
                                        // The same column 5 with a new column-7 value closes only
                                        // the district; dn is non-empty only once a row has been
                                        // stored, which is why the first row and the first row
                                        // after an ab change never take this branch.
                                        if (!string.IsNullOrEmpty(dn) && !s2.Equals(d.AdministrativeBelonging))
                                        {
                                            foreach (DistrictModel one in ab.Dirests)
                                            {
                                                DistrictModel two = one;
                                                if (two.AdministrativeBelonging.Equals(d.AdministrativeBelonging))
                                                    continue;
                                            }
                                            ab.Dirests.Add(d);
                                            d = new DistrictModel();
                                            d.Areas = new List<AreaModel> { };
                                        }

                                        d.AdministrativeBelonging = dicSheetChinaCity.GetRow(c).GetCell(7).ToString();

                                        d.CityLevel = dicSheetChinaCity.GetRow(c).GetCell(10).ToString();
                                        dn = d.AdministrativeBelonging;


                                        // Each row becomes one AreaModel with the city ID from
                                        // column 0 and the name from column 1, which also serves
                                        // as its abbreviation; column 10 sets the district's
                                        // CityLevel, so the last row of a district decides it.
                                        AreaModel area = new AreaModel();
                                        area.CityID = dicSheetChinaCity.GetRow(c).GetCell(0).ToString();
                                        area.CityName = dicSheetChinaCity.GetRow(c).GetCell(1).ToString();
                                        area.Abbreviation = area.CityName;
                                        area.CityEnName = area.CityEnName;
                                        d.Areas.Add(area);
                                    }
                                }
                            }
                            // The last district and region are still open when the loop ends, so
                            // they are added here; without these two calls the final group of the
                            // sheet would be lost.
                            ab.Dirests.Add(d);
                            dc.AdministrativeBelongings.Add(ab);
                        }
                        else
                        {
                            //外国
                            string an = "", dn = "", scountry = "";
                            AdministrativeBelongingModel ab = new AdministrativeBelongingModel();
                            DistrictModel d = new DistrictModel();
                            if (scountry.Equals(dc.CodeStr) || string.IsNullOrEmpty(scountry))
                            {
                                // Each foreign country scans the ForeignCity sheet from its first
                                // data row again, so the work grows with the number of countries
                                // times the number of rows. Rows are picked by column 4 matching
                                // the country code; the first match sets scountry, and from then
                                // on the scan stops at the first row carrying another code.
                                for (int c = 1; c <= dicSheetForeignCity.LastRowNum; c++)
                                {
                                    if (dicSheetForeignCity.GetRow(c) != null)
                                    {
                                        if (dn.Equals(d.AdministrativeBelonging))
                                        {

                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(dn))
                                            {
                                                d.Areas = new List<AreaModel>();
                                            }
                                            else
                                            {
                                                ab.Dirests.Add(d);
                                                d = new DistrictModel();
                                                d.Areas = new List<AreaModel> { };
                                            }
                                        }
                                        if (an.Equals(ab.AdministrativeBelonging))
                                        {

                                        }
                                        else
                                        {


                                            if (string.IsNullOrEmpty(an))
                                            {
                                                ab.Dirests = new List<DistrictModel>();
                                            }
                                            else
                                            {


                                                dc.AdministrativeBelongings.Add(ab);
                                                ab = new AdministrativeBelongingModel();
                                                ab.Dirests = new List<DistrictModel>();

                                            }


                                        }

                                        string s4 = dicSheetForeignCity.GetRow(c).GetCell(4).ToString();
                                        string s5 = dicSheetForeignCity.GetRow(c).GetCell(5).ToString();
                                        // Reached only after this country's rows have begun: a row
                                        // with a different code ends them, so the open district is
                                        // added or merged and ab is added before the loop stops. A
                                        // country whose rows are split into two separate blocks
                                        // keeps only the first block.
                                        if (!string.IsNullOrEmpty(scountry) && !s4.Equals(dc.CodeStr))
                                        {
                                            bool isnew0 = true;
                                            // If ab already holds a district with the open
                                            // district's name, the open district's areas are
                                            // appended to that entry instead of adding a second
                                            // district of the same name; otherwise d is added as
                                            // it is. The same merge runs wherever a foreign
                                            // district is closed.
                                            var oneArea = ab.Dirests.Where(s2 => s2.AdministrativeBelonging.Equals(d.AdministrativeBelonging));
                                            int count0 = oneArea.Count();
                                            if (count0 > 0)
                                            {
                                                isnew0 = false;
                                                var xx2 = oneArea.ToList();
                                                foreach (AreaModel oneAreaone in d.Areas)
                                                {
                                                    AreaModel addArea = oneAreaone;
                                                    xx2[0].Areas.Add(addArea);
                                                }
                                            }
                                            if (isnew0)
                                            {
                                                ab.Dirests.Add(d);
                                            }
                                            dc.AdministrativeBelongings.Add(ab);

                                            break;

                                        }

                                        // Each matching row rewrites ab's fields from columns 3,
                                        // 4, 6 and 9, so country name, code, region name and time
                                        // zone end up from the last matching row. Since an is then
                                        // set to ab's own name, the region check above never
                                        // closes ab, and a foreign country with matching rows gets
                                        // a single AdministrativeBelongingModel.
                                        if (s4.Equals(dc.CodeStr))
                                        {

                                            scountry = s4;

                                            ab.CountryName = dicSheetForeignCity.GetRow(c).GetCell(3).ToString();
                                            ab.CountryCode = dicSheetForeignCity.GetRow(c).GetCell(4).ToString();
                                            ab.AdministrativeBelonging = dicSheetForeignCity.GetRow(c).GetCell(6).ToString();
                                            ab.AdministrativeBelongingEn = dicSheetForeignCity.GetRow(c).GetCell(6).ToString();
                                            ab.Timezone = dicSheetForeignCity.GetRow(c).GetCell(9).ToString();
                                            an = ab.AdministrativeBelonging;
                                            // The close test compares this row's column 5 with the
                                            // open district's name, which came from column 6 of
                                            // the previous matching row; when they differ, the
                                            // open district is added or merged and a new one
                                            // begins.
                                            if (!string.IsNullOrEmpty(dn) && !s5.Equals(d.AdministrativeBelonging))
                                            {
                                                bool isnew0 = true;
                                                var oneArea = ab.Dirests.Where(s2 => s2.AdministrativeBelonging.Equals(d.AdministrativeBelonging));
                                                int count0 = oneArea.Count();
                                                if (count0 > 0)
                                                {
                                                    isnew0 = false;
                                                    var xx2 = oneArea.ToList();
                                                    foreach (AreaModel oneAreaone in d.Areas)
                                                    {
                                                        AreaModel addArea = oneAreaone;
                                                        xx2[0].Areas.Add(addArea);
                                                    }
                                                }
                                                if (isnew0)
                                                {
                                                    ab.Dirests.Add(d);
                                                }

                                                d = new DistrictModel();
                                                d.Areas = new List<AreaModel> { };
                                            }
                                            // The district takes the region's column-6 value for
                                            // both its names, and CityLevel comes from column 10
                                            // of the last row stored before the district is
                                            // closed.
                                            d.AdministrativeBelonging = ab.AdministrativeBelongingEn;
                                            d.AdministrativeBelongingEn = ab.AdministrativeBelongingEn;

                                            d.CityLevel = dicSheetForeignCity.GetRow(c).GetCell(10).ToString();
                                            dn = d.AdministrativeBelonging;

                                            // Each matching row adds an AreaModel with ID from
                                            // column 0, name from column 1 and English name from
                                            // column 2, which also becomes the abbreviation.
                                            AreaModel area = new AreaModel();
                                            area.CityID = dicSheetForeignCity.GetRow(c).GetCell(0).ToString();
                                            area.CityName = dicSheetForeignCity.GetRow(c).GetCell(1).ToString();
                                            area.CityEnName = dicSheetForeignCity.GetRow(c).GetCell(2).ToString();
                                            area.Abbreviation = area.CityEnName;
                                            area.CityEnName = area.CityEnName;
                                            area.CityName = area.CityName;
                                            d.Areas.Add(area);
                                        }
                                    }
                                }
                                // Covers a country whose rows run to the end of the sheet: the
                                // loop then ends without the break, so the open district and ab
                                // still have to be added. When the break already added ab, the
                                // Contains check keeps it from going in twice; a country with no
                                // rows leaves scountry empty and an empty AdministrativeBelongings
                                // list.
                                if (!string.IsNullOrEmpty(scountry) && !dc.AdministrativeBelongings.Contains(ab))
                                {
                                    var lastArea = ab.Dirests.Where(s2 => s2.AdministrativeBelonging.Equals(d.AdministrativeBelonging)).ToList();
                                    if (lastArea.Count > 0)
                                    {
                                        foreach (AreaModel lastAreaone in d.Areas)
                                            lastArea[0].Areas.Add(lastAreaone);
                                    }
                                    else
                                    {
                                        ab.Dirests.Add(d);
                                    }
                                    dc.AdministrativeBelongings.Add(ab);
                                }
                            }
                        }
                        // Countries are keyed by their name taken from column 1 of the Country
                        // sheet.
                        GobalData.WeatherCountrys.Add(dc.CountryName, dc);
                    }
                }
            }
            catch (Exception ex)
            {
                // The first exception stops the import; countries already added stay in
                // GobalData.WeatherCountrys, the rest are missing, and only the message is logged.
                logger.ErrorFormat("ImportNPOI >> ERROR>{0:s}", ex.Message);
            }

        }
         
        /// <summary>
        /// 生成随机校验和
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="privateKeyFilePath"></param>
        /// <param name="privatePwd"></param>
        /// <param name="lenRandom"></param>
        /// <param name="startRandom"></param>
        /// <param name="signData"></param>
        /// <returns></returns>
        public static int OnVerifyFileData(string filePath, string privateKeyFilePath, string privatePwd, out int lenRandom, out int startRandom, out string signData, bool check_all = false, bool check_input_param = false)
        {
            // Signs part or all of a file with the private key loaded from privateKeyFilePath and
            // privatePwd through GobalData.TLSUtils, returning the signature text in signData and
            // the signed byte range in startRandom and lenRandom. Return codes: 0 signed, 1 the
            // signing call reported failure, 10 the key could not be loaded (OnVerifyPrivateKeyPwd
            // gave null), -1 any exception. The out values are set first so they hold 0, 0 and ""
            // on paths that end before they are reassigned.
            lenRandom = 0;
            startRandom = 0;
            signData = "";
            try
            {
                // With check_input_param the file is not read at all: the bytes of the filePath
                // string itself, encoded with Encoding.Default, are signed, and both range outputs
                // stay 0.
                if (check_input_param)
                {
                    X509Certificate2 privateKey = GobalData.TLSUtils.OnVerifyPrivateKeyPwd(
                       privateKeyFilePath, privatePwd
                       );
                    if (privateKey != null)
                    {
                        byte[] buffer = System.Text.Encoding.Default.GetBytes(filePath);
                        return GobalData.TLSUtils.OnSignatureFormatter(privateKey, buffer, out signData) ? 0 : 1;
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    using (FileStream fsRead = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        int fsLen = (int)fsRead.Length;

                        // The signed slice starts at a random offset min from 1 to fsLen - 1 and
                        // runs for at most 8 MiB (8,388,608 bytes), cut at the end of the file, so
                        // startRandom = min and lenRandom = max - min. An empty file makes
                        // r.Next(1, 0) throw, which returns -1.
                        Random r = new Random();
                        int min = r.Next(1, fsLen);
                        // Example with a 20,971,520-byte file: min = 5,000,000 gives max =
                        // Math.Min(20,971,520, 13,388,608) = 13,388,608, so startRandom =
                        // 5,000,000 and lenRandom = 8,388,608; min = 15,000,000 gives max =
                        // 20,971,520 and lenRandom = 5,971,520. The slice is at least one byte
                        // long because min stays below fsLen.
                        int max = Math.Min(fsLen, min + 8 * 1024 * 1024);
                        lenRandom = r.Next(1, fsLen);
                        startRandom = r.Next(0, fsLen - lenRandom - 1);
                        startRandom = min;
                        lenRandom = max - min;
                        if (check_all)
                        {
                            lenRandom = fsLen;
                            startRandom = 0;
                        }
                        // Files of 1 MiB (1,048,576 bytes) or less, and every file when check_all
                        // is set, are signed whole from offset 0, so the outputs become the file
                        // length and 0.
                        if (fsLen <= 1024 * 1024)
                        {
                            lenRandom = fsLen;
                            startRandom = 0;
                        }
                        byte[] buffer = new byte[lenRandom];
                        fsRead.Seek(startRandom, SeekOrigin.Begin);
                        int results = fsRead.Read(buffer, 0, buffer.Length);

                        // The key is loaded only after the file has been read, so a missing or
                        // unreadable file gives -1 even with a good key, and a bad key gives 10
                        // only after the read.
                        X509Certificate2 privateKey = GobalData.TLSUtils.OnVerifyPrivateKeyPwd(
                                privateKeyFilePath, privatePwd
                                );
                        if (privateKey != null)
                        {
                            return GobalData.TLSUtils.OnSignatureFormatter(privateKey, buffer, out signData) ? 0 : 1;
                        }
                        else
                        {
                            return 10;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is neither logged nor passed on; -1 is the only trace of it.
                return -1;
            }
        }
        /// <summary>
        /// Returns the size in bytes of a file, or the summed sizes of everything under a
        /// directory; a path that is not an existing file is treated as a directory, and any
        /// exception gives 0. Example: a folder holding a 100-byte file and a subfolder with a
        /// 50-byte file yields 100 + 50 = 150.
        /// </summary>
        public static long FileSize(string filePath)
        {
            try
            {
                long temp = 0;
                if (!File.Exists(filePath))
                {
                    // GetFileSystemEntries lists files and subfolders together and each entry goes
                    // back through FileSize; since every recursive call has its own catch, an
                    // entry that cannot be read adds 0 while its siblings are still counted.
                    var fileFolderList = Directory.GetFileSystemEntries(filePath);
                  
                    foreach (var subFolder in fileFolderList)
                        temp += FileSize(subFolder);
                }
                else
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    return fileInfo.Length;
                }
                return temp;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取rtsp地址
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static string OnGetUri(string username, string password, string ip, int port = 80)
        {
            // Asks the camera at ip:port for its media profiles over SOAP at the /onvif/Media path
            // and returns the chosen profile's stream URI with username and password inserted
            // after the scheme, or "" when there are no profiles or any call fails.
            string returnUrl = "";
            try
            {
                System.ServiceModel.EndpointAddress serverEndpointAddress = new System.ServiceModel.EndpointAddress(string.Format("http://{0}:{1}/onvif/Media", ip, port));
                System.ServiceModel.Channels.HttpTransportBindingElement http = new System.ServiceModel.Channels.HttpTransportBindingElement();
                // The hand-built binding sends SOAP 1.2 envelopes without WS-Addressing headers
                // over plain HTTP, answers HTTP Digest challenges, and turns keep-alive off so
                // each request uses a new connection.
                http.AuthenticationScheme = AuthenticationSchemes.Digest;
                http.KeepAliveEnabled = false;
                System.ServiceModel.Channels.TextMessageEncodingBindingElement text = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                text.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                var binding = new System.ServiceModel.Channels.CustomBinding(new System.ServiceModel.Channels.BindingElement[] { text, http });

                Media.MediaClient _client = new Media.MediaClient(binding, serverEndpointAddress);
                // The PasswordDigestBehavior is attached only when username is not the empty
                // string; with an empty name the requests go out without it.
                if (username != string.Empty)
                {
                    PasswordDigestBehavior behavior = new PasswordDigestBehavior(username, password);
                    _client.Endpoint.Behaviors.Add(behavior);
                }
                Media.Profile[] profile = _client.GetProfiles();
                // Get the stream uri
                if (profile.Length > 0)
                {
                        // The third profile is used, or the last one of a device that reports
                        // one or two.
                        Media.MediaUri _Uri = _client.GetStreamUri(null, profile[Math.Min(2, profile.Length - 1)].token);

                        System.Console.WriteLine(_Uri);

                        string[] array = _Uri.Uri.Split(':');
                        returnUrl = array[0] + "://" + username + ":" + password + "@" + array[1].Replace("//", "") + ":" + array[2];
                }
                return returnUrl;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnGetUri >> ERROR>{0:s}", ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Renders a Word document to bitmaps by driving a hidden Word instance: each pass copies
        /// the document content to the clipboard as a picture, draws it onto a white bitmap and
        /// then deletes the first page, until no next page is left. The work is done on a copy
        /// because pages are deleted, and the finally block quits Word and removes the copy
        /// whatever happens. Word must be installed, and the WinForms Clipboard calls need an STA
        /// thread.
        /// </summary>
        public static Bitmap[] WordtoImage(string filePath)
        {

            // The copy lands in the application base directory as the source file name plus
            // ".tmp"; File.Copy does not overwrite, so a leftover copy of that name, or another
            // call running at the same time on a file of the same name, makes this throw before
            // Word starts.
            string txt_file_name = AppDomain.CurrentDomain.BaseDirectory + "\\" + Path.GetFileName(filePath) + ".tmp";
            //新建临时文件
            File.Copy(filePath, txt_file_name);

            List<Bitmap> listReturnBmp = new List<Bitmap>();
            //启动word进程
            Microsoft.Office.Interop.Word.Application winword = new Microsoft.Office.Interop.Word.Application();
            //设置进程不可见
            winword.Visible = false;
            //后台操作wrod
            Object missing = System.Reflection.Missing.Value;
            try
            {
                // The copy is opened writable because the loop deletes its pages; the source file
                // itself is never opened by Word and stays as it was.
                object readOnly = false;
                object fileName = txt_file_name;
                //打开文件
                Microsoft.Office.Interop.Word.Document doc = winword.Documents.Open(ref fileName,
                    ref missing, ref readOnly, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing);

                bool finishFlag = false;

                while (!finishFlag)
                {
                    doc.Content.CopyAsPicture();
                    //从剪切板读入
                    IDataObject iData = Clipboard.GetDataObject();

                    if (iData.GetDataPresent(DataFormats.MetafilePict))
                    {
                        object val = iData.GetData(DataFormats.MetafilePict);
                        // The picture is taken straight from the clipboard as an enhanced metafile
                        // (format 14) through MetafileHelper, and the bitmap gets the metafile's
                        // own width and height.
                        Metafile mf = MetafileHelper.GetEnhMetafileOnClipboard(IntPtr.Zero);

                        //新建位图
                        Bitmap emfBmp = new Bitmap(mf.Width, mf.Height);
                        Graphics g = Graphics.FromImage(emfBmp);
                        try
                        {
                            // A new bitmap starts transparent, so it is filled white before the
                            // picture is drawn over its full size.
                            g.Clear(Color.White);
                            g.DrawImage(mf, 0, 0, emfBmp.Width, emfBmp.Height);
                        }
                        finally
                        {
                            if (g != null)
                                g.Dispose();
                        }
                        listReturnBmp.Add(emfBmp);
                        // The clipboard is emptied after each capture so that, if a later
                        // CopyAsPicture leaves no picture, the check above does not find this
                        // pass's image again.
                        Clipboard.Clear();
                    }
                    {
                        object iGoToPage = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToPage;
                        object iGoToFirst = Microsoft.Office.Interop.Word.WdGoToDirection.wdGoToFirst;
                        object pageFlag = "1";
                        // Moves the selection to page 1 and takes the range of its first
                        // paragraph; GoToNext then gives the start of the following page. Equal
                        // starts mean Word found no next page, so this is the last pass and the
                        // deletion runs to the end of the content instead.
                        doc.ActiveWindow.Selection.GoTo(ref iGoToPage, ref iGoToFirst, ref missing, ref pageFlag);
                        Microsoft.Office.Interop.Word.Range firstPr = doc.ActiveWindow.Selection.Paragraphs[1].Range;
                        Microsoft.Office.Interop.Word.Range firstLr = firstPr.GoToNext(Microsoft.Office.Interop.Word.WdGoToItem.wdGoToPage);
                        finishFlag = (firstPr.Start == firstLr.Start);
                        if (finishFlag)
                        {
                            firstLr.Start = doc.Content.End;
                        }
                        object deleteStart = firstPr.Start;
                        object deleteEnd = firstLr.Start;
                        // Deleting from the first page's start to the next page's start drops the
                        // page just captured, so the next pass begins with the following page. A
                        // pass with no picture on the clipboard still deletes a page, so there can
                        // be fewer bitmaps than pages.
                        doc.Range(ref deleteStart, ref deleteEnd).Delete(ref missing, ref missing);
                    }
                }
                doc.Close(ref missing, ref missing, ref missing);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                // The bitmaps are created here and handed over; the caller owns them and has to
                // dispose them.
                return listReturnBmp.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {    //关闭WORD进程
                // Runs after the result has been built or an exception thrown: it quits Word,
                // releases its COM object and deletes the temporary copy, also when Documents.Open
                // failed.
                object quitMissingValue = System.Reflection.Missing.Value;
                object quitMissingValue1 = System.Reflection.Missing.Value;
                object quitMissingValue2 = System.Reflection.Missing.Value;
                winword.Quit(ref quitMissingValue, ref quitMissingValue1, ref quitMissingValue2);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(winword);
                File.Delete(txt_file_name);
            }
        }
        /// <summary>
        /// Thin P/Invoke wrappers over the Win32 clipboard and enhanced-metafile calls, where
        /// format 14 is CF_ENHMETAFILE. The clipboard keeps ownership of any handle it hands out or
        /// receives, so the getter works on an in-memory copy made with CopyEnhMetaFile and a NULL
        /// file name.
        /// </summary>
        internal class MetafileHelper
        {
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern bool OpenClipboard(IntPtr hWndNewOwner);
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern bool EmptyClipboard();
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern IntPtr GetClipboardData(uint uFormat);
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern bool IsClipboardFormatAvailable(uint uFormat);
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            private static extern bool CloseClipboard();
            [System.Runtime.InteropServices.DllImport("gdi32.dll")]
            private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "CopyEnhMetaFileA")]
            private static extern IntPtr CopyEnhMetaFileA(IntPtr hemfSrc, string filename);
            [System.Runtime.InteropServices.DllImport("gdi32.dll")]
            private static extern bool DeleteEnhMetaFile(IntPtr hemf);

            /// <summary>
            /// 指定したメタファイルをクリップボードにコピーします。
            /// </summary>
            /// <param name="hWnd"></param>
            /// <param name="mf"></param>
            /// <returns></returns>
            public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
            {
                bool bResult = false;
                IntPtr hEMF, hEMF2;
                // Taking the handle out of mf leaves mf unusable for further drawing; the handle
                // is copied, the copy offered to the clipboard, and the original deleted at the
                // end.
                hEMF = mf.GetHenhmetafile(); // MetafileからHENHMETAFILEを取得する
                if (!hEMF.Equals(new IntPtr(0)))
                {
                    hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0));
                    if (!hEMF2.Equals(new IntPtr(0)))
                    {
                        if (OpenClipboard(hWnd))
                        {
                            if (EmptyClipboard())
                            {
                                // On success the clipboard takes ownership of hEMF2, so it is not
                                // deleted here; success is judged by SetClipboardData returning
                                // that same handle, and the clipboard is closed right after the
                                // call.
                                IntPtr hRes = SetClipboardData(14 /* CF_ENHMETAFILE */, hEMF2);
                                bResult = hRes.Equals(hEMF2);
                                CloseClipboard();
                            }
                        }
                    }
                    // The original handle is deleted whether or not the clipboard accepted the
                    // copy, since after GetHenhmetafile it belongs to this code.
                    DeleteEnhMetaFile(hEMF);
                }
                return bResult;
            }

            /// <summary>
            /// クリップボードからメタファイルを取得します。
            /// </summary>
            /// <param name="hWnd"></param>
            /// <returns></returns>
            public static Metafile GetEnhMetafileOnClipboard(IntPtr hWnd)
            {
                // Returns a Metafile copied from the enhanced metafile on the clipboard, or null
                // when the clipboard cannot be opened or holds no such picture. IntPtr.Zero as
                // hWnd opens the clipboard for the current task rather than for a window.
                if (OpenClipboard(hWnd))
                {// クリップボードを開く

                    uint uFormat = 14;  // メタファイルのフォーマット
                    if (IsClipboardFormatAvailable(uFormat))
                    { // クリップボードにメタファイルが存在するかどうか
                        IntPtr hEMF, hEMF2;
                        hEMF = GetClipboardData(uFormat);
                        CloseClipboard();  // Metafileは不要になり次第、DeleteEnhMetafileしなければならないので、ここでクリップボードを閉じてもよいはず。
                        if (!hEMF.Equals(new IntPtr(0)))
                        {
                            // The clipboard's handle stays with the clipboard, so a private copy
                            // is made; new Metafile(hEMF2, true) takes ownership of that copy and
                            // deletes it when the Metafile is disposed.
                            hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0));
                            Metafile mf = new Metafile(hEMF2, true);
                            return mf;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Reports whether an enhanced metafile is on the clipboard, opening the clipboard for
            /// the check.
            /// </summary>
            public static bool IsClipboardFormatAvailableENHMETAFILE(IntPtr hWnd)
            {
                if (OpenClipboard(hWnd))
                { // クリップボードを開く

                    uint uFormat = 14;  // メタファイルのフォーマット
                    if (IsClipboardFormatAvailable(uFormat))
                    { // クリップボードにメタファイルが存在するかどうか
                        CloseClipboard();
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// メタファイルの保存
            /// </summary>
            /// <param name="mf"></param>
            /// <param name="filename"></param>
            /// <returns></returns>
            public static bool SaveMetafile(Metafile mf, string filename)
            {
                // Writes mf to filename as an enhanced metafile: CopyEnhMetaFileA with a file name
                // copies the picture to disk and returns a handle that is freed at once, which
                // releases the handle but keeps the file. The result is true when that copy
                // succeeded, and as with the clipboard method mf cannot be drawn with after
                // GetHenhmetafile.
                bool bResult = false;
                IntPtr hEMF, hEMF2;
                hEMF = mf.GetHenhmetafile();    // MetafileからHENHMETAFILEを取得する
                if (!hEMF.Equals(new IntPtr(0)))
                {
                    hEMF2 = CopyEnhMetaFileA(hEMF, filename);
                    DeleteEnhMetaFile(hEMF2);
                    if (hEMF2 != IntPtr.Zero)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Performs the same page-by-page capture as WordtoImage through a temporary copy of the
        /// same name, so the two cannot run at the same time on files with the same name; here the
        /// Graphics object is released by a using block.
        /// </summary>
        public static Bitmap[] Scan4Word(string filePath)
        {

            string txt_file_name = AppDomain.CurrentDomain.BaseDirectory + "\\" + Path.GetFileName(filePath) + ".tmp";
            //新建临时文件
            File.Copy(filePath, txt_file_name);

            List<Bitmap> listReturnBmp = new List<Bitmap>();
            //启动word进程
            Microsoft.Office.Interop.Word.Application winword = new Microsoft.Office.Interop.Word.Application();
            //设置进程不可见
            winword.Visible = false;
            //后台操作wrod
            Object missing = System.Reflection.Missing.Value;
            try
            {
                object readOnly = false;
                object fileName = txt_file_name;
                //打开文件
                Microsoft.Office.Interop.Word.Document doc = winword.Documents.Open(ref fileName,
                    ref missing, ref readOnly, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing);

                bool finishFlag = false;

                while (!finishFlag)
                {
                    doc.Content.CopyAsPicture();
                    //从剪切板读入
                    IDataObject iData = Clipboard.GetDataObject();

                    if (iData.GetDataPresent(DataFormats.MetafilePict))
                    {
                        object val = iData.GetData(DataFormats.MetafilePict);
                        Metafile mf = MetafileHelper.GetEnhMetafileOnClipboard(IntPtr.Zero);

                        //新建位图
                        Bitmap emfBmp = new Bitmap(mf.Width, mf.Height);
                        // The using block disposes the Graphics even if Clear or DrawImage throws,
                        // with the same effect as the explicit try/finally in WordtoImage.
                        using (Graphics g = Graphics.FromImage(emfBmp))
                        {
                            g.Clear(Color.White);
                            g.DrawImage(mf, 0, 0, emfBmp.Width, emfBmp.Height);
                        }
                        listReturnBmp.Add(emfBmp);
                        Clipboard.Clear();
                    }
                    {
                        object iGoToPage = Microsoft.Office.Interop.Word.WdGoToItem.wdGoToPage;
                        object iGoToFirst = Microsoft.Office.Interop.Word.WdGoToDirection.wdGoToFirst;
                        object pageFlag = "1";
                        doc.ActiveWindow.Selection.GoTo(ref iGoToPage, ref iGoToFirst, ref missing, ref pageFlag);
                        Microsoft.Office.Interop.Word.Range firstPr = doc.ActiveWindow.Selection.Paragraphs[1].Range;
                        Microsoft.Office.Interop.Word.Range firstLr = firstPr.GoToNext(Microsoft.Office.Interop.Word.WdGoToItem.wdGoToPage);
                        finishFlag = (firstPr.Start == firstLr.Start);
                        if (finishFlag)
                        {
                            firstLr.Start = doc.Content.End;
                        }
                        object deleteStart = firstPr.Start;
                        object deleteEnd = firstLr.Start;
                        doc.Range(ref deleteStart, ref deleteEnd).Delete(ref missing, ref missing);
                    }
                }
                doc.Close(ref missing, ref missing, ref missing);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                return listReturnBmp.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {    //关闭WORD进程
                object quitMissingValue = System.Reflection.Missing.Value;
                object quitMissingValue1 = System.Reflection.Missing.Value;
                object quitMissingValue2 = System.Reflection.Missing.Value;
                winword.Quit(ref quitMissingValue, ref quitMissingValue1, ref quitMissingValue2);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(winword);
                File.Delete(txt_file_name);
            }
        }
    }
}
