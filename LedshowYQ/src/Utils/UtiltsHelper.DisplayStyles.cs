#region file info
/*
 * 类名称：UtiltsHelper.cs
 * 命名空间: LedshowYQ.Utils
 * 功能：工具类
 * 时间：2013-08-26
 * 
 */
#endregion

#region using namespace

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using LedshowYQ;
using LedshowYQ.Model;
using LedshowCommand;
using System.IO.Ports;
using System.IO;
using Alrerel.Xml;
using System.Drawing;
using Alrerel.Utils.Helper;
using GNU.Gettext;
using Alrerel.DBUtils;
using System.Data;
using System.Security.Cryptography;
using System.Timers;
using System.Collections;
using System.Diagnostics.Eventing;
using System.Security.AccessControl;
using System.Linq;
#endregion


namespace LedshowYQ.Utils
{
    /// <summary>
    /// 类名称：UtiltsHelper.cs
    /// 命名空间: LedshowYQ.Utils
    /// 功能：工具类
    /// 时间：2013-08-26
    /// </summary>
    public partial class UtiltsHelper
    {                                                               
        /// <summary>                          
        /// 根据显示特效的名称获取特效的ID
        /// </summary>
        public static int OnDisplayEffectNameGetEffectIndex(string effectname , int effect_type = 0 )
        {
            // Zero is the fallback. If no entry carries the given name, FirstOrDefault and
            // LastOrDefault yield a default pair whose Key is 0. An effect_type outside 0–3 skips
            // every branch. In both cases callers cannot tell the result apart from a real effect
            // stored under key 0.
            int effectindex = 0;
            // effect_type selects the table: 1 animation, 0 plain display (also the parameter
            // default), 2 wave, 3 border. OnDisplayEffectIndexGetEffectName uses the same codes,
            // so the two methods must stay in step.
            if( effect_type == 1)
            {
                // LastOrDefault returns the last matching entry in the table's enumeration order,
                // so if a name occurs twice the later key wins. The other three tables take the
                // first match instead.
                effectindex = GobalData.AnimationDisplayEffects.LastOrDefault(p => p.Value == effectname).Key; //动态区显示特效与静态区显示特效，存在同名特效，导致特效索引返回不定，所以此处修改。（保证动态区显示特效与静态区显示特效不重名）
            }
            else if( effect_type == 0)
            {
                effectindex = GobalData.DisplayEffects.FirstOrDefault(p => p.Value == effectname).Key;
            }
            else if( effect_type == 2 )
            {
                effectindex = GobalData.WaveDisplayEffects.FirstOrDefault(p => p.Value == effectname).Key;
            }
            else if( effect_type == 3 )
            {
                effectindex = GobalData.BorderDisplayEffects.FirstOrDefault(p => p.Value == effectname).Key;
            }
            return effectindex;
        }

        /// <summary>                          
        /// 根据特效ID获取特效的名称
        /// </summary>
        public static string OnDisplayEffectIndexGetEffectName(int effectindex , int effect_type = 0 )
        {
            // The empty string survives only when effect_type matches none of 0–3. Otherwise the
            // result is whatever the chosen table's TryGetValue writes to its out argument,
            // including on a missing key.
            string effectname = "";
            if( effect_type == 1)
            {
                GobalData.AnimationDisplayEffects.TryGetValue(effectindex,out effectname);
            }
            else if( effect_type == 0)
            {
                GobalData.DisplayEffects.TryGetValue(effectindex,out effectname);
            }
            else if( effect_type == 2 )
            {
                GobalData.WaveDisplayEffects.TryGetValue(effectindex,out effectname);
            }
            else if( effect_type == 3 )
            {
                GobalData.BorderDisplayEffects.TryGetValue(effectindex,out effectname);
            }
            return effectname;
        }

        /// <summary>                          
        /// 根据索引获取日期格式的风格
        /// </summary>
        public static string OnGetDateStyle(int index)
        {
            // An index outside 0–21 matches no case and returns the empty string, so callers get
            // "" for an unsupported style rather than an exception.
            string value = "";

            // The index is a position shared with OnGetDateStyle2, which returns the same layout
            // with %-tokens. Example: index 8 gives "yyyy-MM-dd" here and "%Y-%m-%d" there. Adding
            // or reordering a case in one switch without the other breaks that pairing.
            switch (index) {
                case 0:
                    // In .NET custom format syntax, yyyy is a four-digit year and MM and dd are
                    // two-digit month and day. Characters that are not format specifiers are
                    // copied through as literal text.
                    value = "yyyy年MM月dd日";
                    break;
                case 1:
                    value = "yy年MM月dd日";
                    break;
                case 2:
                    value = "MM/dd/yyyy";
                    break;
                case 3:
                    value = "yyyy/MM/dd";
                    break;
                case 4:
                    value = "yy-MM-dd";
                    break;
                case 5:
                    value = "yy.MM.dd";
                    break;
                case 6:
                    value = "MM月dd日";
                    break;
                case 7:
                    value = "MM.dd.yyyy";
                    break;
                case 8:
                    value = "yyyy-MM-dd";
                    break;
                case 9:
                    value = "dd MM yyyy";
                    break;
                case 10:
                    value = "dd:MM:yyyy";
                    break;
                case 11:
                    value = "dd:MM:yy";
                    break;
                case 12:
                    value = "yyyy";
                    break;
                case 13:
                    value = "MM";
                    break;
                case 14:
                    value = "dd";
                    break;
                case 15:
                    value = "yyyyYılMMAyddGün";
                    break;
                case 16:
                    value = "yyYılMMAyddGün";
                    break;
                case 17:
                    value = "dd/MM/yyyy";
                    break;
                case 18:
                    value = "dd.MM.yyyy";
                    break;
                case 19:
                    value = "dd-MM-yyyy";
                    break;
                // Unlike the other cases, cases 20 and 21 contain no date tokens at all. They are
                // fixed text, so they cannot be used directly as a format pattern.
                case 20:                            // 添加中国农历
                    value = "腊月初五";
                    break;
                case 21:                            // 添加中国农历
                    value = "庚辰龙年";
                    break;
            }
            return value;
        }


        /// <summary>                          
        /// 根据索引获取日期格式的风格
        /// </summary>
        public static string OnGetDateStyle2(int index)
        {
            // The range matches OnGetDateStyle (0–21); any other index returns the empty string.
            string value = "";

            // Tokens follow C strftime conventions: %Y is a four-digit year, %y a two-digit year,
            // %m the month and %d the day. Each case mirrors the layout OnGetDateStyle returns at
            // the same index.
            switch (index)
            {
                case 0:
                    value = "%Y年%m月%d日";
                    break;
                case 1:
                    value = "%y年%m月%d日";
                    break;
                case 2:
                    value = "%m/%d/%Y";
                    break;
                case 3:
                    value = "%Y/%m/%d";
                    break;
                case 4:
                    value = "%y-%m-%d";
                    break;
                case 5:
                    value = "%y.%m.%d";
                    break;
                case 6:
                    value = "%m月%d日";
                    break;
                case 7:
                    value = "%m.%d.%Y";
                    break;
                case 8:
                    value = "%Y-%m-%d";
                    break;
                case 9:
                    value = "%d %m %Y";
                    break;
                case 10:
                    value = "%d:%m:%Y";
                    break;
                case 11:
                    value = "%d:%m:%y";
                    break;
                case 12:
                    value = "%Y";
                    break;
                case 13:
                    value = "%m";
                    break;
                case 14:
                    value = "%d";
                    break;
                case 15:
                    // This reads as %Y followed by the literal text "Yıl", then %m, "Ay", %d and
                    // "Gün". It is the %-token twin of index 15 in OnGetDateStyle.
                    value = "%YYıl%mAy%dGün";
                    break;
                case 16:
                    value = "%yYıl%mAy%dGün";
                    break;
                case 17:
                    value = "%d/%m/%Y";
                    break;
                case 18:
                    value = "%d.%m.%Y";
                    break;
                case 19:
                    value = "%d-%m-%Y";
                    break;
                case 20:                            // 添加中国农历
                    value = "腊月初五";
                    break;
                case 21:                            // 添加中国农历
                    value = "庚辰龙年";
                    break;
            }
            return value;
        }

        /// <summary>                          
        /// 根据索引获取星期格式的风格
        /// </summary>
        public static string OnGetWeekStyle(int index)
        {
            // Indices 0–10 are valid and anything else returns "". Index 0 is a prefix plus w;
            // indices 1–10 return a sample Monday name in various languages, matching the style
            // choices by position.
            string value = "";
            switch (index) {
                case 0:
                    value = "星期w";
                    break;
                case 1:
                    value = "Monday";
                    break;
                case 2:
                    value = "Mon";
                    break;
                case 3:
                    value = "Lunedì";
                    break;
                case 4:
                    value = "Montag";
                    break;
                case 5:
                    value = "Lundi";
                    break;
                case 6:
                    value = "げつようび";
                    break;
                case 7:
                    value = "دوشنبه";
                    break;
                case 8:
                    value = "Pazartesi";
                    break;
                case 9:
                    value = "senin";
                    break;
                case 10:
                    value = "Понедельник";
                    break;
            }
            return value;
        }

        /// <summary>                          
        /// 根据索引获取星期格式的风格
        /// </summary>
        public static string OnGetWeekStyle2(int index)
        {
            string value = "";
            // The %-token form drops the language distinction. Index 0 keeps the prefix with %w
            // (weekday number in strftime) and index 2 gives %a (abbreviated name). Every other
            // index from 1 to 10 gives %A (full name), so the chosen language is not carried by
            // this string.
            switch (index)
            {
                case 0:
                    value = "星期%w";
                    break;
                case 1:
                    value = "%A";
                    break;
                case 2:
                    value = "%a";
                    break;
                case 3:
                    value = "%A";
                    break;
                case 4:
                    value = "%A";
                    break;
                case 5:
                    value = "%A";
                    break;
                case 6:
                    value = "%A";
                    break;
                case 7:
                     value = "%A";
                    break;
                case 8:
                    value = "%A";
                    break;
                case 9:
                    value = "%A";
                    break;
                case 10:
                    value = "%A";
                    break;
            }
            return value;
        }

        /// <summary>                          
        /// 根据索引获取时间格式的风格
        /// </summary>
        public static string OnGetTimeStyle(int index)
        {
            // Valid indices are 0–18; any other value returns the empty string.
            string value = "";

            // Positions pair with OnGetTimeStyle2. Example: index 2 is "hh:mm:ss" here and
            // "%H:%M:%S" there, and index 15 is "h:mm AM" here and "%I:%M %p" there.
            switch (index)
            {
                case 0:
                    value = "hh时mm分ss秒";
                    break;
                case 1:
                    value = "hh時mm分ss秒";
                    break;
                case 2:
                    value = "hh:mm:ss";
                    break;
                case 3:
                    value = "hh mm ss";
                    break;
                case 4:
                    value = "h mm ss";
                    break;
                case 5:
                    value = "hh时mm分";
                    break;
                case 6:
                    value = "hh時mm分";
                    break;
                case 7:
                    value = "hh:mm";
                    break;
                case 8:
                    // Cases 8 and 9 are fixed sample text with no time tokens. In OnGetTimeStyle2
                    // they line up with %T and %p.
                    value = "上午";
                    break;
                case 9:
                    value = "AM";
                    break;
                case 10:
                    value = "hh(时)";
                    break;
                case 11:
                    value = "mm(分)";
                    break;
                case 12:
                    value = "ss(秒)";
                    break;
                case 13:
                    value = "上午 h:mm";
                    break;
                case 14:
                    value = "AM h:mm";
                    break;
                case 15:
                    value = "h:mm AM";
                    break;
                case 16:
                    value = "AM h mm";
                    break;
                case 17:
                    value = "h mm AM";
                    break;
                case 18:
                    value = "h:mm 上午";
                    break;
            }
            return value;
        }


        /// <summary>                          
        /// 根据索引获取时间格式的风格
        /// </summary>
        public static string OnGetTimeStyle2(int index)
        {
            // This switch accepts 0–19. Index 19 has no counterpart in OnGetTimeStyle, which stops
            // at 18, so that index only yields a value here.
            string value = "";

            switch (index)
            {
                case 0:
                    value = "%H时%M分%S秒";
                    break;
                case 1:
                    value = "%H時%M分%S秒";
                    break;
                case 2:
                    value = "%H:%M:%S";
                    break;
                case 3:
                    value = "%H %M %S";
                    break;
                case 4:
                    value = "%I %M %S";
                    break;
                case 5:
                    value = "%H时%M分";
                    break;
                case 6:
                    value = "%H時%M分";
                    break;
                case 7:
                    value = "%H:%M";
                    break;
                case 8:
                    value = "%T";
                    break;
                case 9:
                    value = "%p";
                    break;
                case 10:
                    value = "%H";
                    break;
                case 11:
                    value = "%M";
                    break;
                case 12:
                    value = "%S";
                    break;
                case 13:
                    value = "%T %I:%M";
                    break;
                case 14:
                    value = "%p %I:%M";
                    break;
                case 15:
                    value = "%I:%M %p";
                    break;
                case 16:
                    value = "%p %I %M";
                    break;
                case 17:
                    value = "%I %M %p";
                    break;
                case 18:
                    value = "%I:%M %T";
                    break;
                case 19:        // 中国农历
                    value = "%l:%M:%S";
                    break;
            }
            return value;
        }

        /// <summary>                          
        /// 删除指定文件夹下面的所有文件，不包含文件夹
        /// </summary>
        public static void OnDeleteTmpFiles(string strPath)
        {

            // Any I/O error stops the whole pass and is only logged. Entries after a locked file
            // or folder are left in place, and the caller gets no signal that the cleanup was
            // partial.
            try
            {
                string directory;
                // Subfolders go first, deleted recursively because of the true argument, so their
                // contents disappear with them. Only files lying directly in strPath remain for
                // the second loop. strPath itself is never deleted.
                if (Directory.GetDirectories(strPath).Length > 0)
                {
                    foreach (string directoryName in Directory.GetDirectories(strPath))
                    {
                        directory = directoryName;
                        Directory.Delete(directory, true);
                    }
                }
                if (Directory.GetFiles(strPath).Length > 0)
                {
                    foreach (string str2 in Directory.GetFiles(strPath))
                    {
                        File.Delete(str2);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("OnDeleteTmpFiles >> ERROR>{0:s}", ex.Message);
            }
        }

        # region 搜索控制卡

        /// <summary>                                 
        /// 将BroadCast对象转化为LedshowYQ.Model.ScreenNode对象
        /// </summary>
        public static LedshowYQ.Model.ScreenNode CmdScreenNode(object bc)
        {
            // Every output value starts empty or zero. An argument that is neither BroadCast nor
            // BroadCast2, including null, therefore still yields a node with empty strings and
            // zero sizes instead of failing.
            string barcode = "";
            string netMode = "";
            int netModeIndex = 0;
            string ipMode = "";
            int ipModeIndex = 0;
            string ip = "";
            string gateway = "";
            string subNet = "";
            string mac = "";
            string pid = "";
            string seqid = "";
            string network = "";
            string network_ip = "";
            string controllerName = "";
            int screen_width = 0;
            int screen_height = 0;
            int network_flag = 0;
            int device_type = 0;
            string ap_ip = "";
            // Two packet shapes are handled. BroadCast holds addresses as raw byte arrays and text
            // as code-page bytes; BroadCast2 holds everything as UTF-16 text buffers. Both
            // branches reduce to the same string fields.
            if (bc is BroadCast)
            {
                var bccmd = (BroadCast)bc;
                // Encoding.Default decodes the fixed-size byte field with the system's default
                // encoding. The two Replace calls then remove padding NUL characters and the
                // escaped NUL reference "&#x0;" that would otherwise stay in the barcode.
                barcode = Encoding.Default.GetString(bccmd.BarcodeID);
                barcode = barcode.Replace("\0", "");
                barcode = barcode.Replace("&#x0;", "");

                netMode = ClientModeInfo.ClientModeIntToString(bccmd.ClientMode);
                netModeIndex = bccmd.ClientMode;

                // IPMode 0 selects the DHCP label and any nonzero value selects the static label.
                // Both labels are looked up through the gettext catalog, so the text is localised.
                ipMode = bccmd.IPMode == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                ipModeIndex = bccmd.IPMode;

                ip = bccmd.IP[0] + "." + bccmd.IP[1] + "." + bccmd.IP[2] + "." + bccmd.IP[3];
                gateway = bccmd.Gate[0] + "." + bccmd.Gate[1] + "." + bccmd.Gate[2] + "." + bccmd.Gate[3];
                subNet = bccmd.SubNetMask[0] + "." + bccmd.SubNetMask[1] + "." + bccmd.SubNetMask[2] + "." + bccmd.SubNetMask[3];
                // The six MAC bytes are also written in decimal, not hex, joined with colons.
                // Example: a byte 0xAB appears as "171".
                mac = bccmd.Mac[0] + ":" + bccmd.Mac[1] + ":" + bccmd.Mac[2] + ":" + bccmd.Mac[3] + ":" + bccmd.Mac[4] + ":" + bccmd.Mac[5];
                
                pid = ToHexString(bccmd.PID);

                network = Encoding.Default.GetString(bccmd.NetWork);
                network = network.Replace("\0", "");
                network = network.Replace("&#x0;", "");

                network_ip = Encoding.Default.GetString(bccmd.NetWorkIP);

                controllerName = Encoding.Default.GetString(bccmd.ControllerName);
                controllerName = controllerName.Replace("\0", "");
                controllerName = controllerName.Replace("&#x0;", "");

                screen_width = bccmd.ScreenWidth;
                screen_height = bccmd.ScreenHeight;
                network_flag = bccmd.NetDeviceFlag;
                device_type = bccmd.ControllerType;

                // A first AP octet of 0 is read as no AP address and gives empty text. The next
                // line then substitutes a fixed default when network_flag is 5.
                ap_ip = bccmd.ApIPAddress[0] == 0 ? "" : bccmd.ApIPAddress[0] + "." + bccmd.ApIPAddress[1] + "." + bccmd.ApIPAddress[2] + "." + bccmd.ApIPAddress[3];
                 if (network_flag == 5 && string.IsNullOrEmpty(ap_ip))
                    ap_ip = "192.168.22.1";
            }
            else if (bc is BroadCast2)
            {
                var bccmd = (BroadCast2)bc;

                // is_dhcp uses the same mapping as IPMode in the other branch: 0 gives the DHCP
                // label, anything else the static label.
                ipMode = bccmd.is_dhcp == 0 ? GobalData.allcatalog.GetString("DHCP") : GobalData.allcatalog.GetString("Static IP");
                ipModeIndex = bccmd.is_dhcp;
                // Encoding.Unicode decodes the buffer as UTF-16 little-endian. Split('\0')[0]
                // keeps only the text before the first NUL, dropping trailing padding. The Replace
                // calls then strip the escaped NUL text and the character named in the last
                // Replace.
                ip = System.Text.Encoding.Unicode.GetString(bccmd.ip); ip = ip.Split('\0')[0]; ip = ip.Replace("&#x0;",""); ip = ip.Replace("쳌", "");
                gateway = System.Text.Encoding.Unicode.GetString(bccmd.gateway); gateway = gateway.Split('\0')[0]; gateway = gateway.Replace("&#x0;", "");gateway = gateway.Replace("쳌", "");
                subNet = System.Text.Encoding.Unicode.GetString(bccmd.sub_mark); subNet = subNet.Split('\0')[0]; subNet = subNet.Replace("&#x0;", "");subNet = subNet.Replace("쳌", "");
                mac = mac = System.Text.Encoding.Unicode.GetString(bccmd.mac); mac = mac.Split('\0')[0]; mac = mac.Replace("&#x0;", "");  mac = mac.Replace("쳌", "");
                pid = System.Text.Encoding.Unicode.GetString(bccmd.pid); pid = pid.Split('\0')[0]; pid = pid.Replace("\0", ""); pid = pid.Replace("&#x0;", ""); pid = pid.Replace("쳌", "");
                network = System.Text.Encoding.Unicode.GetString(bccmd.local_net); network = network.Split('\0')[0]; network = network.Replace("\0", ""); network = network.Replace("&#x0;", "");
                network_ip = System.Text.Encoding.Unicode.GetString(bccmd.local_ip); network_ip = network_ip.Split('\0')[0]; network_ip = network_ip.Replace("\0", ""); network_ip = network_ip.Replace("&#x0;", ""); network_ip = network_ip.Replace("쳌", "");
                // Leading and trailing whitespace is removed; after Trim, the preceding TrimStart
                // has no further effect.
                network_ip = network_ip.TrimStart();
                network_ip = network_ip.Trim();
                // This branch never sets barcode or the client mode, so for BroadCast2 packets
                // those keep their defaults of "" and 0.
                screen_width = bccmd.screen_w;
                screen_height = bccmd.screen_h;
                device_type = bccmd.screen_type;
                ap_ip = System.Text.Encoding.Unicode.GetString(bccmd.ap_wifi_ip); ap_ip = ap_ip.Split('\0')[0]; ap_ip = ap_ip.Replace("&#x0;", ""); ap_ip = ap_ip.Replace("쳌", "");
            }
            // Node assembly is shared by both branches. seq_id takes the PID text, and ftp_ip
            // copies ip so FTP and TCP target the same host. Credentials come from the current
            // login in GobalData. The ports are fixed values, not taken from the packet.
            LedshowYQ.Model.ScreenNode cm = new LedshowYQ.Model.ScreenNode();
            cm.Obj = new Alrerel.Xml.ScreenType();
            cm.Obj.unique_identifier = "";
            cm.Obj.seq_id = pid;
            cm.Obj.barcode = barcode;
            cm.Obj.strip_seq_id = seqid;
            cm.Obj.ip = ip;
            cm.Obj.ftp_ip = cm.Obj.ip;
            cm.Obj.ip_mode = ipModeIndex;
            cm.Obj.network_mode = netModeIndex;
            cm.Obj.mac = mac;
            cm.Obj.device_type = device_type;
            cm.Obj.user = GobalData.LoginUser;
            cm.Obj.pwd = GobalData.LoginPwd;
            cm.Obj.tcp_port = 5005;
            cm.Obj.ftp_port = 21;
            cm.Obj.w = screen_width;
            cm.Obj.h = screen_height;
            return cm;
        }
        # endregion

        /// <summary>                        
        /// 创建显示天气的Bmp图片
        /// </summary>
        public static IList<Bitmap> OnCreateDisplayWeatherBmp(PictureType pictureType, PictureUnitType pictureUnitType, Size spacingSize)
        {
            try
            {
                // display_mode is a numeric string. int.Parse throws on non-numeric text, which
                // lands in the catch and makes the method return null.
                bool isdynamic = FormPublicMethod.OnConvertInt32ToBool(int.Parse(pictureType.display_mode)); //true表示动态条   false表示一行
                bool ishaveicon = FormPublicMethod.OnConvertInt32ToBool(pictureType.icon_enable);//判断是否有icon图片
                Bitmap weatherbmp = null;
                Font weatherfont = null;
                string message = "";
                SizeF tmpSize;//用于计算文字所占长度
                SizeF spaceSizef = new SizeF(0, 12);
                int x = 0; int y = 0; string file_path = "";
                Image iconimage = null;
                string PathImageSave = pictureUnitType.file_path;
                //删除原图片
                if (File.Exists(PathImageSave))
                {
                    File.Delete(PathImageSave);
                }
                else
                {
                    PathImageSave = GobalData.ProjectPath + PathImageSave;
                    if (File.Exists(PathImageSave))
                    {
                        File.Delete(PathImageSave);
                    }
                }

                //获取天气
                if (pictureType.city == "")//测试用
                {
                    message = GobalData.allcatalog.GetString("Weather");
                }
                else
                {
                    // OnGetDisplayWeather supplies the text plus a font and an icon path through
                    // out parameters. Image.FromFile runs before the font check and throws if the
                    // icon file is missing, which ends in the catch with a null result.
                    message = OnGetDisplayWeather(pictureType, GobalData.DisplayGetWeatherTimeout, out weatherfont, out file_path);
                    iconimage = Image.FromFile(file_path);
                    if (weatherfont == null)
                    {
                        return null;
                    }

                    string  tmpstr = "";
                    tmpstr = message;
                    //计算第一个字天气的长宽
                    Bitmap tmpbmp = new Bitmap(pictureType.icon_w , pictureType.icon_h);
                    Graphics tmpgraphs = Graphics.FromImage(tmpbmp);
                    tmpSize = tmpgraphs.MeasureString(tmpstr, weatherfont);
                    // Measuring the first character throws on an empty message. The measured size
                    // plus spacingSize becomes the line step for the multi-line layout. Example: a
                    // 12×16 character with spacing (2, 4) gives a 14×20 step, so lines are drawn
                    // 20 pixels apart.
                    spaceSizef = tmpgraphs.MeasureString(tmpstr.Substring(0, 1), weatherfont);
                    spaceSizef = new SizeF(spaceSizef.Width + spacingSize.Width, spaceSizef.Height + spacingSize.Height);
                    // In dynamic mode the canvas is the whole cell (pictureType.w × h) in 32-bit
                    // ARGB, which keeps an alpha channel. In static mode it is sized to the
                    // content in 16-bit RGB555, which has none.
                    if (isdynamic)
                    {
                        //如果是动态的显示方式时,高度应该为当前单元格的高度
                        tmpSize = new SizeF(pictureType.w, pictureType.h);
                        weatherbmp = new Bitmap((int)tmpSize.Width, (int)tmpSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    }
                    else
                    {
                        //如果是静态的显示方式时,高度应该为文字的高度
                        // 将图片宽度归整
                        tmpSize = new SizeF((ishaveicon ? tmpSize.Width + pictureType.icon_w : tmpSize.Width), ishaveicon ? iconimage.Height : (int)(tmpSize.Height));
                        weatherbmp = new Bitmap((int)tmpSize.Width, (int)tmpSize.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                    }
                    Graphics graphs = Graphics.FromImage(weatherbmp);
                    SolidBrush scrollAreaBrush = new SolidBrush(GlobalHelper.OnConvertStringToColor(pictureType.font_color));
                    if (ishaveicon)
                    {
                        if (iconimage != null)
                        {
                            // The whole icon image is scaled into an icon_w × icon_h box at the
                            // top-left corner.
                            graphs.DrawImage(iconimage, new Rectangle(0, 0, pictureType.icon_w, pictureType.icon_h),
                            0, 0, iconimage.Width, iconimage.Height, GraphicsUnit.Pixel);

                            if (!isdynamic)///如果是水平显示则图标是右移，否则图标是下移
                            {
                                // The offsets chosen here shift all the text drawn afterwards.
                                // Without an enabled icon, x and y stay 0.
                                x = pictureType.icon_w;
                                y = 0;
                            }
                            else
                            {
                                x = 0;
                                y = pictureType.icon_h;
                            }

                        }
                    }
                    //按显示方式绘制图片
                    if (!isdynamic)
                    {
                        // Static mode strips newlines so the whole message is drawn on one line
                        // after the icon.
                        graphs.DrawString(message.Replace("\n", ""), weatherfont, scrollAreaBrush, new PointF(x, y));
                    }
                    else
                    {
                        // Dynamic mode draws each '\n'-separated part of the message on its own
                        // line.
                        string[] strs = message.Split('\n');
                        //发现有时图片太高，所以增加最小高度限制
                        int smallheight = ((int)tmpSize.Height - (iconimage != null ? iconimage.Height : 0)) / strs.Length;

                        if (!(smallheight > 10))
                        {
                            smallheight = 12;
                        }

                        for (int i = 0; i < strs.Length; i++)
                        {
                            // The first line starts at y = 0 when no icon is enabled, otherwise
                            // just below it at icon_h. Each later line moves down by
                            // spaceSizef.Height. Example: icon_h 32 and a step of 20 put three
                            // lines at y = 32, 52 and 72.
                            if (!FormPublicMethod.OnConvertInt32ToBool(pictureType.icon_enable) && i == 0)
                            {
                                y = 0;
                            }
                            else
                            {
                                if (i == 0)
                                    y = pictureType.icon_h;
                                else
                                    y = y + (int)spaceSizef.Height;
                            }
                            string tmpstr2 = strs[i];
                            graphs.DrawString(tmpstr2, weatherfont, scrollAreaBrush, new PointF(x, y));
                        }
                    }
                    graphs.Dispose();
                }

                // A path with no '.' is treated as a folder, and unique_identifier + ".bmp" is
                // appended. A dot anywhere counts, even in a folder name: "C:\a.b\dir" splits into
                // two parts, so no name is appended.
                string[] tmpArr = PathImageSave.Split('.');
                if (tmpArr.Length <= 1)
                {
                    PathImageSave = PathImageSave + "\\" + pictureUnitType.unique_identifier + ".bmp";
                }
                // Backslashes are swapped for the platform's separator before the bitmap is
                // written in BMP format.
                weatherbmp.Save(PathImageSave.Replace('\\', System.IO.Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                if (iconimage != null)
                    iconimage.Dispose();
                // The list holds the same Bitmap that was just saved, still undisposed, as its
                // only element.
                IList<Bitmap> bmpslist = new List<Bitmap>();
                bmpslist.Add(weatherbmp);
                return bmpslist;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged and null is returned, so callers must check
                // for null before using the list.
                logger.Error(ex.Message);
                return null;
            }
        }
    }
}
