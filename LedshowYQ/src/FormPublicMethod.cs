/*
 * Collects static helpers shared by the editor's forms: localized message boxes, fitting pictures
 * to a panel, small byte, bool and string conversions, MD5 digests, and writing the INI-style and
 * XML task files that controllers read. Other methods check a program's panel and video counts
 * against limits read from GobalData.DeviceListXml, filter installed fonts, build the binary glyph
 * file for a sensor panel, and split text files into per-page images. OnGetMainIPPort resolves the
 * address and port used to reach a screen, probing candidates and, when needed, asking the screen
 * to take a new address through a request prepared by OnSign. Shared state lives in GobalData,
 * such as the font list that OnGetSystemFontName fills and OnGetSystemPathForFontName reads; the
 * class itself holds only a logger and one lock object.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Collections.Concurrent;
using System.Management;
using log4net;
using System.Net.NetworkInformation;
using Alrerel.Utils.Helper;
using Ledshow.CRC;
using Alrerel.Xml;
using System.Security.Cryptography.X509Certificates;
using Ledshow.Controller;
using static LeshowSecondCommand.NetCommSecondGeneration;
using LedshowYQ.BrireLix;
using System.Net.Sockets;
using Alrerel.Utils.SystemFont;
using LedshowYQ.Model;
using LedshowYQ.Utils;
using System.Security.Cryptography;

namespace LedshowYQ
{
    /// <summary>
    /// Every member is static, so callers use the class name and never need an instance.
    /// </summary>
    class FormPublicMethod
    {
        /// <summary>
        /// Shared logger; failures in the file digest, font lookup, sensor file writer, subtitle
        /// splitter and address resolution are reported through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(FormPublicMethod));
        /// <summary>
        /// Lock held by OnConvertPicture around loading and drawing, so only one thread at a time
        /// decodes and renders through that method; nothing else here locks on it.
        /// </summary>
        private static object key = new object();

        /// <summary>
        /// Shows an OK-only box whose caption key follows the icon: "Error" for Hand, "Alarm" for
        /// Warning or Exclamation, and "Notice" for Asterisk and every other icon. WinForms gives
        /// Information the same value as Asterisk and Error the same as Hand, so an Information box
        /// is captioned "Notice" and an Error box "Error". Caption keys are resolved through
        /// GobalData.allcatalog.
        /// </summary>
        public static void OnMessageShow(string yb_message, MessageBoxIcon yb_messagebox_ico)
        {
            string captiontitle = GobalData.allcatalog.GetString("Notice");
            if (yb_messagebox_ico == MessageBoxIcon.Asterisk)
                captiontitle = GobalData.allcatalog.GetString("Notice");
            else if (yb_messagebox_ico == MessageBoxIcon.Hand)
                captiontitle = GobalData.allcatalog.GetString("Error");
            else if (yb_messagebox_ico == MessageBoxIcon.Warning || yb_messagebox_ico == MessageBoxIcon.Exclamation)
                captiontitle = GobalData.allcatalog.GetString("Alarm");

            MessageBox.Show(yb_message, GobalData.allcatalog.GetString(captiontitle), MessageBoxButtons.OK, yb_messagebox_ico);
        }

        /// <summary>
        /// Loads imagefile and returns a new Bitmap of exactly panelsize, or null. Style 0
        /// stretches the whole picture onto the panel; style 1 centres a picture that already fits
        /// and otherwise shrinks it, keeping its aspect ratio, before centring it; any other style
        /// leaves the result null. The decoded source is disposed before returning, so the caller
        /// owns only the returned bitmap. Backslashes in the path are turned into the platform
        /// separator first.
        /// </summary>
        public static System.Drawing.Bitmap OnConvertPicture(string imagefile, System.Drawing.Size panelsize, int strecthimagestyle)
        {
            Image _file = null;
            Bitmap _image = null;
            Graphics _g = null;

            try
            {
                // Loading and drawing run inside the shared lock, so concurrent callers pass
                // through this block one at a time.
                lock (key)
                {
                    _image = null;
                    // A missing or undecodable file throws here, outside the inner try; the outer
                    // catch then turns it into a null result.
                    _file = Image.FromFile(imagefile.Replace('\\', Path.DirectorySeparatorChar));
                    _g = null;
                    try
                    {
                        if (strecthimagestyle == 0)
                        {
                            _image = new Bitmap(_file, panelsize);
                        }
                        else if (strecthimagestyle == 1)
                        {
                            // Fit case: both sides are within the panel, so the picture is drawn
                            // at its own size on a blank panel-sized bitmap, offset to sit in the
                            // middle. Example: a 100x40 picture on a 128x64 panel lands at x=14,
                            // y=12, and the surrounding margin stays transparent because a new
                            // Bitmap starts with all pixels zero.
                            if (_file.Width <= panelsize.Width && _file.Height <= panelsize.Height)
                            {
                                int x = (panelsize.Width - _file.Width) / 2, y = (panelsize.Height - _file.Height) / 2;
                                _image = new Bitmap(panelsize.Width, panelsize.Height);
                                _g = Graphics.FromImage(_image);
                                _g.DrawImage(_file, x, y);
                                _g.Dispose(); _g = null;
                            }
                            else
                            {
                                double rat_w = 0, rat_h = 0, rat = 0;
                                int img_x = 0, img_y = 0;
                                Bitmap img = null;
                                // The scale factor is the smaller of the two ratios so both sides
                                // fit. Example: a 256x64 picture on a 128x64 panel gives rat_w=0.5
                                // and rat_h=1.0, so rat=0.5 and the scaled picture is 128x32; the
                                // int casts truncate, so a scaled side can fall one unit short of
                                // the panel.
                                rat_w = (double)panelsize.Width / _file.Width;//计算缩放比例
                                rat_h = (double)panelsize.Height / _file.Height;//计算缩放比例
                                rat = rat_w > rat_h ? rat_h : rat_w;//缩放比例
                                img_x = (int)(_file.Width * rat);//图片最终的宽度
                                img_y = (int)(_file.Height * rat);//图片最终的高度

                                img = new Bitmap(_file, img_x, img_y);
                                _image = new Bitmap(panelsize.Width, panelsize.Height);
                                _g = Graphics.FromImage(_image);
                                // An exact fill needs no offset. Otherwise the side with the
                                // smaller ratio fills the panel and the other is centred: in the
                                // 256x64 example rat_w < rat_h, so the 128x32 picture is drawn at
                                // y = (64-32)/2 = 16.
                                if (img_x == panelsize.Width && img_y == panelsize.Height)
                                {
                                    _g.DrawImage(img, 0, 0);
                                }
                                else if (rat_w < rat_h)
                                {   //修改图片坐标 宽度填充
                                    int y = (panelsize.Height - img_y) / 2;
                                    _g.DrawImage(img, 0, y);
                                }
                                else
                                {   //修改图片坐标  高度填充
                                    // Height-limited case: the scaled picture is as tall as the
                                    // panel and is moved right by half the spare width.
                                    int x = (panelsize.Width - img_x) / 2;
                                    _g.DrawImage(img, x, 0);
                                }
                                _g.Dispose();
                                _g = null;

                                // The intermediate scaled bitmap is only needed for drawing, so it
                                // is released here; _image is what the caller receives.
                                if (img != null)
                                {
                                    img.Dispose();
                                    img = null;
                                }
                            }
                        }
                    }
                    catch (Exception e0)
                    {
                        // Fallback when stretching or drawing throws: a blank panel-sized bitmap
                        // receives the source region starting at its top-left corner, at 1:1, so
                        // an oversize picture is cropped rather than scaled.
                        Bitmap _image_new = new Bitmap(panelsize.Width, panelsize.Height);
                        _g = Graphics.FromImage(_image_new);
                        _g.DrawImage(_file, new Rectangle(0, 0, _image_new.Width, _image_new.Height),
                                            new Rectangle(0, 0, panelsize.Width, panelsize.Height),
                                            GraphicsUnit.Pixel);
                        _image = _image_new;
                    }
                    finally
                    {
                        // The finally releases the decoded source whether drawing succeeded or
                        // used the fallback, which also frees the file that Image.FromFile keeps
                        // open while the image lives.
                        if (_file != null)
                        {
                            _file.Dispose();
                            _file = null;
                        }
                    }
                }

                // Reaching here returns the panel-sized bitmap, or null when strecthimagestyle was
                // neither 0 nor 1.
                return _image;
            }
            catch (Exception ex)
            {
                // Any failure outside the inner fallback, such as an unreadable file, yields null
                // instead of an exception, so callers must check the result.
                return null;
            }
        }

        /// <summary>
        /// Reads four bytes from offset as a little-endian 32-bit integer. Example: bytes 78 56 34
        /// 12 give 0x12345678; a top byte of 0x80 or more gives a negative value, e.g. 00 00 00 80
        /// gives int.MinValue. The array needs at least offset+4 bytes or indexing throws.
        /// </summary>
        public static int OnBytesToInt(byte[] ary, int offset)
        {
            // The 0xFF000000 mask is a uint constant, so the whole expression is evaluated as a
            // long, and the cast back to int reads bit 31 as the sign.
            int _val = (int)((ary[offset] & 0xFF)
                    | ((ary[offset + 1] << 8) & 0xFF00)
                    | ((ary[offset + 2] << 16) & 0xFF0000)
                    | ((ary[offset + 3] << 24) & 0xFF000000));
            return _val;
        }

        /// <summary>
        /// Maps true to 1 and false to 0, the integer form OnConvertInt32ToBool reads back.
        /// </summary>
        public static int OnConvertBoolToInt32(bool yb_result)
        {
            if (yb_result)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Only exactly 1 maps to true; 0, 2, -1 and every other value give false, so this is not a
        /// nonzero test.
        /// </summary>
        public static bool OnConvertInt32ToBool(int yb_val)
        {
            if (yb_val == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns each character into a four-digit hex code and joins the codes with commas.
        /// Example: "AB" becomes "0041,0042". An empty string gives an empty result, and a null one
        /// throws on yb_text.Length.
        /// </summary>
        public static string OnConvertTextToHexString(string yb_text)
        {
            string yb_result = "";
            string yb_result_1 = "";
            string yb_result_2 = "";

            byte[] yb_buff;
            int yb_length = -1;
            for (int i = 0; i < yb_text.Length; i++)
            {
                // BitConverter.GetBytes(char) yields the two bytes in machine order, low byte
                // first on a little-endian machine.
                yb_buff = BitConverter.GetBytes(yb_text[i]);

                yb_length = yb_buff.Length - 1;
                // Walking the bytes from last to first prints the high byte first there; each byte
                // is lowercase and padded to two digits, so 0x0A gives "0a" and every character
                // contributes exactly four digits.
                for (int j = yb_length; j >= 0; j--)
                {
                    yb_result_1 = yb_buff[j].ToString("x");
                    if (yb_result_1.Length < 2) yb_result_1 = "0" + yb_result_1;

                    yb_result_2 += yb_result_1;
                }

                // A comma follows every code and the last one is trimmed on return; yb_result_2 is
                // cleared so the next character starts empty.
                yb_result += yb_result_2 + ",";
                yb_result_2 = "";
            }

            return yb_result.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// 这个函数是 将 单位  厘米 转为 INT
        /// </summary>
        /// <param name="strLen"></param>
        /// <returns></returns>
        public static int YB_ClockPanel_Convert_Len_String_To_Int(double strLen)
        {
            int _val = 0;

            // Multiplies by ten and truncates toward zero rather than rounding. Example: 2.57
            // gives 25, not 26, and -1.25 gives -12.
            _val = (int)(strLen * 10.0);//再转为 10 分之一 为单位

            return _val;
        }

        /// <summary>
        /// 获取文件MD5校验值及大小
        /// </summary>
        public static string OnGetMD5HashFromFile(string fileName, out long size)
        {
            // Opens the file for reading while letting other readers open it too, records its
            // length in size, and hashes the stream from the start.
            try
            {
                using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                {
                    size = file.Length;
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        // The "x2" format pads each byte, so the digest is always 32 lowercase hex
                        // digits.
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception er)
            {
                logger.ErrorFormat("OnGetMD5HashFromFile >> ERROR>{0:s}", er.Message);
                // Failures are logged and rethrown as a plain Exception carrying only the original
                // message, so callers see that type whatever the underlying error was.
                throw new Exception(er.Message);
            }
        }

        /// <summary>
        /// 获取Md5标准加密
        /// </summary>
        /// <param name="context">文本内容</param>
        /// <param name="index">截取开始位置 -1 则完整</param>
        /// <param name="length">截取长度 0 则完整</param>
        /// <returns></returns>
        public static string OnGetMd5PwdString(string context, int index, int length)
        {
            // Hashes the UTF-16 little-endian bytes of context, so the digest depends on that
            // two-byte-per-character encoding rather than on UTF-8 bytes of the same text.
            string _pass = "";
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(context);
            byte[] md5data = md5.ComputeHash(buffer);
            for (int i = 0; i < md5data.Length; i++)
            {
                // Bytes are printed with "x" and no padding, so a byte below 0x10 adds one digit:
                // 0x0A gives "a", not "0a". The result is 16 to 32 characters long, and matching
                // another MD5 string requires the same unpadded form.
                _pass += md5data[i].ToString("x");
            }

            // index -1 or length 0 returns the whole string. A range that fits returns that slice,
            // e.g. index 8 and length 16 takes characters 8 to 23; a range running past the end
            // returns the whole string instead of throwing.
            if (index == -1 || length == 0)
                return _pass;
            if ((index + length) <= _pass.Length)
                return _pass.Substring(index, length);

            return _pass;
        }

        /// <summary>
        /// 获取Md5标准加密
        /// </summary>
        /// <param name="fromData">数据内容</param>
        /// <param name="index">截取开始位置 -1 则完整</param>
        /// <param name="length">截取长度 0 则完整</param>
        /// <returns></returns>
        public static string OnGetMd5ByByteArray(byte[] fromData, int index, int length)
        {
            string _pass = "";
            MD5 md5 = new MD5CryptoServiceProvider();
            // Same unpadded digest and slicing rules as OnGetMd5PwdString, applied to the given
            // bytes directly with no text encoding step.
            byte[] md5data = md5.ComputeHash(fromData);
            for (int i = 0; i < md5data.Length; i++)
            {
                _pass += md5data[i].ToString("x");
            }

            if (index == -1 || length == 0)
                return _pass;
            if ((index + length) <= _pass.Length)
                return _pass.Substring(index, length);

            return _pass;
        }

        /// <summary>
        /// 图片转为byte
        /// </summary>
        public static byte[] ImageToBytes(Image image, System.Drawing.Imaging.ImageFormat imgFormt)
        {
            // The image's own RawFormat chooses the encoder; imgFormt is used only when RawFormat
            // is null. A bitmap created in memory reports MemoryBmp, which matches none of the
            // listed formats and is therefore saved as PNG.
            System.Drawing.Imaging.ImageFormat imageFormat = image.RawFormat;
            using (MemoryStream ms = new MemoryStream())
            {
                if (imageFormat == null)
                {
                    imageFormat = imgFormt;
                }
                if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                }
                else if (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon))
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Icon);
                }
                else
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                }
                // The stream is rewound before its bytes are copied out; the returned array holds
                // the whole encoded file.
                byte[] buffer = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }


        /// <summary>
        /// 判断节目是否能够添加视频
        /// </summary>
        public static bool OnCheckProgramAddVideoPanel(ProgramInfoNode program, int devicetype, int viedoType = 0)
        {
            // Decides whether one more video panel of kind viedoType may be added to program on a
            // device of type devicetype. Existing video panels are tallied into four counters, the
            // device's limits and rules are read from GobalData.DeviceListXml, two total limits
            // are checked first, and then the first rule whose style equals viedoType decides.
            // When no rule matches, the answer is false.
            bool isSupport = false;

            int _videoTotalCount = 0, _inputVideoTotalCount = 0, _cvbsVideoTotalCount = 0, _dviTotalCount = 0;

            // A missing program or item list puts no limit on adding, so the answer is true
            // without reading the device list.
            if (program == null || program.Obj.Items == null)
            {
                return true;
            }

            // Only VideoType items are tallied; every other kind of panel is ignored by this
            // check.
            int j = program.Obj.Items.Count;
            for (int i = 0; i < j; i++)
            {
                if (program.Obj.Items[i] is VideoType)
                {
                    VideoType vidType = (VideoType)program.Obj.Items[i];
                    // Panels with clone_mode 2 are skipped and take up no slot in any count.
                    if (vidType.clone_mode == 2)
                        continue;

                    // Type 1 panels split on the source of their first video unit: source 0 counts
                    // in _videoTotalCount, any other source in _dviTotalCount. Type 0 counts in
                    // _inputVideoTotalCount and type 2 in _cvbsVideoTotalCount; other types count
                    // nowhere. The first unit must exist or indexing throws.
                    if (vidType.video_type == 1)
                    {
                        if (vidType.video_unit[0].source == 0)
                            _videoTotalCount++;
                        else
                            _dviTotalCount++;
                    }
                    else if (vidType.video_type == 0) _inputVideoTotalCount++;
                    else if (vidType.video_type == 2) _cvbsVideoTotalCount++;
                }
            }

            int xmlSoftIndex = -1, xmlDeviceIndex = -1;
            // Looks up the device's element by type; the two indexes are filled by reference but
            // only the element is used here. If the lookup finds nothing, the SelectSingleNode
            // calls below throw, and this method does not catch that.
            XmlElement _DeviceListNodes = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, devicetype, ref xmlSoftIndex, ref xmlDeviceIndex);
            XmlNodeList _RuleNodes = _DeviceListNodes.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_rules).ChildNodes;
            // _supportVideoTotalCount caps all counted video panels together,
            // _supportInputVideoTotalCount caps type 1 panels of either source. Convert.ToInt32
            // throws if either text is not a number.
            int _supportVideoTotalCount = Convert.ToInt32(_DeviceListNodes.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_videopanel).InnerText);
            int _supportInputVideoTotalCount = Convert.ToInt32(_DeviceListNodes.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_input_videopanel).InnerText);

            // A new type 1 panel is refused at once when type 1 panels already reach their cap,
            // except on device type 0x2958. Example: a cap of 1 with one type 1 panel present
            // gives 1 >= 1, so false.
            if (viedoType == 1 && (_videoTotalCount + _dviTotalCount) >= _supportInputVideoTotalCount && devicetype != 0x2958)
            {
                return isSupport;
            }

            // Reaching the overall cap refuses every kind. Example: a cap of 4 with 2 input, 1
            // CVBS and 1 type 1 panel present gives 4 >= 4, so false.
            if ((_inputVideoTotalCount + _cvbsVideoTotalCount + _videoTotalCount + _dviTotalCount) >= _supportVideoTotalCount)
            {
                return isSupport;
            }

            //根据PCB 可接收器规则进行验证
            foreach (XmlNode rule in _RuleNodes)
            {
                XmlElement _ruleEle = (XmlElement)rule;
                if (_ruleEle == null) continue;

                // Each rule element carries its style and per-kind thresholds as integer
                // attributes, read fresh for every rule.
                int _styleVal = GobalData.GetXMLAttributeValue(_ruleEle, ProgramInfoXmlString.YB_Soft_Support_video_Style, 0);
                int _mediumVal = GobalData.GetXMLAttributeValue(_ruleEle, ProgramInfoXmlString.YB_Soft_Support_video_Medium, 0);
                int _highVal = GobalData.GetXMLAttributeValue(_ruleEle, ProgramInfoXmlString.YB_Soft_Support_video_High, 0);
                int _decoderInputMedium = GobalData.GetXMLAttributeValue(_ruleEle, ProgramInfoXmlString.YB_Soft_Support_video_InputMedium, 0);
                int _decoderInputHigh = GobalData.GetXMLAttributeValue(_ruleEle, ProgramInfoXmlString.YB_Soft_Support_video_InputHigh, 0);

                // Only the first rule whose style equals the requested kind is evaluated; the
                // break after the decision stops the search, so later rules with the same style
                // are never read.
                if (viedoType == _styleVal)
                {
                    // Adding kind 0 while input panels already reach the medium threshold is
                    // allowed only when the program has none of the other three counted panels.
                    if (_inputVideoTotalCount > 0 && _inputVideoTotalCount >= _mediumVal && viedoType == 0)
                    {
                        //判断是否存在视频模块，存在则添加视频模块
                        if ((_cvbsVideoTotalCount + _videoTotalCount + _dviTotalCount) > 0)
                        {
                            isSupport = false;
                        }
                        else isSupport = true;
                    }
                    else if (_cvbsVideoTotalCount > 0 && _cvbsVideoTotalCount >= _highVal && viedoType == 2)
                    {
                        // This and the next two branches refuse outright: kind 2 when
                        // _cvbsVideoTotalCount reaches _highVal, and kind 1 when _dviTotalCount or
                        // _videoTotalCount reaches its decoder threshold, the latter two not on
                        // device 0x2958.
                        isSupport = false;
                    }
                    else if (_dviTotalCount > 0 && _dviTotalCount >= _decoderInputHigh && viedoType == 1 && devicetype != 0x2958)
                    {
                        isSupport = false;
                    }
                    else if (_videoTotalCount > 0 && _videoTotalCount >= _decoderInputMedium && viedoType == 1 && devicetype != 0x2958)
                    {
                        isSupport = false;
                    }
                    else
                    {
                        // Remaining kind-2 requests: when decoder-source panels reach their
                        // threshold, only device types 0x2B58 and 0x2858 may still add, and only
                        // below the overall cap; otherwise input plus CVBS panels are compared
                        // with the cap.
                        if (viedoType == 2)//添加高清
                        {
                            if (_dviTotalCount > 0 && _dviTotalCount >= _decoderInputHigh && devicetype != 0x2958)
                            {
                                if (devicetype == 0x2B58 || devicetype == 0x2858)
                                {
                                    if ((_dviTotalCount + _inputVideoTotalCount + _cvbsVideoTotalCount + _videoTotalCount) >= _supportVideoTotalCount)
                                    {
                                        isSupport = false;
                                    }
                                    else isSupport = true;
                                }
                                else
                                {
                                    isSupport = false;
                                }
                            }
                            else
                            {
                                // Device type 0x2958 holds one slot back from the overall cap.
                                // Example: with a cap of 4, a kind-2 panel is allowed while input
                                // plus CVBS panels number 2, since 2 >= 3 is false, and refused at
                                // 3.
                                if ((_cvbsVideoTotalCount + _inputVideoTotalCount) >= (devicetype == 0x2958 ? (_supportVideoTotalCount - 1) : _supportVideoTotalCount))
                                {
                                    isSupport = false;
                                }
                                else isSupport = true;
                            }
                        }
                        else if (devicetype == 0x2958 && viedoType != 1)
                        {
                            // Kind 0 on device 0x2958 follows the same cap-minus-one rule; every
                            // other remaining case is allowed.
                            if ((_cvbsVideoTotalCount + _inputVideoTotalCount) >= (_supportVideoTotalCount - 1))
                            {
                                isSupport = false;
                            }
                            else isSupport = true;
                        }
                        else
                            isSupport = true;
                    }

                    break;
                }
            }

            // False here means the request was refused or no rule's style matched the requested
            // kind.
            return isSupport;
        }


        /// <summary>
        /// 判断节目是否能够添加区域
        /// </summary>
        public static bool OnCheckProgramAddPanel(ProgramInfoNode program, int devicetype, out int supportTotalCount, out int dynamicTotalCount)
        {
            // Checks whether program's non-border items stay within the device's panel limit, and
            // reports that limit and the number of dynamic items. Dynamic items count in both
            // totals. supportTotalCount starts at 32 so the out value is set even on the early
            // return.
            bool isSupport = false;
            int _totalCount = 0;
            supportTotalCount = 32;
            dynamicTotalCount = 0;

            if (program == null || program.Obj.Items == null)
            {
                // With no program or item list the answer is true, supportTotalCount stays 32 and
                // dynamicTotalCount 0.
                return true;
            }

            int j = program.Obj.Items.Count;
            for (int i = 0; i < j; i++)
            {
                // Border items take no slot in the total.
                if (program.Obj.Items[i] is BroderType)
                    continue;
                if (program.Obj.Items[i] is DynamicType)
                {
                    dynamicTotalCount += 1;
                }
                _totalCount++;
            }

            int xmlSoftIndex = -1, xmlDeviceIndex = -1;
            XmlElement _deviceListNodes = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, devicetype, ref xmlSoftIndex, ref xmlDeviceIndex);
            // The limit comes from the device entry for devicetype; a non-numeric value makes
            // int.Parse throw and a missing entry throws here too, neither caught in this method.
            supportTotalCount = int.Parse(_deviceListNodes.SelectSingleNode(ProgramInfoXmlString.Support_totalpanel).InnerText);

            // Equality still passes: a limit of 8 with exactly 8 counted items returns true, and
            // only 9 or more return false.
            if (supportTotalCount < _totalCount)
            {
                isSupport = false;
            }
            else isSupport = true;

            return isSupport;
        }


        /// <summary>
        /// 创建定时开关机任务
        /// </summary>
        /// <param name="file"></param>
        /// <param name="screen_switch_time_val"></param>
        /// <returns></returns>
        public static bool OnWriterScreenSwitchSchTask(string file, string[,] screen_switch_time_val)
        {
            // Writes a timed screen on/off task file in INI-style sections: a random id, type
            // "sch", then one section per row of screen_switch_time_val, using the row's first
            // column as start time and its second as screen state. The file is created or
            // truncated, and the result says whether writing finished.
            bool isCreateFile = false;
            // The file and writer are opened outside the try, so a bad path or a locked file
            // throws to the caller instead of returning false.
            FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite);

            TextWriter tw = new StreamWriter(fileStream);
            try
            {
                // Seeding from the clock ticks gives a fresh id per call; Next's upper bound is
                // exclusive, so ids range from 0 to 99999998.
                Random ran = new Random(unchecked((int)DateTime.Now.Ticks));
                int result = ran.Next(0, 99999999);

                tw.WriteLine("[id]");
                tw.WriteLine("id=" + result.ToString());
                tw.WriteLine();
                tw.WriteLine("[type]");
                tw.WriteLine("type=sch");
                tw.WriteLine();

                // Length on a two-dimensional array counts every cell, so dividing by two gives
                // the row count for two columns. Example: three rows give Length 6, c = 3, and
                // sections [task0] to [task2].
                int c = screen_switch_time_val.Length / 2;
                for (int x = 0; x < c; x++)
                {
                    tw.WriteLine("[task" + x.ToString() + "]");

                    tw.WriteLine("CmdGroup=3");
                    tw.WriteLine("Cmd=4");
                    tw.WriteLine("sch_start_time=" + screen_switch_time_val[x, 0]);
                    tw.WriteLine("ScreenStatus=" + screen_switch_time_val[x, 1]);
                    tw.WriteLine();
                }

                tw.Flush();
                fileStream.Flush();

                isCreateFile = true;
            }
            catch
            {
                isCreateFile = false;
            }
            finally
            {
                // The writer is closed before the stream it wraps; this runs whether or not
                // writing failed.
                tw.Close();
                tw.Dispose();
                fileStream.Close();
                fileStream.Dispose();
            }

            return isCreateFile;
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="file"></param>
        /// <param name="contents"></param>
        public static bool OnWriteFile(string file, string[] contents)
        {
            // Appends each string as its own line, creating the file when absent. Returns true
            // once everything is written and false on any exception, such as a missing folder or
            // denied access.
            try
            {
                // An existing file keeps its contents and gets the new lines at its end.
                if (System.IO.File.Exists(file))
                {
                    using (StreamWriter sw = System.IO.File.AppendText(file))
                    {
                        foreach (string content in contents)
                        {
                            sw.WriteLine(content);
                        }
                        sw.Flush();
                    }
                }
                else
                {
                    // A new file is created through an explicit stream; the nested using blocks
                    // close the writer and the stream even if a write throws.
                    using (FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (TextWriter tw = new StreamWriter(fileStream))
                        {
                            foreach (string content in contents)
                            {
                                tw.WriteLine(content);
                            }
                            tw.Flush();
                            fileStream.Flush();
                            tw.Dispose();
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// 创建定时开关机任务
        /// </summary>
        /// <param name="file"></param>
        public static void OnWriterScreenSwitchTaskXml(string file, ScreenNode screen, string[,] screenSwitchTime, out int taskID)
        {
            // Builds an XML task list with one "sch" task per row of screenSwitchTime and saves it
            // to file. All tasks share one id derived from the current time, returned in taskID.
            // Each task's parameter carries the screen and the row's state, parsed with int.Parse,
            // so a non-numeric state throws to the caller.
            int c = screenSwitchTime.Length / 2;

            RootTask rootTask = new RootTask();

            DateTime dt = DateTime.Now;
            // The id joins month, day, hour, minute and second without padding. Example: 5 March
            // at 14:07:09 gives "3"+"5"+"14"+"7"+"9" = "351479". The longest form, "1231235959",
            // stays below int.MaxValue, so the int.Parse into taskID cannot overflow.
            string strid = dt.Month.ToString() + dt.Day.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString();

            for (int x = 0; x < c; x++)
            {
                TaskType eleTask = new TaskType();

                eleTask.type = "sch";
                eleTask.CmdGroup = "03";
                eleTask.Cmd = 4;
                eleTask.id = strid;
                eleTask.sch_start_time = screenSwitchTime[x, 0];

                // Each row becomes a parameter built by GobalData.xmlHelper with empty path
                // arguments and the row's state as the last argument.
                eleTask.Items.Add(GobalData.xmlHelper.CreateParaType("", "", "", screen.Obj, int.Parse(screenSwitchTime[x, 1])));

                rootTask.Items.Add(eleTask);
            }

            taskID = int.Parse(strid);

            rootTask.SaveToFile(file);
        }

        /// <summary>
        /// 创建开机logo下载任务
        /// </summary>
        /// <param name="file"></param>
        public static void OnWriterLogoTaskXml(string file, string srcUrl, string destUrl, string localUrl, ScreenType screen, out int taskID)
        {
            // Builds a single "batch" task carrying the source, destination and local paths for
            // the logo together with the screen, saves it to file, and returns its id in taskID,
            // derived from the clock the same way as in OnWriterScreenSwitchTaskXml.
            RootTask rootTask = new RootTask();

            DateTime dt = DateTime.Now;
            string strid = dt.Month.ToString() + dt.Day.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString();

            TaskType eleTask = new TaskType();

            eleTask.type = "batch";
            eleTask.CmdGroup = "04";
            eleTask.Cmd = 21;
            eleTask.id = strid;

            eleTask.Items.Add(GobalData.xmlHelper.CreateParaType(srcUrl, destUrl, localUrl, screen, 0));

            rootTask.Items.Add(eleTask);

            taskID = int.Parse(strid);

            rootTask.SaveToFile(file);
        }

        /// <summary>
        /// 创建USB文件导入任务
        /// </summary>
        /// <param name="file"></param>
        public static bool OnWriterUSBPlayProgramTask(string file, int deviceType, string optionKey, string cleaup = "on", bool isVerify = false, string signFile = "")
        {
            // Writes a one-section USB option file with the controller type, option key and
            // cleanup setting; a signature line is added only when isVerify is set. Any exception,
            // including a bad path, returns false.
            bool isCreateFile = false;

            try
            {
                using (FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite))
                {
                    using (TextWriter tw = new StreamWriter(fileStream))
                    {

                        tw.WriteLine("[usboption]");
                        tw.WriteLine("controllertype=" + deviceType.ToString());
                        tw.WriteLine("option=" + optionKey);
                        tw.WriteLine("cleanup=" + cleaup);
                        // With isVerify false no signature key is written at all, not even an
                        // empty one.
                        if (isVerify)
                        {
                            tw.WriteLine("signature=" + signFile);
                        }
                        tw.WriteLine();
                        tw.Flush();
                        fileStream.Flush();

                        isCreateFile = true;
                    }
                }
            }
            catch
            {
                isCreateFile = false;
            }

            return isCreateFile;
        }

        /// <summary>
        /// 创建USB播放下载任务
        /// </summary>
        /// <param name="file"></param>
        public static bool OnWriterUSBPlayProgramTask(string file, string playListXml)
        {
            // Writes a fixed batch file with id 00000000 and one task whose StorageMedia is 2;
            // returns false on any failure.
            bool isCreateFile = false;

            try
            {
                using (FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite))
                {
                    using (TextWriter tw = new StreamWriter(fileStream))
                    {

                        tw.WriteLine("[id]");
                        tw.WriteLine("id=00000000");
                        tw.WriteLine();
                        tw.WriteLine("[type]");
                        tw.WriteLine("type=batch");
                        tw.WriteLine();
                        tw.WriteLine("[task0]");
                        tw.WriteLine("CmdGroup=3");
                        tw.WriteLine("Cmd=18");
                        tw.WriteLine("StorageMedia=2");
                        tw.WriteLine();
                        tw.Flush();
                        fileStream.Flush();

                        isCreateFile = true;
                    }
                }
            }
            catch
            {
                isCreateFile = false;
            }

            return isCreateFile;
        }

        /// <summary>
        /// 创建USB文件拷贝任务 4 1 SD卡
        /// </summary>
        /// <param name="file"></param>
        public static bool OnWriterUSBImportProgramToSDCardTask(string file, string playListXml, int storageMedia = 1)
        {
            // Writes a seven-task batch that copies the programs, lists and shared folders from
            // the USB mount to the SD card mount and names a play list; the sections are numbered
            // [task0] to [task6] in the order written. storageMedia defaults to 1. As in the timed
            // switch writer, the file is opened outside the try, so path errors throw rather than
            // return false.
            bool isCreateFile = false;

            FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite);

            TextWriter tw = new StreamWriter(fileStream);
            try
            {
                // The batch id is random in 0 to 99999998, seeded from the clock ticks.
                Random ran = new Random(unchecked((int)DateTime.Now.Ticks));
                int result = ran.Next(0, 99999999);

                tw.WriteLine("[id]");
                tw.WriteLine("id=" + result.ToString());
                tw.WriteLine();
                tw.WriteLine("[type]");
                tw.WriteLine("type=batch");
                tw.WriteLine();
                tw.WriteLine("[task0]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=3");
                tw.WriteLine();
                // Tasks 1 to 3 share CmdGroup 4 and Cmd 1 and differ only in source folder; all
                // three copy into the same folder on the card.
                tw.WriteLine("[task1]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/programs/");
                tw.WriteLine("TargetPath=/mnt/sd/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task2]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/lists/");
                tw.WriteLine("TargetPath=/mnt/sd/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task3]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/share/");
                tw.WriteLine("TargetPath=/mnt/sd/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task4]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=1");
                // Backslashes in the play list path become slashes and "/lists" is put in front.
                // Example: "\\week.xml" becomes "/lists/week.xml", while "week.xml" without a
                // leading separator gives "/listsweek.xml".
                tw.WriteLine("ListPath=/lists" + playListXml.Replace("\\", "/"));
                tw.WriteLine();
                // Apart from the play list path, the storage medium written here is the only value
                // the caller chooses.
                tw.WriteLine("[task5]");
                tw.WriteLine("CmdGroup=3");
                tw.WriteLine("Cmd=18");
                tw.WriteLine("StorageMedia=" + storageMedia);
                tw.WriteLine();
                tw.WriteLine("[task6]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=4");
                tw.WriteLine();

                tw.Flush();
                fileStream.Flush();

                isCreateFile = true;
            }
            catch
            {
                isCreateFile = false;
            }
            finally
            {
                tw.Close();
                tw.Dispose();
                fileStream.Close();
                fileStream.Dispose();
            }

            return isCreateFile;
        }

        /// <summary>
        /// 创建USB文件拷贝任务 2 3 eMMC控制器
        /// </summary>
        /// <param name="file"></param>
        public static bool OnWriterUSBImportProgramToEMMCTask(string file, string playListXml, int storageMedia = 3)
        {
            // Writes the same seven tasks as OnWriterUSBImportProgramToSDCardTask; the two differ
            // only in the target mount, here eMMC, and in storageMedia defaulting to 3.
            bool isCreateFile = false;

            FileStream fileStream = new FileStream(file, System.IO.FileMode.Create, FileAccess.ReadWrite);

            TextWriter tw = new StreamWriter(fileStream);
            try
            {
                Random ran = new Random(unchecked((int)DateTime.Now.Ticks));
                int result = ran.Next(0, 99999999);

                tw.WriteLine("[id]");
                tw.WriteLine("id=" + result.ToString());
                tw.WriteLine();
                tw.WriteLine("[type]");
                tw.WriteLine("type=batch");
                tw.WriteLine();
                tw.WriteLine("[task0]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=3");
                tw.WriteLine();
                tw.WriteLine("[task1]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/programs/");
                tw.WriteLine("TargetPath=/mnt/emmc/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task2]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/lists/");
                tw.WriteLine("TargetPath=/mnt/emmc/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task3]");
                tw.WriteLine("CmdGroup=4");
                tw.WriteLine("Cmd=1");
                tw.WriteLine("SourcePath=/mnt/usb1/onbonbx/share/");
                tw.WriteLine("TargetPath=/mnt/emmc/onbonbx/");
                tw.WriteLine();
                tw.WriteLine("[task4]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=1");
                // The play list path gets the same backslash conversion and "/lists" prefix as in
                // the SD card writer.
                tw.WriteLine("ListPath=/lists" + playListXml.Replace("\\", "/"));
                tw.WriteLine();
                tw.WriteLine("[task5]");
                tw.WriteLine("CmdGroup=3");
                tw.WriteLine("Cmd=18");
                tw.WriteLine("StorageMedia=" + storageMedia);
                tw.WriteLine();
                tw.WriteLine("[task6]");
                tw.WriteLine("CmdGroup=128");
                tw.WriteLine("Cmd=4");
                tw.WriteLine();

                tw.Flush();
                fileStream.Flush();

                isCreateFile = true;
            }
            catch
            {
                isCreateFile = false;
            }
            finally
            {
                tw.Close();
                tw.Dispose();
                fileStream.Close();
                fileStream.Dispose();
            }
            return isCreateFile;
        }

        /// <summary>
        /// 字符串 转 布尔值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool OnConvertStringToBool(string str)
        {
            // Accepts "1" or "true" in any letter case; "0", "false", "yes", an empty string and
            // null all give false. String.Compare orders null before any string, so null does not
            // throw.
            try
            {
                if (str == "1" || String.Compare(str, "true", true) == 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// 布尔值 转 字符串
        /// </summary>
        /// <param name="val"></param>
        /// <param name="isIntStr"></param>
        /// <returns></returns>
        public static string OnConvertBoolToString(bool val, bool isIntStr = true)
        {
            // isIntStr picks the form: true gives "1" or "0", false gives "true" or "false".
            // Example: OnConvertBoolToString(true, false) returns "true".
            return isIntStr ? val ? "1" : "0" : val ? "true" : "false";
        }

        /// <summary>
        /// 获取所有系统字体
        /// </summary>
        /// <returns>字体数组</returns>
        public static IList<SystemFontsInfo> OnGetSystemFontName()
        {
            // Builds the list of installed fonts offered in the editor and stores it in
            // GobalData.SystemFont, replacing any earlier list. Only TrueType fonts in a normal or
            // regular style are kept, with digital-7 admitted in any style and the YaHei families
            // left out. GobalData.LoadPCAllFonts equal to 1 is passed to the font scanner as a
            // flag.
            IList<SystemFontsInfo> fonts = new List<SystemFontsInfo>();
            SystemFontsUtils fontsUtil = new SystemFontsUtils();
            // The dictionary groups font entries under keys; every entry of every group is
            // examined, and type and style are compared ignoring case.
            Dictionary<string, List<IdentifiableFont>> fontDic = fontsUtil.GetFontFileDictionary("", GobalData.LoadPCAllFonts == 1);
            System.Drawing.Text.InstalledFontCollection fontscollect = new System.Drawing.Text.InstalledFontCollection();
            foreach (string key in fontDic.Keys)
            {
                foreach (IdentifiableFont identFont in fontDic[key])
                {
                    if (!identFont.FontType.Equals("truetype", StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }

                    // A non-regular style is kept only for the digital-7 family; the empty branch
                    // lets that family fall through to the next test.
                    if (!identFont.Style.Equals("normal", StringComparison.CurrentCultureIgnoreCase) && !identFont.Style.Equals("regular", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (identFont.FamilyName.Equals("digital-7", StringComparison.CurrentCultureIgnoreCase))
                        {

                        }
                        else continue;
                    }

                    // Any family named 微软雅黑 or containing "Microsoft YaHei" is skipped, so those
                    // faces never enter this list; OnGetSystemPathForFontName reaches YaHei
                    // through UtiltsHelper.FontName instead.
                    if (identFont.FamilyName.Equals("微软雅黑", StringComparison.CurrentCultureIgnoreCase) || identFont.FamilyName.Equals("Microsoft YaHei", StringComparison.CurrentCultureIgnoreCase) || identFont.FamilyName.Equals("Microsoft YaHei UI", StringComparison.CurrentCultureIgnoreCase) || identFont.FamilyName.Contains("Microsoft YaHei"))
                    {
                        continue;
                    }

                    var _fontinfo = new SystemFontsInfo();
                    _fontinfo.SysFont = identFont;
                    fonts.Add(_fontinfo);
                }
            }

            // Side effect: OnGetSystemPathForFontName reads this stored list and rebuilds it only
            // when it is null or empty.
            GobalData.SystemFont = fonts;

            return fonts;
        }

        /// <summary>
        /// 获取指定系统字体的路径
        /// </summary>
        /// <param name="fontName"></param>
        /// <returns></returns>
        public static SystemFontsInfo OnGetSystemPathForFontName(string fontName)
        {
            // Finds the stored font whose Chinese or Latin family name equals fontName, ignoring
            // case. When none matches it falls back to the YaHei lookup and then to the first
            // stored font, returning null only if both fail or an exception is caught. The stored
            // list is built on first use.
            SystemFontsInfo fontInfo = null;

            try
            {
                // An empty list is rebuilt; OnGetSystemFontName already assigns
                // GobalData.SystemFont itself, so this assignment stores the same list again.
                if (GobalData.SystemFont == null || GobalData.SystemFont.Count <= 0)
                {
                    GobalData.SystemFont = OnGetSystemFontName();
                }

                // The loop has no break, so when several fonts match, the last one in list order
                // wins.
                foreach (SystemFontsInfo model in GobalData.SystemFont)
                {
                    if (model.SysFont.FamilyChinesName.Equals(fontName, StringComparison.CurrentCultureIgnoreCase)
                        || model.SysFont.FamilyName.Equals(fontName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        fontInfo = model;
                    }
                }

                if (fontInfo == null)//字体不存在，则默认为微软雅黑
                {
                    // without YaHei either (a machine without the Windows fonts), the first installed font
                    fontInfo = UtiltsHelper.FontName(null, (int)GobalData.languageTypeEnum, "Microsoft YaHei") ?? (GobalData.SystemFont.Count > 0 ? GobalData.SystemFont[0] : null);
                }
            }
            catch (Exception er)
            {
                // Exceptions are only logged; the method then returns whatever match was found
                // before the failure, or null.
                logger.ErrorFormat("OnGetSystemPathForFontName >> ERROR>{0:s}", er.Message);
            }

            return fontInfo;
        }

        /// <summary>
        /// 获取支持字体
        /// </summary>
        /// <returns>字体数组</returns>
        public static IList<SystemFontsInfo> OnGetSupportFontLists(IList<SystemFontsInfo> fonts, int potocolType)
        {
            // Narrows fonts to a fixed set of families: TrueType, normal or regular style, and a
            // family name from the list in the condition below. Each kept font is wrapped in a new
            // SystemFontsInfo sharing the same SysFont object. A null list or an entry with a null
            // name or type throws and turns into a null result.
            try
            {
                IList<SystemFontsInfo> fontInfos = new List<SystemFontsInfo>();

                foreach (SystemFontsInfo systemFont in fonts)
                {
                    if (!systemFont.SysFont.FontType.Equals("truetype", StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }

                    // Unlike OnGetSystemFontName, no family is exempt from the style test here, so
                    // digital-7 in a non-regular style is dropped.
                    if (!systemFont.SysFont.Style.Equals("normal", StringComparison.CurrentCultureIgnoreCase) && !systemFont.SysFont.Style.Equals("regular", StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    else
                    {
                        // Family names are lowercased and then compared ignoring case, so "Arial"
                        // and "ARIAL" both pass; the Chinese family name is checked only against
                        // the one Chinese name written in the condition.
                        if (!((systemFont.SysFont.FamilyName.ToLower().Equals("simsun", StringComparison.CurrentCultureIgnoreCase) || systemFont.SysFont.FamilyChinesName.Equals("新宋体", StringComparison.CurrentCultureIgnoreCase))
                            || systemFont.SysFont.FamilyName.ToLower().Equals("simhei", StringComparison.CurrentCultureIgnoreCase) || systemFont.SysFont.FamilyName.ToLower().Equals("kaiti", StringComparison.CurrentCultureIgnoreCase)
                            || systemFont.SysFont.FamilyName.ToLower().Equals("arial", StringComparison.CurrentCultureIgnoreCase) || systemFont.SysFont.FamilyName.ToLower().Equals("georgia", StringComparison.CurrentCultureIgnoreCase)
                            || systemFont.SysFont.FamilyName.ToLower().Equals("tahoma", StringComparison.CurrentCultureIgnoreCase) || systemFont.SysFont.FamilyName.ToLower().Equals("times new roman", StringComparison.CurrentCultureIgnoreCase)
                            || systemFont.SysFont.FamilyName.ToLower().Equals("verdana", StringComparison.CurrentCultureIgnoreCase)))
                        {
                            continue;
                        }
                    }

                    // Kept fonts are wrapped in new info objects, so changes to the returned list
                    // do not change the list passed in, though both point at the same SysFont
                    // entries.
                    var _fontinfo = new SystemFontsInfo();
                    _fontinfo.SysFont = systemFont.SysFont;
                    fontInfos.Add(_fontinfo);
                }

                return fontInfos;
            }
            catch (Exception e)
            {
                // Any exception discards the partial list and returns null, so callers must handle
                // null as well as an empty list.
                return null;
            }
        }

        /// <summary>
        /// 大文件有效拷贝
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool OnCopyBigFile(string source, string target)
        {
            // Copies source to target in chunks, creating or truncating target, and returns false
            // instead of throwing on any I/O error. The source is opened with read sharing, so
            // other readers can still open it during the copy.
            try
            {
                using (FileStream fileReadStream = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (FileStream fileWriteStream = new FileStream(target, FileMode.Create))
                    {
                        // An 18 MiB buffer, 18 × 1024 × 1024 = 18,874,368 bytes, is allocated on
                        // every call; a read of 0 bytes means end of file and ends the loop.
                        byte[] bytes = new byte[18 * 1024 * 1024];
                        while (true)
                        {
                            int read = fileReadStream.Read(bytes, 0, bytes.Length);
                            if (read > 0)
                            {
                                fileWriteStream.Write(bytes, 0, read);
                                // Each chunk is flushed before the next read, so only one buffer's
                                // worth of data is held between reads.
                                fileWriteStream.Flush();
                            }
                            else
                            {
                                break;
                            }
                        }
                        fileWriteStream.Close();
                        fileWriteStream.Dispose();
                    }
                    fileReadStream.Close();
                    fileReadStream.Dispose();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取是否存在动态IP
        /// </summary>
        /// <param name="ybgroups"></param>
        /// <returns></returns>
        public static bool OnCheckExistsIPModeDHCP(GroupType[] ybgroups)
        {
            // Returns true as soon as any screen in any group has ip_mode 0; a null array or
            // groups without items give false.
            if (ybgroups == null)
                return false;

            for (int i = 0; i < ybgroups.Length; i++)
            {
                if (ybgroups[i].Items != null)
                {
                    for (int j = 0; j < ybgroups[i].Items.Count; j++)
                    {
                        ScreenType _screenPanel = ybgroups[i].Items[j];
                        if (_screenPanel.ip_mode == 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取是否存在静态IP
        /// </summary>
        /// <returns></returns>
        public static bool OnCheckExistsStaticIPMode(GroupType[] ybgroups)
        {
            // A screen counts when network_mode is 0 and ip_mode is anything other than 0; the
            // first such screen ends the search with true.
            if (ybgroups == null)
                return false;

            for (int i = 0; i < ybgroups.Length; i++)
            {
                if (ybgroups[i].Items != null)
                {
                    for (int j = 0; j < ybgroups[i].Items.Count; j++)
                    {
                        ScreenType _screenPanel = ybgroups[i].Items[j];
                        if (_screenPanel.network_mode == 0 && _screenPanel.ip_mode != 0)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 判断是否存在以服务器方式连接的屏幕
        /// </summary>
        /// <returns></returns>
        public static bool OnCheckExistsNetworkModeServer(GroupType[] ybgroups)
        {
            // Returns true as soon as any screen has network_mode 1; a null array or groups
            // without items give false.
            if (ybgroups == null)
                return false;

            for (int i = 0; i < ybgroups.Length; i++)
            {
                if (ybgroups[i].Items != null)
                {
                    for (int j = 0; j < ybgroups[i].Items.Count; j++)
                    {
                        ScreenType _screenPanel = ybgroups[i].Items[j];
                        if (_screenPanel.network_mode == 1)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 判断是否和区域有交叉
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        public static bool OnCheckAreaOverLapInfo(Control controller, Control ctrl)
        {
            // Tests whether ctrl overlaps any sibling in controller, leaving labels out of both
            // the count and the comparison. Rectangles come from Location plus Width and Height,
            // all in the parent's coordinates.
            int _totalCount = 0;
            foreach (Control control in controller.Controls)
            {
                if (!(control is Label))
                {
                    _totalCount++;
                }
            }

            // With a single non-label child the answer is false without comparing, which covers
            // ctrl being that only child.
            if (_totalCount == 1) return false;

            // ctrl's right and bottom edges are computed once and reused for every sibling.
            int ctrl_x = ctrl.Location.X;
            int ctrl_y = ctrl.Location.Y;
            int ctrl_right = ctrl_x + ctrl.Width;
            int ctrl_bottom = ctrl_y + ctrl.Height;

            foreach (Control control in controller.Controls)
            {
                if (!(control is Label))
                {
                    if (control != ctrl)
                    {
                        int _x = control.Location.X;
                        int _y = control.Location.Y;
                        int _right = _x + control.Width;
                        int _bottom = _y + control.Height;

                        // The first four tests ask whether a corner of ctrl lies inside the
                        // sibling, the next four whether a corner of the sibling lies inside ctrl.
                        // Bounds are inclusive, so touching edges count: ctrl at (0,0) and 10 wide
                        // beside a sibling of the same height at (10,0) gives ctrl_right = 10 >=
                        // _x = 10, which returns true.
                        if ((((ctrl_x >= _x) && (ctrl_x <= _right)) && ((ctrl_y >= _y) && (ctrl_y <= _bottom))))
                        {
                            return true;
                        }

                        if ((((ctrl_right >= _x) && (ctrl_right <= _right)) && ((ctrl_y >= _y) && (ctrl_y <= _bottom))))
                        {
                            return true;
                        }

                        if ((((ctrl_right >= _x) && (ctrl_right <= _right)) && ((ctrl_bottom >= _y) && (ctrl_bottom <= _bottom))))
                        {
                            return true;
                        }

                        if ((((ctrl_x >= _x) && (ctrl_x <= _right)) && ((ctrl_bottom >= _y) && (ctrl_bottom <= _bottom))))
                        {
                            return true;
                        }

                        if ((((_x >= ctrl_x) && (_x <= ctrl_right)) && ((_y >= ctrl_y) && (_y <= ctrl_bottom))))
                        {
                            return true;
                        }

                        if ((((_right >= ctrl_x) && (_right <= ctrl_right)) && ((_y >= ctrl_y) && (_y <= ctrl_bottom))))
                        {
                            return true;
                        }

                        if ((((_right >= ctrl_x) && (_right <= ctrl_right)) && ((_bottom >= ctrl_y) && (_bottom <= ctrl_bottom))))
                        {
                            return true;
                        }

                        if ((((_x >= ctrl_x) && (_x <= ctrl_right)) && ((_bottom >= ctrl_y) && (_bottom <= ctrl_bottom))))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 创建传感器临时下载材质文件
        /// </summary>
        /// <param name="sensorpanel">传感器对象</param>
        /// <param name="matrixfile">点阵文件</param>
        /// <param name="bgfile">背景文件</param>
        public static void OnSensorPanelWriterMaterialFile(SensorType sensorpanel, string matrixfile, string bgfile)
        {
            // Builds the binary glyph file for a sensor panel: every digit, '.', '+', '-' and one
            // unit symbol are rendered twice, once in normal_color and once in threshold_color,
            // and laid out after a header and an offset table. That block, MaterialInfo, is CRC-16
            // checked and written behind a mark byte, five zero bytes and the CRC. A scratch file
            // beside matrixfile is passed to the renderer and deleted at the end. Errors are only
            // logged, so the caller gets no failure signal.
            try
            {
                var fiMatrixName = matrixfile;
                using (FileStream matrixFileStream = new FileStream(fiMatrixName, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The scratch file takes the panel's unique_identifier with a .tmp extension,
                    // in the folder of matrixfile.
                    var tempfile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(matrixfile), sensorpanel.unique_identifier + ".tmp");

                    using (FileStream bgFileStream = new FileStream(tempfile, FileMode.Create, FileAccess.ReadWrite))
                    {

                        long lengthtotal = 0;

                        // mark, info_length and reserved_j form the outer prefix written last;
                        // reserved_j is replaced by the CRC once MaterialInfo is complete, and
                        // info_length stays five zero bytes.
                        byte[] mark = new byte[1];
                        mark[0] = 0xe4;

                        byte[] info_length = new byte[5];

                        byte[] reserved_j = new byte[2];
                        lengthtotal += 2;

                        byte[] header = new byte[4];
                        // password is the 16-bit value 1; like every BitConverter field here it
                        // follows the machine's byte order.
                        byte[] password = BitConverter.GetBytes((short)1);
                        // The renderer supplies the glyph sizes: X and Y become unit_width and
                        // unit_height, Width and Height the actual width and height.
                        var fontRct = GobalData.PreviewMethod.OnGetSensorPanelFontUnitMaxtriInfo(bgfile, sensorpanel);
                        byte[] unit_width = BitConverter.GetBytes(fontRct.X);
                        byte[] unit_height = BitConverter.GetBytes(fontRct.Y);
                        // Italic text gets five extra units of actual width. Example: a width of
                        // 12 is stored as 17.
                        byte[] unit_actual_width = BitConverter.GetBytes(sensorpanel.font_italic == 1 ? (fontRct.Width + 5) : fontRct.Width);
                        byte[] unit_actual_height = BitConverter.GetBytes(fontRct.Height);

                        // These four single-byte settings are packed later, in the order declared,
                        // as font_cfg.
                        byte unit_type = 0;
                        byte unit_line_rommber = 1;
                        byte unit_space = 0;
                        byte unit_threshold_mode = 0;

                        // The threshold field is always zero: Int16.Parse("0") is 0, and GetBytes
                        // of a short gives two bytes.
                        byte[] thr_byte = BitConverter.GetBytes(Int16.Parse("0"));

                        byte[] reserved_length = new byte[4];

                        byte[] unit_cnt = BitConverter.GetBytes((short)1);

                        // total_header_len sums the prefix fields, the unit sizes, four bytes for
                        // font_cfg, and the threshold, reserved, count and four more bytes; it
                        // becomes the starting lengthtotal.
                        int total_header_len = mark.Length + info_length.Length + reserved_j.Length + header.Length + password.Length;
                        total_header_len += unit_width.Length + unit_height.Length + unit_actual_width.Length + unit_actual_height.Length;
                        total_header_len += 4;
                        total_header_len += thr_byte.Length + reserved_length.Length + unit_cnt.Length + 4; ;

                        lengthtotal = total_header_len;
                        // The information length leaves out 12 bytes, which is mark, info_length,
                        // reserved_j and header together: 1 + 5 + 2 + 4 = 12.
                        byte[] _information_length = BitConverter.GetBytes(total_header_len - 12);

                        byte[] reserved_i = new byte[4];

                        // A header size of 0x1c and a zero unit number come just before
                        // data_length and the offset table.
                        byte[] _header_size = BitConverter.GetBytes((short)0x1c);

                        byte[] font_unit_num = BitConverter.GetBytes(0x0);

                        lengthtotal = lengthtotal + _information_length.Length + reserved_i.Length;

                        // _cnt starts at 2 + 4 + 0x70 = 118: the header size field, the unit
                        // number and 0x70 = 112 bytes for offsets. From here on _cnt is a running
                        // offset, and data_length keeps the starting value 118.
                        var _cnt = _header_size.Length + font_unit_num.Length;
                        _cnt = _cnt + (0x70);

                        lengthtotal = lengthtotal + _cnt;

                        byte[] data_length = BitConverter.GetBytes(_cnt);


                        // Each call renders one string in the given colour, passing the scratch
                        // stream, and returns its bytes; a multi-character unit such as "%RH" or
                        // "ug/m3" comes back as a single block. Every unit symbol is rendered even
                        // though only one of them is stored.
                        byte[] chr_0 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "0", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_1 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "1", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_2 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "2", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_3 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "3", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_4 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "4", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_5 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "5", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_6 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "6", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_7 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "7", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_8 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "8", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_9 = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "9", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_comma = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, ".", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_plus = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "+", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_minus = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "-", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_C = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "℃", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_F = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "℉", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_percent = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "%RH", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_dB = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "dB", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_nit = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "nit", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_cm = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "cm", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_m = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "m", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_ugm = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "ug/m3", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_ms = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "m/s", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_kpa = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "kpa", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));
                        byte[] chr_space = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, " ", GlobalHelper.OnConvertStringToColor(sensorpanel.normal_color));

                        // The same strings rendered in threshold_color make the second set, stored
                        // after the first.
                        byte[] chr_0t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "0", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_1t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "1", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_2t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "2", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_3t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "3", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_4t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "4", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_5t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "5", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_6t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "6", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_7t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "7", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_8t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "8", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_9t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "9", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_comma_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, ".", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_plus_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "+", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_minus_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "-", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_C_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "℃", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_F_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "℉", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_percent_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "%RH", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_dB_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "dB", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_nit_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "nit", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_cm_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "cm", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_m_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "m", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_ugm_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "ug/m3", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_ms_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "m/s", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_kpa_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, "kpa", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));
                        byte[] chr_space_t = GobalData.PreviewMethod.OnGetSensorFontModelMaxtriInfo(bgFileStream, sensorpanel, " ", GlobalHelper.OnConvertStringToColor(sensorpanel.threshold_color));


                        // Each base value is the running offset after adding that glyph's length,
                        // so it marks where the glyph ends. Example: with 40-byte glyphs,
                        // base_chr_0 is 118 + 40 = 158 and base_chr_1 is 198.
                        _cnt += chr_0.Length;
                        byte[] base_chr_0 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_1.Length;
                        byte[] base_chr_1 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_2.Length;
                        byte[] base_chr_2 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_3.Length;
                        byte[] base_chr_3 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_4.Length;
                        byte[] base_chr_4 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_5.Length;
                        byte[] base_chr_5 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_6.Length;
                        byte[] base_chr_6 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_7.Length;
                        byte[] base_chr_7 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_8.Length;
                        byte[] base_chr_8 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_9.Length;
                        byte[] base_chr_9 = BitConverter.GetBytes(_cnt);

                        _cnt += chr_comma.Length;
                        byte[] base_chr_comma = BitConverter.GetBytes(_cnt);

                        _cnt += chr_plus.Length;
                        byte[] base_chr_plus = BitConverter.GetBytes(_cnt);

                        _cnt += chr_minus.Length;
                        byte[] base_chr_minus = BitConverter.GetBytes(_cnt);

                        // Only one unit glyph joins the offsets, chosen by physicalType and, for
                        // temperature, by unitType: 0 gives ℃, 1 gives ℉, other values a blank.
                        // Types 4 and 8 also use a blank. A physicalType outside 0 to 11 adds no
                        // unit glyph and leaves base_chr_C empty, so nothing is written for it.
                        byte[] base_chr_C = new byte[0];
                        if (sensorpanel.physicalType == 0) //温度
                        {
                            if (sensorpanel.unitType == 0)
                            {
                                _cnt += chr_C.Length;
                                base_chr_C = BitConverter.GetBytes(_cnt);
                            }
                            else if (sensorpanel.unitType == 1)
                            {
                                _cnt += chr_F.Length;
                                base_chr_C = BitConverter.GetBytes(_cnt);
                            }
                            else
                            {
                                _cnt += chr_space.Length;
                                base_chr_C = BitConverter.GetBytes(_cnt);
                            }

                        }
                        else if (sensorpanel.physicalType == 1)//湿度
                        {
                            _cnt += chr_percent.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 2)//噪声
                        {
                            _cnt += chr_dB.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 3)//光照
                        {
                            _cnt += chr_nit.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 4 || sensorpanel.physicalType == 8)//气压
                        {
                            _cnt += chr_space.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 5)//雨量
                        {
                            _cnt += chr_cm.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 6)//能见度
                        {
                            _cnt += chr_m.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 7)//风速
                        {
                            _cnt += chr_ms.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 9)//气压
                        {
                            _cnt += chr_kpa.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 10 || sensorpanel.physicalType == 11)//PM2.5 PM10
                        {
                            _cnt += chr_ugm.Length;
                            base_chr_C = BitConverter.GetBytes(_cnt);
                        }


                        //阈值
                        _cnt += chr_0t.Length;
                        // The threshold offsets continue the same running total from where the
                        // normal set ended.
                        byte[] base_chr_0t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_1t.Length;
                        byte[] base_chr_1t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_2t.Length;
                        byte[] base_chr_2t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_3t.Length;
                        byte[] base_chr_3t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_4t.Length;
                        byte[] base_chr_4t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_5t.Length;
                        byte[] base_chr_5t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_6t.Length;
                        byte[] base_chr_6t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_7t.Length;
                        byte[] base_chr_7t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_8t.Length;
                        byte[] base_chr_8t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_9t.Length;
                        byte[] base_chr_9t = BitConverter.GetBytes(_cnt);

                        _cnt += chr_comma_t.Length;
                        byte[] base_chr_commat = BitConverter.GetBytes(_cnt);

                        _cnt += chr_plus_t.Length;
                        byte[] base_chr_plust = BitConverter.GetBytes(_cnt);

                        _cnt += chr_minus_t.Length;
                        byte[] base_chr_minust = BitConverter.GetBytes(_cnt);

                        // The threshold unit uses the same choice of glyph as the normal unit.
                        byte[] base_chr_Ct = new byte[0];
                        if (sensorpanel.physicalType == 0) //温度
                        {
                            if (sensorpanel.unitType == 0)
                            {
                                _cnt += chr_C_t.Length;
                                base_chr_Ct = BitConverter.GetBytes(_cnt);
                            }
                            else if (sensorpanel.unitType == 1)
                            {
                                _cnt += chr_F_t.Length;
                                base_chr_Ct = BitConverter.GetBytes(_cnt);
                            }
                            else
                            {
                                _cnt += chr_space_t.Length;
                                base_chr_Ct = BitConverter.GetBytes(_cnt);
                            }

                        }
                        else if (sensorpanel.physicalType == 1)//湿度
                        {
                            _cnt += chr_percent_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 2)//噪声
                        {
                            _cnt += chr_dB_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 3)//光照
                        {
                            _cnt += chr_nit_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 4 || sensorpanel.physicalType == 8)//气压
                        {
                            _cnt += chr_space_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 5)//雨量
                        {
                            _cnt += chr_cm_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 6)//能见度
                        {
                            _cnt += chr_m_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 7)//风速
                        {
                            _cnt += chr_ms_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 9)//气压
                        {
                            _cnt += chr_kpa_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }
                        else if (sensorpanel.physicalType == 10 || sensorpanel.physicalType == 11)//PM2.5 PM10
                        {
                            _cnt += chr_ugm_t.Length;
                            base_chr_Ct = BitConverter.GetBytes(_cnt);
                        }

                        // reserved_i is overwritten with the final running offset, the end of all
                        // glyph data counted from the starting 118.
                        reserved_i = BitConverter.GetBytes(_cnt);

                        // Subtracting the 118 start avoids counting the header size, unit number
                        // and table twice, since lengthtotal already added _cnt once while it was
                        // 118. The result sizes MaterialInfo.
                        lengthtotal = lengthtotal + _cnt - _header_size.Length - font_unit_num.Length - (0x70);

                        // 计算Header
                        byte[] MaterialInfo = new byte[lengthtotal];

                        // headernum is the write position; every SetDataBuffer call is followed by
                        // advancing it by the bytes just written, so the order of calls below is
                        // the byte layout.
                        int headernum = 0;

                        // The first four bytes hold MaterialInfo's length minus those four bytes.
                        var base_totalsize = BitConverter.GetBytes(MaterialInfo.Length - 4);
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_totalsize);
                        headernum += base_totalsize.Length;


                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, password);
                        headernum += password.Length;

                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, unit_width);
                        headernum += unit_width.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, unit_height);
                        headernum += unit_height.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, unit_actual_width);
                        headernum += unit_actual_width.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, unit_actual_height);
                        headernum += unit_actual_height.Length;

                        // The four single-byte settings are written as one block in their declared
                        // order.
                        byte[] font_cfg = new byte[] { unit_type, unit_line_rommber, unit_space, unit_threshold_mode };
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, font_cfg);
                        headernum += font_cfg.Length;

                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, thr_byte);
                        headernum += thr_byte.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, reserved_length);
                        headernum += reserved_length.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, unit_cnt);
                        headernum += unit_cnt.Length;
                        // _information_length and the final offset in reserved_i follow the count;
                        // the header size, the unit number and data_length come next.
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, _information_length);
                        headernum += _information_length.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, reserved_i);
                        headernum += reserved_i.Length;

                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, _header_size);
                        headernum += _header_size.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, font_unit_num);
                        headernum += font_unit_num.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, data_length);
                        headernum += data_length.Length;

                        // Offset table: the normal set's base values from digit 0 to '-', then the
                        // chosen unit's base, then the threshold set's base values from digit 0 to
                        // '-'.
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_0);
                        headernum += base_chr_0.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_1);
                        headernum += base_chr_1.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_2);
                        headernum += base_chr_2.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_3);
                        headernum += base_chr_3.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_4);
                        headernum += base_chr_4.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_5);
                        headernum += base_chr_5.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_6);
                        headernum += base_chr_6.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_7);
                        headernum += base_chr_7.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_8);
                        headernum += base_chr_8.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_9);
                        headernum += base_chr_9.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_comma);
                        headernum += base_chr_comma.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_plus);
                        headernum += base_chr_plus.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_minus);
                        headernum += base_chr_minus.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_C);
                        headernum += base_chr_C.Length;

                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_0t);
                        headernum += base_chr_0t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_1t);
                        headernum += base_chr_1t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_2t);
                        headernum += base_chr_2t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_3t);
                        headernum += base_chr_3t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_4t);
                        headernum += base_chr_4t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_5t);
                        headernum += base_chr_5t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_6t);
                        headernum += base_chr_6t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_7t);
                        headernum += base_chr_7t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_8t);
                        headernum += base_chr_8t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_9t);
                        headernum += base_chr_9t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_commat);
                        headernum += base_chr_commat.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_plust);
                        headernum += base_chr_plust.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, base_chr_minust);
                        headernum += base_chr_minust.Length;

                        //数据
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_0);
                        // Glyph data follows the table in the order the offsets were summed:
                        // digits, '.', '+', '-', then the unit glyph.
                        headernum += chr_0.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_1);
                        headernum += chr_1.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_2);
                        headernum += chr_2.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_3);
                        headernum += chr_3.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_4);
                        headernum += chr_4.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_5);
                        headernum += chr_5.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_6);
                        headernum += chr_6.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_7);
                        headernum += chr_7.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_8);
                        headernum += chr_8.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_9);
                        headernum += chr_9.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_comma);
                        headernum += chr_comma.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_plus);
                        headernum += chr_plus.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_minus);
                        headernum += chr_minus.Length;
                        // The unit glyph here must be picked with the same tests as base_chr_C
                        // above, or the stored offsets no longer match the data.
                        if (sensorpanel.physicalType == 0)
                        {
                            if (sensorpanel.unitType == 0)
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_C);
                                headernum += chr_C.Length;
                            }
                            else if (sensorpanel.unitType == 1)
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_F);
                                headernum += chr_F.Length;
                            }
                            else
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_space);
                                headernum += chr_space.Length;
                            }
                        }
                        else if (sensorpanel.physicalType == 1)//湿度
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_percent);
                            headernum += chr_percent.Length;
                        }
                        else if (sensorpanel.physicalType == 2)//噪声
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_dB);
                            headernum += chr_dB.Length;
                        }
                        else if (sensorpanel.physicalType == 3)//光照
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_nit);
                            headernum += chr_nit.Length;
                        }
                        else if (sensorpanel.physicalType == 4 || sensorpanel.physicalType == 8)//气压
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_space);
                            headernum += chr_space.Length;
                        }
                        else if (sensorpanel.physicalType == 5)//雨量
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_cm);
                            headernum += chr_cm.Length;
                        }
                        else if (sensorpanel.physicalType == 6)//能见度
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_m);
                            headernum += chr_m.Length;
                        }
                        else if (sensorpanel.physicalType == 7)//风速
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_ms);
                            headernum += chr_ms.Length;
                        }
                        else if (sensorpanel.physicalType == 9)//气压
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_kpa);
                            headernum += chr_kpa.Length;
                        }
                        else if (sensorpanel.physicalType == 10 || sensorpanel.physicalType == 11)//PM2.5 PM10
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_ugm);
                            headernum += chr_ugm.Length;
                        }
                        //阈值
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_0t);
                        // The threshold glyphs follow in the same order, ending with the threshold
                        // unit picked by the same tests.
                        headernum += chr_0t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_1t);
                        headernum += chr_1t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_2t);
                        headernum += chr_2t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_3t);
                        headernum += chr_3t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_4t);
                        headernum += chr_4t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_5t);
                        headernum += chr_5t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_6t);
                        headernum += chr_6t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_7t);
                        headernum += chr_7t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_8t);
                        headernum += chr_8t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_9t);
                        headernum += chr_9t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_comma_t);
                        headernum += chr_comma_t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_plus_t);
                        headernum += chr_plus_t.Length;
                        MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_minus_t);
                        headernum += chr_minus_t.Length;
                        if (sensorpanel.physicalType == 0)
                        {
                            if (sensorpanel.unitType == 0)
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_C_t);
                                headernum += chr_C_t.Length;
                            }
                            else if (sensorpanel.unitType == 1)
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_F_t);
                                headernum += chr_F_t.Length;
                            }
                            else
                            {
                                MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_space_t);
                                headernum += chr_space_t.Length;
                            }
                        }
                        else if (sensorpanel.physicalType == 1)//湿度
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_percent_t);
                            headernum += chr_percent_t.Length;
                        }
                        else if (sensorpanel.physicalType == 2)//噪声
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_dB_t);
                            headernum += chr_dB_t.Length;
                        }
                        else if (sensorpanel.physicalType == 3)//光照
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_nit_t);
                            headernum += chr_nit_t.Length;
                        }
                        else if (sensorpanel.physicalType == 4 || sensorpanel.physicalType == 8)//气压
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_space_t);
                            headernum += chr_space_t.Length;
                        }
                        else if (sensorpanel.physicalType == 5)//雨量
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_cm_t);
                            headernum += chr_cm_t.Length;
                        }
                        else if (sensorpanel.physicalType == 6)//能见度
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_m_t);
                            headernum += chr_m_t.Length;
                        }
                        else if (sensorpanel.physicalType == 7)//风速
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_ms_t);
                            headernum += chr_ms_t.Length;
                        }
                        else if (sensorpanel.physicalType == 9)//气压
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_kpa_t);
                            headernum += chr_kpa_t.Length;
                        }
                        else if (sensorpanel.physicalType == 10 || sensorpanel.physicalType == 11)//PM2.5 PM10
                        {
                            MaterialInfo = SetDataBuffer(ref MaterialInfo, headernum, chr_ugm_t);
                            headernum += chr_ugm_t.Length;
                        }

                        // The CRC-16 covers MaterialInfo only, not the mark, the zero bytes or the
                        // CRC field itself.
                        UInt16 _crc = 0;
                        CRC.CRC_16(MaterialInfo, out _crc);

                        // GetBytes of the UInt16 CRC gives two bytes, filling the two reserved for
                        // it.
                        reserved_j = BitConverter.GetBytes(_crc);

                        // The written file is an 8-byte prefix, 1 + 5 + 2, followed by
                        // MaterialInfo.
                        total_header_len = mark.Length + info_length.Length + reserved_j.Length + MaterialInfo.Length;
                        byte[] MaterialInfoData = new byte[total_header_len];

                        headernum = 0;
                        MaterialInfoData = SetDataBuffer(ref MaterialInfoData, headernum, mark);
                        headernum += mark.Length;
                        MaterialInfoData = SetDataBuffer(ref MaterialInfoData, headernum, info_length);
                        headernum += info_length.Length;
                        MaterialInfoData = SetDataBuffer(ref MaterialInfoData, headernum, reserved_j);
                        headernum += reserved_j.Length;
                        MaterialInfoData = SetDataBuffer(ref MaterialInfoData, headernum, MaterialInfo);
                        headernum += MaterialInfo.Length;

                        // The whole buffer is written in one call; the explicit Close and Dispose
                        // calls repeat what the using blocks do, and the scratch stream is closed
                        // first so its file can be deleted.
                        matrixFileStream.Write(MaterialInfoData, 0, total_header_len);
                        matrixFileStream.Flush();

                        matrixFileStream.Close();
                        matrixFileStream.Dispose();

                        bgFileStream.Close();
                        bgFileStream.Dispose();

                        if (File.Exists(tempfile))
                        {
                            File.Delete(tempfile);
                        }
                    }
                }
            }
            catch (Exception ero)
            {
                // Any failure, from rendering to writing, is logged and swallowed; matrixfile may
                // already exist empty, since FileMode.Create made it at the start.
                logger.ErrorFormat("OnSensorPanelWriterMaterialFile >> ERROR>{0:s}", ero.Message);
            }
        }

        /// <summary>
        /// 将图文框或水流灯或逐字控件 分解为单独的bmp图片
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="folderPath"></param>
        /// <returns>返回所有单独的image控件列表</returns>
        public static List<PictureUnitType> OnGetSubtitleBmp(PictureType pt, string folderPath)
        {
            // Expands each text item of a picture panel into page images saved in folderPath and
            // returns one new picture unit per page. Only .txf, .txs and .grd files are expanded;
            // other items add nothing. Each source item is changed in place: its order is set and
            // a path that does not exist is prefixed with GobalData.ProjectPath. On any exception
            // it logs at info level and returns null, discarding pages already listed.
            List<PictureUnitType> PictureUnitList = new List<PictureUnitType>();

            try
            {
                // orderIndex counts source items, one per item whatever its type.
                int orderIndex = 0;
                foreach (PictureUnitType pictureUnitType in pt.Items)
                {
                    Bitmap bmp = null;

                    //设置分解后的单个图片file_order属性
                    pictureUnitType.order = orderIndex;

                    //判断文件路径是否存在
                    if (!System.IO.File.Exists(pictureUnitType.file_path))
                    {//不存在取最后取一个目录
                        // A path that does not exist as given is treated as project-relative and
                        // rewritten on the source item itself, so the caller's object keeps the
                        // prefixed path.
                        pictureUnitType.file_path = GobalData.ProjectPath + pictureUnitType.file_path;
                    }

                    orderIndex = orderIndex + 1;
                    String extension = System.IO.Path.GetExtension(pictureUnitType.file_path);
                    String fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(pictureUnitType.file_path);

                    // The font comes from the panel: bold, italic and underline flags equal to 1
                    // add those styles, and a size of 0 becomes 26. A family that cannot be
                    // created throws and ends the whole call with null.
                    FontFamily fontFamily = new FontFamily(pt.font);
                    FontStyle fontStyle = FontStyle.Regular;
                    if (pt.font_bold == 1)//粗体
                        fontStyle = fontStyle | FontStyle.Bold;

                    if (pt.font_italic == 1)//斜体
                        fontStyle = fontStyle | FontStyle.Italic;

                    if (pt.font_underline == 1)//下划线
                        fontStyle = fontStyle | FontStyle.Underline;

                    Font font_ = new Font(fontFamily, pt.font_size == 0 ? 26 : pt.font_size, fontStyle);

                    Color font_color = GlobalHelper.OnConvertStringToColor(pt.font_color);
                    // Text is read with Encoding.Default; an unreadable file gives an empty string
                    // rather than an error.
                    String sontent = OnReadTextFile(pictureUnitType.file_path, System.Text.Encoding.Default);
                    if (extension == ".txf" || extension == ".txs" || extension == ".grd")
                    {
                        int charset = 0;
                        int bkmode = 0;
                        string charset_mode = "";

                        // The extension sets the name tag and background mode: .txs always uses a
                        // transparent background and PNG, while .txf and .grd do so only when
                        // window_type and bg_transparency are both 1, and otherwise use BMP.
                        if (extension == ".txf")
                        {
                            charset = 1;
                            if (pt.window_type == 1 && pt.bg_transparency == 1)
                                bkmode = 1;
                            else
                                bkmode = 0;
                            charset_mode += ".txf-";
                        }
                        else if (extension == ".txs")
                        {
                            charset = 0;
                            bkmode = 1;
                            charset_mode += ".txs-";
                        }
                        else if (extension == ".grd")
                        {
                            charset = 2;
                            if (pt.window_type == 1 && pt.bg_transparency == 1)
                                bkmode = 1;
                            else
                                bkmode = 0;
                            charset_mode += ".grd-";
                        }

                        // For display effects 46 and 47, text with charset 0, which only .txs
                        // sets, gets blank_num spaces from the default settings appended before
                        // measuring.
                        if (pictureUnitType.display_effects >= 46 && pictureUnitType.display_effects <= 47)//水流灯
                        {
                            if (charset == 0)
                            {
                                for (int x = 0; x < GobalData.pictureUnitDefaultValueSettings.blank_num; x++)
                                {
                                    sontent += " ";
                                }
                            }
                        }

                        // The canvas is at least the panel width and widens to the measured text;
                        // its height is the measured text height, whatever the panel height is.
                        int yb_w = pt.w;
                        int yb_h = pt.h;

                        Size stringSize = TextRenderer.MeasureText(sontent, font_);
                        if (stringSize.Width > yb_w)
                            yb_w = stringSize.Width;

                        yb_h = stringSize.Height;

                        bmp = new System.Drawing.Bitmap(yb_w, yb_h);
                        Graphics g = Graphics.FromImage(bmp);
                        Pen p = new Pen(font_color);

                        // Text is drawn in the panel-sized rectangle at the canvas origin;
                        // NoPadding removes the side margins TextRenderer otherwise adds.
                        TextRenderer.DrawText(g, sontent, font_, new Rectangle(0, 0, pt.w, pt.h), font_color, TextFormatFlags.NoPadding);

                        g.Dispose(); g = null;

                        // SplitImage receives the height before the width; the number of pieces it
                        // returns decides how many page files and units are produced.
                        IList<Bitmap> subtitleBmps = GobalData.ImgUtils.SplitImage(bmp, pt.h, pt.w);
                        for (int ixy = 0; ixy < subtitleBmps.Count; ixy++)
                        {
                            // Page files are named from the source name, the extension tag and a
                            // page number starting at 1. Example: page 2 of news.txf with an
                            // opaque background becomes "news.txf-2.bmp" in folderPath.
                            String tempPath = folderPath + "/" + fileNameWithoutExtension + charset_mode + (ixy + 1) + (bkmode == 0 ? ".bmp" : ".png");
                            bmp.Save((folderPath + "/" + fileNameWithoutExtension + charset_mode + (ixy + 1) + (bkmode == 0 ? ".bmp" : ".png")).Replace('\\', System.IO.Path.DirectorySeparatorChar), bkmode == 0 ? ImageFormat.Bmp : ImageFormat.Png);

                            // Each page unit copies the source's effect, speeds, file and stay
                            // time, gets a fresh identifier, and takes order = source order + page
                            // index.
                            PictureUnitType unitType_temp = new PictureUnitType();

                            unitType_temp.display_effects = pictureUnitType.display_effects;
                            unitType_temp.display_speed = pictureUnitType.display_speed;
                            unitType_temp.@file = pictureUnitType.@file;
                            unitType_temp.file_path = tempPath;
                            unitType_temp.order = pictureUnitType.order + ixy;
                            unitType_temp.pixel_speed = pictureUnitType.pixel_speed;
                            unitType_temp.stay_time = pictureUnitType.stay_time;
                            unitType_temp.unique_identifier = GlobalHelper.OnCreateGuid();

                            // file_type records the saved format: 2 for BMP pages, 0 for PNG
                            // pages.
                            unitType_temp.file_type = bkmode == 0 ? 2 : 0;
                            PictureUnitList.Add(unitType_temp);
                        }
                    }
                }

                return PictureUnitList;
            }
            catch (Exception e)
            {
                logger.InfoFormat("OnGetSubtitleBmp >> ERROR>{0:s}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies data into buffer starting at offset and returns the same array, so the sensor
        /// writer's reassignments keep the same buffer. Writing past the end throws
        /// IndexOutOfRangeException, which the sensor writer catches and logs.
        /// </summary>
        private static byte[] SetDataBuffer(ref byte[] buffer, int offset, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                buffer[offset + i] = data[i];
            }
            return buffer;
        }

        /// <summary>
        /// 读取文本文件
        /// </summary>
        /// <param name="textPath"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string OnReadTextFile(string textPath, System.Text.Encoding encoding)
        {
            // Reads the whole file with the given encoding; any failure returns "", so callers
            // cannot tell a missing file from an empty one.
            try
            {
                string fileContent = File.ReadAllText(textPath, encoding);
                return fileContent;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// 将秒  转化为  时分秒
        /// </summary>
        /// <param name="time">秒</param>
        /// <returns></returns>
        public static string OnFormatLongToTimeStr(int time)
        {
            // Formats a count of seconds as HH:MM:SS with two-digit fields. Example: 3661 gives 61
            // minutes and 1 second, then 1 hour and 1 minute, so "01:01:01". Hours are not capped,
            // so 360000 seconds gives "100:00:00".
            int hour = 00, minute = 00, second = 00;

            second = time;
            if (second > 60)
            {
                minute = second / 60;
                second %= 60;
            }
            if (minute > 60)
            {
                hour = minute / 60;
                minute %= 60;
            }

            if (second == 60)
            {
                second = 59;
            }
            if (minute == 60)
            {
                minute = 59;
            }

            return string.Format("{0:00}", hour) + ":" + string.Format("{0:00}", minute) + ":" + string.Format("{0:00}", second);
        }

        /// <summary>
        /// Chooses the address and port for talking to a screen given as a ScreenNode or
        /// ScreenType. It first sets the screen's protocol version and ports from its device type,
        /// then prefers a cached address, and for server-mode screens uses the port registered for
        /// the screen. Otherwise it compares the screen's addresses with the PC's adapters, probes
        /// candidates with net_getcode, and may ask the screen to move onto the PC's subnet. It
        /// returns false only for a server-mode screen with no registered port, a broadcast reply
        /// matching a screen already in the tree, more than one broadcast reply, or a caught
        /// exception; every other path returns true.
        /// </summary>
        public static bool OnGetMainIPPort(object obj, out string mainIP, out int mainPort, bool isRestart = false, bool isGetParameter = false, bool isSetIP = false)
        {
            ScreenType screen = null;
            // Any other object type makes the cast throw, and a null obj fails on the first
            // property read; both happen before the try and reach the caller.
            if (obj is ScreenNode)
                screen = ((ScreenNode)obj).Obj;
            else
                screen = (ScreenType)obj;

            bool isUseP2P = false;

            // Initial choice by wifi_connection: 2 picks ap_wifi_ip, 1 picks wifi_ip, anything
            // else ip. The cached lookup inside the lock later overwrites this choice.
            if (screen.wifi_connection == 2)
                mainIP = screen.ap_wifi_ip;
            else if (screen.wifi_connection == 1)
                mainIP = screen.wifi_ip;
            else mainIP = screen.ip;

            // The three configured addresses are kept as fallbacks for the probe chains below.
            string _oldIP = screen.ip;
            string _apWifiIP = screen.ap_wifi_ip;
            string _wifiIP = screen.wifi_ip;

            // Device types 0x2058 to 0xA710 use the second protocol generation with the configured
            // TCP port and UDP port 10001; others use version 1 with 5005 and 5007. These values
            // are written into the screen object, so callers see them afterwards.
            if (screen.device_type >= 0x2058 && screen.device_type <= 0xA710)
            {
                screen.potocol_version = (int)Protocol_G2.Protocol_Second;
                screen.tcp_port = GobalData.AppSoftConfigInfo.SecondTCP;
                screen.udp_port = 10001;
            }
            else
            {
                screen.potocol_version = 1;
                screen.tcp_port = 5005;
                screen.udp_port = 5007;
            }
            mainPort = screen.tcp_port;
            try
            {
                // Device type 0x2658 is reached on TCP 5080 while its stored tcp_port keeps the
                // value set above.
                if (screen.device_type == 0x2658)
                {
                    mainPort = 5080;
                }

                string _standBy = "";
                byte[] _oanStand = new byte[256];
                // get_udp_stamp fills a 256-byte buffer for this screen; decoded with
                // Encoding.Default and stripped of NUL characters, it becomes the text OnSign
                // signs.
                get_udp_stamp(screen.barcode, screen.seq_id, _oanStand, 1);
                _standBy = System.Text.Encoding.Default.GetString(_oanStand);
                _standBy = _standBy.Replace("\0", "");

                string _signText = "";
                string _fingerprint = "";
                // The fingerprint and signature are prepared up front; each
                // set_screen_shadow_net_ip call below is preceded by set_udp_stamp with them. If
                // signing fails, both are empty strings.
                FormPublicMethod.OnSign(screen.barcode, _standBy, GobalData.AppSoftConfigInfo.CommunicationCeritificatePath,
                    GobalData.AppSoftConfigInfo.CommunicationCeritificatePwd, out _fingerprint, out _signText);

                string _validIP = "";
                // The lock serialises this decision with any other code locking the same
                // dictionary; the whole probing sequence, network calls included, runs while it is
                // held.
                lock (GobalData.MainForm.MainIPList)
                {
                    GobalData.MainForm.MainIPList.TryGetValue(screen.seq_id, out _validIP);
                    // A cached address for seq_id wins; without one the plain ip is used, whatever
                    // wifi_connection said.
                    mainIP = string.IsNullOrEmpty(_validIP) ? screen.ip : _validIP;

                    // Get_Port_Pid gives the port registered for this seq_id; only values above 0
                    // are used.
                    int _port = LeshowSecondCommand.NetCommSecondGeneration.Get_Port_Pid(screen.seq_id);
                    // Server-mode screens, unless isSetIP is set, are reached through the
                    // registered port: the server timer is stopped and the address becomes
                    // loopback when this PC is the server, otherwise server_ip. With no registered
                    // port the answer is false.
                    if (screen.network_mode != 0 && !isSetIP)
                    {
                        if (_port > 0)
                        {
                            logger.Info("connect port :" + _port);
                            GobalData.MainForm.OnOpenCloseServerTimer(false);
                            mainPort = _port;
                            mainIP = GobalData.ThisPCIsServer ? "127.0.0.1" : screen.server_ip;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Protocol version 1 screens need no further checks; the cached or plain
                        // address is returned unchanged.
                        if (screen.potocol_version == 1)
                        {
                            return true;
                        }

                        // Refreshes the PC adapter list before any subnet comparison.
                        GobalData.OnGetPCAdapterInfo();
                        bool isLocalIP169 = false;
                        bool isSubIPAction = false;
                        string pcip = "";
                        byte[] _ip_register = new byte[] { 0, 0 };
                        // With a seq_id, the four characters from index 26 are converted by
                        // UtiltsHelper.ToBytes into two bytes used as the host part of any new
                        // address. seq_id must be at least 30 characters, otherwise Substring
                        // throws and the catch returns false.
                        if (!string.IsNullOrEmpty(screen.seq_id))
                        {
                            string bcd_lable = screen.seq_id.Substring(26, 4);
                            _ip_register = UtiltsHelper.ToBytes(bcd_lable);
                            int _optInt = _ip_register[1];
                            // The second byte is moved off 0 and 255 to 2 and 254, so addresses
                            // built from it below do not end in .0 or .255.
                            if (_ip_register[1] == 0)
                            {
                                _ip_register[1] = 2;
                            }
                            else if (_ip_register[1] == 255)
                            {
                                _ip_register[1] = 254;
                            }
                        }
                        else
                        {
                            // Without a seq_id the current address is probed first; a status of 0
                            // counts as reachable and returns true at once.
                            int _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(mainIP), (ushort)mainPort);
                            if (_state == 0)
                            {
                                return true;
                            }

                            // The number of broadcast replies decides the next step: exactly one
                            // switches to the single-reply path, more than one sets mainPort to
                            // -40 and returns false, none returns true.
                            int _screenNums = GobalData.MainForm.BroadCastList.Count;
                            if (_screenNums == 1)
                            {
                                isUseP2P = true;
                                string ipstos = mainIP;
                                // Walks every group under the first root node and every screen
                                // with a seq_id, comparing each against every broadcast reply.
                                for (int x = 0; x < GobalData.ScreenNodes[0].Children.Count; x++)
                                {
                                    GroupNode gpNode = (GroupNode)GobalData.ScreenNodes[0].Children[x];
                                    foreach (object node in gpNode.Children)
                                    {
                                        if (node is ScreenNode)
                                        {
                                            ScreenNode sNode = (ScreenNode)node;
                                            if (!string.IsNullOrEmpty(sNode.Obj.seq_id))
                                            {
                                                foreach (KeyValuePair<string, object> kv in GobalData.MainForm.BroadCastList)
                                                {
                                                    if (kv.Value is BroadCast)
                                                    {
                                                        BroadCast _sendItem = (BroadCast)kv.Value;
                                                    }
                                                    else if (kv.Value is BroadCast2)
                                                    {
                                                        // BroadCast2 replies carry address and id as UTF-16
                                                        // bytes; each is cut at the first NUL and cleaned of
                                                        // two fixed marker strings before use.
                                                        BroadCast2 _sendItem = (BroadCast2)kv.Value;
                                                        ipstos = Encoding.Unicode.GetString(_sendItem.ip);
                                                        ipstos = ipstos.Split('\0')[0];
                                                        ipstos = ipstos.Replace("&#x0;", "");
                                                        ipstos = ipstos.Replace("쳌", "");

                                                        string bcd = Encoding.Unicode.GetString(_sendItem.pid);
                                                        bcd = bcd.Split('\0')[0].Replace("&#x0;", "").Replace("쳌", "");

                                                        // A reply whose id matches a screen already in the
                                                        // tree ends the method with false.
                                                        if (sNode.Obj.seq_id.Equals(bcd))
                                                            return false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // After the scan mainIP becomes the address from the last
                                // BroadCast2 reply decoded, or keeps its value when none was
                                // decoded.
                                mainIP = ipstos;
                            }
                            else if (_screenNums > 1)
                            {
                                mainPort = -40;
                                return false;
                            }
                            else
                                return true;
                        }

                        // The three configured addresses are split the same way, with an empty
                        // array standing in for a blank one.
                        string[] ipsplit = mainIP.Split('.');
                      
                        string[] ip_Lan = !string.IsNullOrEmpty(_apWifiIP) ? _apWifiIP.Split('.') : new string[] { };
                        string[] ip_Wlan = !string.IsNullOrEmpty(_wifiIP) ? _wifiIP.Split('.') : new string[] { };
                        string[] ip_eth = !string.IsNullOrEmpty(_oldIP) ? _oldIP.Split('.') : new string[] { };
                        //判断IP是否为169.254.x.x
                        if (GobalData.PCAdapters == null || GobalData.PCAdapters.Length <= 0)
                        {
                            GobalData.OnGetPCAdapterInfo();
                        }

                        // Addresses of every adapter are pooled; adapters without any are skipped.
                        List<string> pps = new List<string>();
                        foreach (PCNetworkAdapterInfo adapter in GobalData.PCAdapters)
                        {
                            if (adapter.IPs == null || adapter.IPs.Length <= 0)
                                continue;
                            pps.AddRange(adapter.IPs);
                        }

                        // The first PC address that matches decides: a 169.254 address switches to
                        // link-local mode, matching first three octets keep mainIP, and a match
                        // with the AP Wi-Fi or Wi-Fi address switches to that address. If none
                        // matches, pcip ends as the last PC address and isSubIPAction is true;
                        // with no PC addresses at all, pcip stays empty and isSubIPAction false.
                        foreach (string pc in pps)
                        {
                            pcip = pc;
                            string[] pcs = pcip.Split('.');
                            if (pcip.Contains("169.254"))
                            {
                                isLocalIP169 = true;
                                // Link-local mode builds the screen address from the two register
                                // bytes; bytes 3 and 7 give 169.254.3.7.
                                mainIP = "169.254." + _ip_register[0] + "." + _ip_register[1];
                                pcip = pc;
                                isSubIPAction = false;
                                break;
                            }
                            else if ((ipsplit[0] + ipsplit[1] + ipsplit[2]).Equals(pcs[0] + pcs[1] + pcs[2]))
                            {
                                pcip = pc;
                                isSubIPAction = false;
                                break;
                            }
                            else if (ip_Lan.Length >= 2 && (ip_Lan[0] + ip_Lan[1] + ip_Lan[2]).Equals(pcs[0] + pcs[1] + pcs[2]))
                            {
                                mainIP = _apWifiIP;
                                pcip = pc;
                                isSubIPAction = false;
                                break;
                            }
                            else if (ip_Wlan.Length >= 2 && (ip_Wlan[0] + ip_Wlan[1] + ip_Wlan[2]).Equals(pcs[0] + pcs[1] + pcs[2]))
                            {
                                mainIP = _wifiIP;
                                pcip = pc;
                                isSubIPAction = false;
                                break;
                            }
                            else
                            {
                                pcip = pc;
                                isSubIPAction = true;
                                continue;
                            }
                        }

                        //判断是否可以通讯
                        if (isUseP2P)
                        {
                            // Single-reply path: if the chosen address does not answer and this is
                            // not a restart, the screen is asked to move to host 44 on the PC's
                            // subnet.
                            int _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(mainIP), (ushort)mainPort);
                            if (_state != 0 && !isRestart)
                            {
                                string[] pcs = pcip.Split('.');
                                string _mainIP = pcs[0] + "." + pcs[1] + "." + pcs[2] + "." + 44;
                                // If the screen's third octet already equals the PC's, true is
                                // returned without reassigning.
                                if (ipsplit[2].Equals(pcs[2]))
                                    return true;

                                byte[] ipdata = Encoding.ASCII.GetBytes(_mainIP);

                                set_udp_stamp(_signText, _fingerprint);
                                int _stateIP = set_screen_shadow_net_ip(screen.barcode, screen.seq_id, ipdata, Encoding.ASCII.GetBytes("255.255.255.0"));
                                if (_stateIP == 0)
                                {
                                    mainIP = _mainIP;
                                    return true;
                                }
                            }
                            else
                                return true;
                        }

                        if (isSubIPAction)
                        {
                            // With no PC address on a shared subnet, the configured ip, AP Wi-Fi
                            // and Wi-Fi addresses are probed in that order, and the first that
                            // answers is returned.
                            int _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_oldIP), (ushort)mainPort);
                            if (_state == 0)
                            {
                                mainIP = _oldIP;
                                return true;
                            }
                            _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_apWifiIP), (ushort)mainPort);
                            if (_state == 0)
                            {
                                mainIP = _apWifiIP;
                                return true;
                            }
                            _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_wifiIP), (ushort)mainPort);
                            if (_state == 0)
                            {
                                mainIP = _wifiIP;
                                return true;
                            }

                            string[] pcs = pcip.Split('.');
                            // These decimal bounds equal 0x2058 and 0xA710, the same range as the
                            // protocol test above, so only second-generation devices are
                            // reassigned here.
                            if (screen.device_type >= 8280 && screen.device_type <= 42768)
                            {
                                string _mainIP = pcs[0] + "." + pcs[1] + "." + pcs[2] + "." + _ip_register[1];
                                if (ipsplit[2].Equals(pcs[2]))
                                    return true;

                                byte[] ipdata = Encoding.ASCII.GetBytes(_mainIP);

                                set_udp_stamp(_signText, _fingerprint);
                                int _stateIP = set_screen_shadow_net_ip(screen.barcode, screen.seq_id, ipdata, Encoding.ASCII.GetBytes("255.255.255.0"));
                                if (_stateIP == 0)
                                {
                                    // Whether or not the reassignment succeeds, this path ends at
                                    // the method's final return of true.
                                    mainIP = _mainIP;
                                }
                            }
                        }
                        else if (!isLocalIP169)
                        {
                            // Subnet matched, not link-local: mainIP is probed, and only if it
                            // fails outside a restart does the fallback chain run, configured
                            // addresses first and then reassignment on the PC's subnet.
                            int _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(mainIP), (ushort)mainPort);
                            if (_state != 0 && !isRestart)
                            {
                                _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_oldIP), (ushort)mainPort);
                                if (_state == 0)
                                {
                                    mainIP = _oldIP;
                                    return true;
                                }
                                _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_apWifiIP), (ushort)mainPort);
                                if (_state == 0)
                                {
                                    mainIP = _apWifiIP;
                                    return true;
                                }
                                _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_wifiIP), (ushort)mainPort);
                                if (_state == 0)
                                {
                                    mainIP = _wifiIP;
                                    return true;
                                }

                                string[] pcs = pcip.Split('.');
                                string _mainIP = pcs[0] + "." + pcs[1] + "." + pcs[2] + "." + _ip_register[1];
                                if (ipsplit[2].Equals(pcs[2]))
                                    return true;

                                byte[] ipdata = Encoding.ASCII.GetBytes(_mainIP);

                                set_udp_stamp(_signText, _fingerprint);
                                int _stateIP = set_screen_shadow_net_ip(screen.barcode, screen.seq_id, ipdata, Encoding.ASCII.GetBytes("255.255.255.0"));
                                if (_stateIP == 0)
                                {
                                    mainIP = _mainIP;
                                }
                            }
                        }
                        else
                        {
                            if (mainIP.Contains("169.254"))
                            {
                                // Link-local mode: mainIP holds the 169.254 address set in the
                                // loop, so it is reset to the configured ip and the register-built
                                // address is sent without probing first.
                                mainIP = screen.ip;
                                string[] pcs = pcip.Split('.');
                                string _mainIP = pcs[0] + "." + pcs[1] + "." + pcs[2] + "." + _ip_register[1];
                                byte[] ipdata = Encoding.ASCII.GetBytes(_mainIP);

                                set_udp_stamp(_signText, _fingerprint);
                                int _stateIP = set_screen_shadow_net_ip(screen.barcode, screen.seq_id, ipdata, Encoding.ASCII.GetBytes("255.255.255.0"));
                                if (_stateIP == 0)
                                {
                                    mainIP = _mainIP;
                                }
                            }
                            else
                            {
                                int _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(mainIP), (ushort)mainPort);
                                if (_state != 0 && !isRestart)
                                {
                                    _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_oldIP), (ushort)mainPort);
                                    if (_state == 0)
                                    {
                                        mainIP = _oldIP;
                                        return true;
                                    }
                                    _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_apWifiIP), (ushort)mainPort);
                                    if (_state == 0)
                                    {
                                        mainIP = _apWifiIP;
                                        return true;
                                    }
                                    _state = net_getcode(ASCIIEncoding.ASCII.GetBytes(_wifiIP), (ushort)mainPort);
                                    if (_state == 0)
                                    {
                                        mainIP = _wifiIP;
                                        return true;
                                    }

                                    string[] pcs = pcip.Split('.');
                                    string _mainIP = pcs[0] + "." + pcs[1] + "." + pcs[2] + "." + _ip_register[1];
                                    if (ipsplit[2].Equals(pcs[2]))
                                        return true;

                                    byte[] ipdata = Encoding.ASCII.GetBytes(_mainIP);

                                    set_udp_stamp(_signText, _fingerprint);
                                    int _stateIP = set_screen_shadow_net_ip(screen.barcode, screen.seq_id, ipdata, Encoding.ASCII.GetBytes("255.255.255.0"));
                                    if (_stateIP == 0)
                                    {
                                        mainIP = _mainIP;
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions anywhere inside, including a short seq_id or a malformed address
                // string, are logged and give false.
                logger.ErrorFormat("OnGetMainIPPort >> ERROR>{0:s}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Produces a certificate fingerprint and a signature for code. The certificate is exported
        /// to a .pem file named after uniqueidentifier, code is signed through
        /// UtiltsHelper.OnVerifyFileData with the certificate and password, and the fingerprint is
        /// read from the exported file. Both outputs are assigned only at the end and exceptions
        /// are swallowed, so they are either both set or both empty.
        /// </summary>
        public static void OnSign(string uniqueidentifier, string code, string certFile, string certPwd, out string fingerprint, out string sign)
        {
            fingerprint = "";
            sign = "";

            try
            {
                // The path is joined with a literal backslash between the resource folder and the
                // file name.
                string filepath = GobalData.ProjectPath + GobalData.projectResourcePicPath + @"\" + uniqueidentifier + ".pem";
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);

                    // An old export is deleted first, then a 200 ms pause runs before the new
                    // export is written.
                    Thread.Sleep(200);
                }

                DateTime certStartTime = default(DateTime);
                DateTime certEndTime = default(DateTime);

                GobalData.TLSUtils.ExportToCerFile(certFile, filepath, certPwd, ref certStartTime, ref certEndTime);

                int _fileSize = 0;
                int _signSize = 0;
                string content = "";
                // A nonzero result stops here with both outputs still empty; on success content
                // holds the signature text.
                int _err2 = UtiltsHelper.OnVerifyFileData(code, certFile, certPwd, out _signSize, out _fileSize, out content, true, true);
                if (_err2 != 0)
                {
                    return;
                }

                // The certificate is loaded from the freshly exported file with the same password.
                X509Certificate certtmp = new System.Security.Cryptography.X509Certificates.X509Certificate(filepath, certPwd);

                //读取证书指纹
                string fp = certtmp.GetCertHashString();

                // The hash string is uppercased, then split into colon-separated byte pairs below.
                fp = fp.ToUpper();

                int length = fp.Length;
                int num = (length / 2) - 1;
                // Colons go in from the right so each insertion leaves earlier positions
                // unchanged. Example: "A1B2C3" has length 6 and num 2, so i takes 4 then 2, giving
                // "A1B2:C3" and then "A1:B2:C3"; a 40-digit SHA-1 hash gets 19 colons.
                for (int i = (num * 2); i > 0; i -= 2)
                {
                    fp = fp.Insert(i, ":");
                }

                fingerprint = fp;

                sign = content;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 获取传感器名称
        /// </summary>
        /// <returns></returns>
        public static IList<String> OnGetSensorNameByCode(string codes)
        {
            // Maps a semicolon-separated list of sensor port codes to display names. Matching is
            // exact and case-sensitive, so "0X0800" or " 0x1000" with a space maps to nothing;
            // unknown codes are skipped, so the result can be shorter than the input.
            IList<String> senorNames = new List<string>();

            string[] vs = codes.Split(';');

            for (int i = 0; i < vs.Length; i++)
            {
                // Only the on-board I2C code accepts two spellings, "0x0800" and "0x800".
                if (vs[i].Equals("0x0800") || vs[i].Equals("0x800"))
                {
                    senorNames.Add("板载I2C");
                }
                else if (vs[i].Equals("0x1000"))
                {
                    senorNames.Add("板载RS232");
                }
                else if (vs[i].Equals("0x1800"))
                {
                    senorNames.Add("板载RS485");
                }
                else if (vs[i].Equals("0x0100"))
                {
                    senorNames.Add("板载单总线");
                }
                else if (vs[i].Equals("0x8000"))
                {
                    // The four codes 0x8000, 0x8001, 0x8100 and 0x8101 map to units #1 and #2 on
                    // OUT1 and OUT2.
                    senorNames.Add("BX-VMF#1(OUT1)");
                }
                else if (vs[i].Equals("0x8001"))
                {
                    senorNames.Add("BX-VMF#2(OUT1)");
                }
                else if (vs[i].Equals("0x8100"))
                {
                    senorNames.Add("BX-VMF#1(OUT2)");
                }
                else if (vs[i].Equals("0x8101"))
                {
                    senorNames.Add("BX-VMF#2(OUT2)");
                }
            }

            return senorNames;
        }

        /// <summary>
        /// Loads an image and returns one decoded from an in-memory copy of the file's bytes. The
        /// file is read fully before Image.FromFile opens it again. Any failure prints to the
        /// console and returns null.
        /// </summary>
        public static Image ReadImageFile(string path, bool resetSize = false, string savePath = "")
        {
            Image img = null;
            try
            {
                using (FileStream fileStream = new FileStream(path, System.IO.FileMode.Open, FileAccess.Read))
                {
                    int data = (int)fileStream.Length;
                    byte[] errdata = new byte[data];
                    fileStream.Read(errdata, 0, data);
                    fileStream.Close();
                    img = Image.FromFile(path);
                    if (img == null)
                    {
                        // In this branch the bytes already read are decoded from memory; with
                        // resetSize set, the picture is shrunk to 120 by 80 on a transparent white
                        // background, saved to savePath as JPEG, and the saved file's bytes then
                        // replace errdata.
                        img = Image.FromStream(new MemoryStream(errdata));

                        if (resetSize && img != null)
                        {
                            Color tpColor = Color.FromArgb(0, 255, 255, 255);

                            Image img2 = GobalData.ImgUtils.ZoomPicture1(img, 120, 80, tpColor);
                            System.Drawing.Imaging.ImageCodecInfo Encoder = UtiltsHelper.GetEncoderInfo("image/jpeg");
                            System.Drawing.Imaging.Encoder Ency = System.Drawing.Imaging.Encoder.Quality;
                            System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                            System.Drawing.Imaging.EncoderParameter myEncoderParameter;
                            // JPEG quality is passed as the long value 90 through a single encoder
                            // parameter.
                            myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(Ency, 90L);
                            myEncoderParameters.Param[0] = myEncoderParameter;
                            img2.Save(savePath.Replace('\\', System.IO.Path.DirectorySeparatorChar), Encoder, myEncoderParameters);

                            if (img2 != null)
                            {
                                img2.Dispose();
                                img2 = null;
                            }
                            if (img != null)
                            {
                                img.Dispose();
                                img = null;
                            }
                        }

                        using (FileStream fileStream1 = new FileStream(savePath, System.IO.FileMode.Open, FileAccess.Read))
                        {
                            data = (int)fileStream1.Length;
                            errdata = new byte[data];
                            fileStream1.Read(errdata, 0, data);
                            fileStream1.Close();
                        }
                    }

                    // The returned image wraps a MemoryStream over errdata, so it does not depend
                    // on the source file staying open.
                    return Image.FromStream(new MemoryStream(errdata));
                }
            }
            catch (Exception ex)
            {
                // Errors go to the console rather than the logger, and the caller only sees null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

    }
}
