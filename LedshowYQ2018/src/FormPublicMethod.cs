/*
 * Static helpers shared by the forms: message boxes, fitting a picture file into a panel-sized
 * bitmap, and byte, bool and string conversions. They also make MD5 hex digests of files, strings
 * and byte arrays, encode an image back to bytes, check whether a program may take another video
 * window under the XML limits of a device type, and resolve the address and port for reaching a
 * controller. The methods do not call one another; the only shared state is the logger and the
 * lock object that serializes picture conversion. OnGetMainIPPort writes protocol and port values
 * back into the screen node it is given, so callers see those fields changed after the call.
 */
using System;
using System.Linq;
using System.Text;
using log4net;
using Alrerel.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using log4net.Config;
using LeshowSecondCommand;
using LedshowYQ2018.BrireLix;
using LedshowYQ2018.Model;

namespace LedshowYQ2018
{
    /// <summary>
    /// 一些常用的函数处理.
    /// </summary>
    class FormPublicMethod
    {
        /// <summary>
        /// Logger used by OnGetMD5HashFromFile and OnGetMainIPPort to record errors before
        /// rethrowing or returning false.
        /// </summary>
        static readonly ILog logger = LogManager.GetLogger(typeof(FormPublicMethod));
        /// <summary>
        /// Lock object for OnConvertPicture, so only one picture is loaded and drawn at a time
        /// across all callers.
        /// </summary>
        static object key = new object();

        /// <summary>
        /// 消息框提示用户保存或放弃资料, 用户选择yes/no或cancel.
        /// </summary>
        /// <param name="yb_caption">标题</param>
        /// <param name="yb_message">内容</param>
        /// <returns>返回结果</returns>
        public static DialogResult OnMessageNoticeShowYesNoCancel(string yb_caption, string yb_message)
        {
            // Returns Yes, No or Cancel; closing the box with the title bar button counts as
            // Cancel.
            return MessageBox.Show(yb_message,
                yb_caption,
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 消息框提示用户OK或放弃资料, 用户选择OK，Cancel.
        /// </summary>
        /// <param name="yb_caption">标题</param>
        /// <param name="yb_message">内容</param>
        /// <returns>返回结果</returns>
        public static DialogResult OnMessageNoticeShowOKCancel(string yb_caption, string yb_message)
        {
            return MessageBox.Show(yb_message,
                yb_caption,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// 获取图片适应文件的大小，为了马赛克容器
        /// </summary>
        /// <param name="imagefile"></param>
        /// <param name="panelsize"></param>
        /// <param name="strecthimagestyle"></param>
        /// <returns></returns>
        public static Bitmap OnConvertPicture(string imagefile, Size panelsize, int strecthimagestyle)
        {

            lock (key)
            {
                Bitmap image = null;
                // Loaded before the try, so a missing or unreadable file throws to the caller
                // without reaching the fallback in the catch.
                Image img = Image.FromFile(imagefile); 
                Graphics g = null;
                try
                {
                    // Style 0 stretches and style 1 fits with the aspect ratio kept; any other
                    // value leaves image null, and null is returned.
                    switch (strecthimagestyle)
                    {
                        case 0: //填满显示
                            // Resamples to exactly the panel size, so the aspect ratio is not
                            // kept.
                            image = new Bitmap(img, panelsize);
                            break;

                        case 1: //缩放显示
                            {
                                // A picture that already fits is not enlarged: it is drawn at its
                                // own size in the middle of a transparent panel-sized bitmap, e.g.
                                // 100x40 in 200x100 lands at (50, 30).
                                if (img.Width <= panelsize.Width && img.Height <= panelsize.Height)
                                {
                                    int xx = (panelsize.Width - img.Width) / 2;
                                    int yy = (panelsize.Height - img.Height) / 2;
                                    image = new Bitmap(panelsize.Width, panelsize.Height);
                                    g = Graphics.FromImage(image);
                                    g.DrawImage(img, xx, yy);
                                    g.Dispose();
                                    g = null;
                                }
                                else
                                {
                                    // Scales by the smaller of the two ratios so both sides fit.
                                    // Example: panel 200x100 and picture 400x100 give 0.5 and 1.0,
                                    // so Percent is 0.5 and the scaled picture is 200x50; the cast
                                    // to int truncates any fraction.
                                    double WidthPercent = ((double)panelsize.Width) / ((double)img.Width);
                                    double HeightPercent = ((double)panelsize.Height) / ((double)img.Height);
                                    double Percent = WidthPercent > HeightPercent ? HeightPercent : WidthPercent;
                                    int w = (int)(img.Width * Percent);
                                    int h = (int)(img.Height * Percent);

                                    Bitmap imgNewSize = new Bitmap(img, w, h);
                                    image = new Bitmap(panelsize.Width, panelsize.Height);//创建一个背景为透明的位图
                                    g = Graphics.FromImage(image);
                                    // An exact fit on both sides needs no offset.
                                    if (w == panelsize.Width && h == panelsize.Height)
                                    {
                                        g.DrawImage(imgNewSize, 0, 0);
                                    }
                                    else
                                    {
                                        // When width is the limiting side, the picture is centred
                                        // vertically. With the 200x50 result above, (100-50)/2 =
                                        // 25, and it is drawn at y = 25. When the two ratios are
                                        // equal, the picture is centred horizontally.
                                        if (WidthPercent < HeightPercent)
                                        {
                                            int yy = (panelsize.Height - h) / 2;
                                            g.DrawImage(imgNewSize, 0, yy);
                                        }
                                        else
                                        {
                                            int xx = (panelsize.Width - w) / 2;
                                            g.DrawImage(imgNewSize, xx, 0);
                                        }
                                    }
                                    //重置context 
                                    g.Dispose();
                                    g = null;
                                    // The scaled copy is only needed for drawing, so it is freed
                                    // once it has been drawn into image.
                                    if (imgNewSize != null)
                                    {
                                        imgNewSize.Dispose();
                                        imgNewSize = null;
                                    }
                                }
                            }
                            break;
                    }
                    return image;
                }
                catch (Exception)
                {
                    // On any drawing failure the original picture is drawn unscaled into a
                    // panel-sized bitmap, taking as source the panel-sized area at its top-left
                    // corner, so a larger picture is cropped to that part.
                    Bitmap error = new Bitmap(panelsize.Width, panelsize.Height);//创建一个背景为透明的位图
                    g = Graphics.FromImage(error);
                    g.DrawImage(img, new Rectangle(0, 0, error.Width, error.Height), new Rectangle(0, 0, panelsize.Width, panelsize.Height), GraphicsUnit.Pixel);
                    return error;
                }
                finally
                {
                    // The loaded image is disposed after every path that got past loading, which
                    // also releases the hold Image.FromFile keeps on the file.
                    if (img != null)
                    {
                        img.Dispose();
                        img = null;
                    }
                }
            }
        }


        /// <summary>
        /// byte 转 int
        /// </summary>
        /// <param name="ary">输入的数据源byte数组</param>
        /// <param name="offset">开始转化的位置</param>
        /// <returns>返回值</returns>
        public static int OnBytesToInt(byte[] ary, int offset)
        {
            // Reads four bytes little-endian, lowest byte first. Example: 0x01, 0x02, 0x00, 0x00
            // at offset give 0x0201 = 513, and a top byte of 0x80 or more gives a negative result.
            // offset + 3 must lie inside the array, otherwise IndexOutOfRangeException is thrown.
            return (int)(((ary[offset] & 0xFF)
                    | ((ary[offset + 1] << 8) & 0xFF00)
                    | ((ary[offset + 2] << 16) & 0xFF0000)
                    | ((ary[offset + 3] << 24) & 0xFF000000)));
        }

        /// <summary>
        /// bool to int
        /// </summary>
        /// <param name="yb_result"></param>
        /// <returns></returns>
        public static int OnConvertBoolToInt32(bool yb_result)
        {
            return yb_result ? 1 : 0;
        }

        /// <summary>
        /// int to bool
        /// </summary>
        /// <param name="yb_val"></param>
        /// <returns></returns>
        public static bool OnConvertInt32ToBool(int yb_val)
        {
            // Only exactly 1 maps to true; any other value, including 2 or -1, gives false.
            return yb_val == 1 ? true : false;
        }

        /// <summary>
        /// 把文字转换为十六进制字符串，用于字库的hz
        /// </summary>
        /// <param name="yb_text">要转换的文字.</param>
        /// <returns>返回文字的十六进制字符串.</returns>
        public static string OnConvertTextToHexString(string yb_text)
        {
            // Each character becomes its UTF-16 code unit as four lowercase hex digits, high byte
            // first, and the groups are joined with commas. Example: "A中" gives "0041,4e2d"; an
            // empty string gives an empty string. A character outside the basic plane is two code
            // units and so two groups.
            string yb_result = "";
            string yb_temp1 = "";
            string yb_temp2 = "";
            int yb_index = -1;

            for (int i = 0; i < yb_text.Length; i++)
            {
                // GetBytes(char) returns the two bytes in the machine's byte order, little-endian
                // on usual Windows hardware, so walking from the last index down puts the high
                // byte first.
                byte[] yb_temp = System.BitConverter.GetBytes(yb_text[i]);
                yb_index = yb_temp.Length - 1;
                for (int j = yb_index; j >= 0; j--)
                {
                    yb_temp1 = yb_temp[j].ToString("x");
                    // ToString("x") drops a leading zero, so single digits are padded to keep
                    // every byte two characters long.
                    if (yb_temp1.Length < 2)
                        yb_temp1 = "0" + yb_temp1;
                    yb_temp2 += yb_temp1;
                }
                yb_result += yb_temp2 + ",";
                yb_temp2 = "";
            }
            // Removes the comma left after the last group.
            return yb_result.TrimEnd(',');
        }

        /// <summary>
        /// 把字符串长度转换为点阵字符串的长度
        /// </summary>
        /// <param name="strLen">要转换的字符串长度.</param>
        /// <returns>返回字符串的长度.</returns>

        public static int YB_ClockPanel_Convert_Len_String_To_Int(double strLen)
        {
            // Scales by ten and truncates toward zero, so 2.57 gives 25 and -1.5 gives -15.
            return (int)(strLen * 10);
        }

        /// <summary>
        /// 获取文件的hash ,md5,str
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string OnGetMD5HashFromFile(string fileName,out long size)
        {
            FileStream file = null;
            try
            {
                // Opened read-only with FileShare.Read, so the open fails if another process
                // already has the file open for writing.
                file = new FileStream(fileName, System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.Read);
                // size is set before hashing, so it is the byte length of the file as opened.
                size = file.Length;
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // x2 keeps every byte two digits, so the result is always 32 lowercase hex
                    // characters.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception efiles)
            {
                logger.ErrorFormat("OnGetMD5HashFromFile >> ERROR>{0:s}", efiles.Message);
                // The original exception is replaced by a plain Exception carrying only its
                // message, so callers cannot catch by the specific IO exception type.
                throw new Exception(efiles.Message);
            }
            finally
            {
                // Closes the file on success and failure alike.
                if (file != null) file.Close();
            }
        }

        /// <summary>
        /// 获取签名
        /// </summary>
        /// <param name="context">待签步的内容.</param>
        /// <param name="index">起始位置，-1则不截取.</param>
        /// <param name="length">截取长度，0则不截取.</param>
        /// <returns></returns>
        public static string OnGetMd5PwdString(string context, int index, int length)
        {
            string desPwd = "";
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Hashes the UTF-16 little-endian bytes of the text, so the digest differs from one
            // taken over UTF-8 or ANSI bytes of the same text.
            byte[] fromData = Encoding.Unicode.GetBytes(context);
            byte[] toData = md5.ComputeHash(fromData);
            for (int i = 0; i < toData.Length; i++)
            {
                // Format "x" has no padding, so a byte below 0x10 adds one digit and the digest
                // string is 16 to 32 characters long; index and length below work on that string.
                desPwd += toData[i].ToString("x");
            }
            //截取签名
            if (index == -1 || length == 0)
                return desPwd;

            // A range running past the end returns the whole digest instead of throwing. Example:
            // index 8, length 16 on a 32-character digest returns characters 8 to 23, while index
            // 20, length 16 returns all 32. An index below -1 still reaches Substring and throws
            // ArgumentOutOfRangeException.
            if (index + length > desPwd.Length)
                return desPwd;

            return desPwd.Substring(index, length);
        }


        /// <summary>
        /// 计算Md5
        /// </summary>
        /// <param name="fromData">文件流</param>
        /// <param name="index">起始位置，-1则不截取.</param>
        /// <param name="length">截取长度，0则不截取.</param>
        /// <returns></returns>
        public static string OnGetMd5ByByteArray(byte[] fromData, int index, int length)
        {
            string desPwd = "";
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // Same digest formatting and cutting rules as OnGetMd5PwdString, but taken over the
            // raw bytes, so no text encoding is involved.
            byte[] toData = md5.ComputeHash(fromData);
            for (int i = 0; i < toData.Length; i++)
            {
                desPwd += toData[i].ToString("x");
            }
            //截取签名
            if (index == -1 || length == 0)
                return desPwd;
            if (index + length > desPwd.Length)
                return desPwd;

            return desPwd.Substring(index, length);
        }


        /// <summary>
        /// image convert byte[].
        /// </summary>
        /// <param name="image"></param>
        /// <param name="imgFormt"></param>
        /// <returns></returns>
        public static byte[] ImageToBytes(Image image, ImageFormat imgFormt)
        {
            // The format comes from the image's own RawFormat; imgFormt is used only when
            // RawFormat is null, so it does not override a known format.
            ImageFormat format = image.RawFormat;
            using (MemoryStream ms = new MemoryStream())
            {
                if (format == null)
                {
                    format = imgFormt;
                }

                if (format.Equals(ImageFormat.Jpeg))
                {
                    image.Save(ms, ImageFormat.Jpeg);
                }
                else if (format.Equals(ImageFormat.Png))
                {
                    image.Save(ms, ImageFormat.Png);
                }
                else if (format.Equals(ImageFormat.Bmp))
                {
                    image.Save(ms, ImageFormat.Bmp);
                }
                else if (format.Equals(ImageFormat.Gif))
                {
                    image.Save(ms, ImageFormat.Gif);
                }
                else if (format.Equals(ImageFormat.Icon))
                {
                    image.Save(ms, ImageFormat.Icon);
                }
                else
                {
                    // Any other format, such as MemoryBmp for a Bitmap built in memory, is saved
                    // as PNG.
                    image.Save(ms, ImageFormat.Png);
                }
                // Save leaves the position at the end, so the stream is rewound before its whole
                // content is copied into the new array.
                byte[] bytes = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);//回退到源头
                ms.Read(bytes, 0, bytes.Length);
                return bytes;
            }
        }

        /// <summary>
        /// 检查该节目能否再加入？视频播放器方面的加入检查。
        /// </summary>
        /// <param name="program"></param>
        /// <returns></returns>
        public static bool OnCheckProgramAddVideoPanel(ProgramInfoNode program, int devicetype, int viedoType = 0)
        {
            // Stays false unless a rule element below matches viedoType, so a device with no
            // matching rule refuses the new video.
            bool testResult = false;
            int mediumDefinition = 0;
            int highDefinition = 0;//高清
            int inputMedium = 0; //辅助输入中等播放种数
            int inputHigh = 0;  //辅助输入高清的播放种数

            // With no program or no item list there is nothing to count, so the add is allowed
            // without looking at the device.
            if (program == null || program.Obj.Items == null)
            {
                return true;
            }
            for (int i = 0, len = program.Obj.Items.Count; i < len; ++i)
            {
                // Counts existing video windows. Type 1 is auxiliary input, split by the source of
                // its first video_unit (0 medium, otherwise high). Type 0 is medium and type 2 is
                // high definition; other types are not counted.
                if (program.Obj.Items[i] is VideoType)
                {
                    VideoType videoNode = (VideoType)program.Obj.Items[i];
                    if (videoNode.video_type == 1)
                    {
                        if (videoNode.video_unit[0].source == 0)
                        {
                            inputMedium++;
                        }
                        else
                        {
                            inputHigh++;
                        }
                    }
                    else if (videoNode.video_type == 0)
                    {
                        mediumDefinition++;
                    }
                    else if (videoNode.video_type == 2)
                    {
                        highDefinition++;
                    }
                }
            }
            int protocolVersion = -1;
            int deviceIndex = -1;
            // Finds the device entry for devicetype in the global device list; the rule list and
            // the two window limits below are read from it.
            XmlElement xl = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, devicetype,
                ref protocolVersion, ref deviceIndex);
            XmlNodeList listNode = xl.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_rules).ChildNodes;
            int videopanel = Convert.ToInt32(xl.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_videopanel).InnerText);
            int inputVideopanel = Convert.ToInt32(xl.SelectSingleNode(ProgramInfoXmlString.YB_Soft_device_list_support_input_videopanel).InnerText);
            // An input video (viedoType 1) is refused once the input videos already present reach
            // the device's input window limit.
            if (viedoType == 1 && (inputMedium + inputHigh) >= inputVideopanel)
            {
                return false;
            }
            // Every type is refused once the total of all counted videos reaches the overall
            // limit. Example: with videopanel 2, one existing video allows the add and two refuse
            // it.
            if ((mediumDefinition + highDefinition + inputMedium + inputHigh) >= videopanel)
            {
                return false;
            }
            // Only the first element child whose style attribute equals viedoType is used, and the
            // break ends the loop after it. Attributes missing from that element read as 0.
            foreach (XmlNode child in listNode)
            {
                if (child is XmlElement)
                {
                    XmlElement xcd = (XmlElement)child;
                    int supVideoStyle = GobalData.GetXMLAttributeValue(xcd, ProgramInfoXmlString.YB_Soft_Support_video_Style, 0);
                    int supMedium = GobalData.GetXMLAttributeValue(xcd, ProgramInfoXmlString.YB_Soft_Support_video_Medium, 0);
                    int supHigh = GobalData.GetXMLAttributeValue(xcd, ProgramInfoXmlString.YB_Soft_Support_video_High, 0);
                    int supInputMedium = GobalData.GetXMLAttributeValue(xcd, ProgramInfoXmlString.YB_Soft_Support_video_InputMedium, 0);
                    int supInputHigh = GobalData.GetXMLAttributeValue(xcd, ProgramInfoXmlString.YB_Soft_Support_video_InputHigh, 0);
                    if (viedoType == supVideoStyle)
                    {
                        // For a medium video, reaching supMedium allows the add only if the
                        // program holds no other kind of video. Example: supMedium 1 with one
                        // medium video and nothing else gives true, but one medium plus one high
                        // video gives false.
                        if (mediumDefinition > 0 && mediumDefinition >= supMedium && viedoType == 0)
                        {
                            if ((highDefinition + inputMedium + inputHigh) > 0)
                            {
                                testResult = false;
                            }
                            else
                            {
                                testResult = true;
                            }
                        }
                        else if (highDefinition > 0 && highDefinition >= supHigh && viedoType == 2)
                        {
                            // For a high-definition video, reaching supHigh refuses the add; for
                            // an input video, reaching supInputHigh or supInputMedium refuses it.
                            testResult = false;
                        }
                        else if (inputHigh > 0 && inputHigh >= supInputHigh && viedoType == 1)
                        {
                            testResult = false;
                        }
                        else if (inputMedium > 0 && inputMedium >= supInputMedium && viedoType == 1)
                        {
                            testResult = false;
                        }
                        else
                        {
                            // Below those limits, a high-definition add is still refused while
                            // input high videos have reached supInputHigh; every other case is
                            // allowed.
                            if (viedoType == 2)
                            {
                                if (inputHigh > 0 && inputHigh >= supInputHigh)
                                {
                                    testResult = false;
                                }
                                else
                                {
                                    testResult = true;
                                }
                            }
                            else
                            {
                                testResult = true;
                            }
                        }
                        break;
                    }
                }
            }
            return testResult;
        }

        /// <summary>
        /// 字符串转换为Bool
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool OnConvertStringToBool(string str)
        {
            // True for "1" or any casing of "true"; null and any other text give false.
            return (((str == "1") || (string.Compare(str, "true", true) == 0)) ? true : false);
        }

        /// <summary>
        /// 布尔值转换为字符串
        /// </summary>
        /// <param name="val"></param>
        /// <param name="isIntStr"></param>
        /// <returns></returns>
        public static string OnConvertBoolToString(bool val, bool isIntStr = true)
        {
            // isIntStr picks between "1"/"0" and "true"/"false", and OnConvertStringToBool reads
            // both forms back.
            return isIntStr ? (val ? "1" : "0") : (val ? "true" : "false");
        }

        /// <summary>
        /// 获取主控制器IP及端口
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="isRestart"></param>
        /// <param name="isGetParameter"></param>
        /// <returns></returns>
        public static bool OnGetMainIPPort(ScreenNode sn, out string mainIP,out int mainPort, bool isRestart = false, bool isGetParameter = false)
        {
            // The screen's own IP is the default address for both generations.
            mainIP = sn.Obj.ip;//IP
            //获取控制器的端口
            if (sn.Obj.device_type >= 8280 && sn.Obj.device_type <= 9304)
            {
                // Device types 8280 to 9304 inclusive get protocol 2 with TCP 80 and UDP 10001,
                // and all others get protocol 1 with 5005 and 5007. These values are written into
                // sn.Obj, not just used here.
                sn.Obj.potocol_version = 2;
                sn.Obj.tcp_port = 80;
                sn.Obj.udp_port = 10001;
            }
            else
            {
                sn.Obj.potocol_version = 1;
                sn.Obj.tcp_port = 5005;
                sn.Obj.udp_port = 5007;
            }
            // Without a looked-up port, the TCP port just set is the one to use.
            mainPort = sn.Obj.tcp_port;
            try
            {
                mainIP = string.IsNullOrEmpty(mainIP) ? sn.Obj.ip : mainIP;
                if (sn.Obj.network_mode != 0)
                {    //2代屏查找端口
                    int port = NetCommSecondGeneration.Get_Port_Pid(sn.Obj.seq_id);
                    if (port > 0)
                    {
                        mainPort = port;
                        mainIP = GobalData.ThisPCIsServer ? "127.0.0.1" : sn.Obj.server_ip;
                    }
                    else
                    {
                        return false;  //提示连接主控制器不成功！
                    }
                }
                else
                {
                    //1代
                    return true;
                }
                return true;
            }
            catch (Exception yb)
            {
                // Errors are logged and reported as false; mainIP and mainPort keep whatever
                // values were set before the failure.
                logger.ErrorFormat("OnGetMainIPPort >> ERROR>{0:s}", yb.Message);
                return false;
            }
        }
    }
}
