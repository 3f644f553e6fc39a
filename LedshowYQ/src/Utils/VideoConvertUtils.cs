/*
 * Checks a video file against per-device codec, bitrate and size rules, builds names for converted
 * copies, and looks up earlier conversions. OnCheckVideoAdaptLedCard probes the file through
 * YBObjPreview into a YBPPicInfo, runs a chain of early-return checks and answers with an int
 * code. GetConvertVideoInfo turns one device element of GobalData.DeviceListXml into a
 * ConvertVideoInfo, and ConvertFileName places converted files under GobalData.ConvertVideoPath.
 * OnCheckConvertVideoExist uses that same folder and prunes GobalData.ConvertInfos.Items, the
 * shared record list, before it decides whether a matching converted copy fits the screen.
 */
namespace LedshowYQ.Utils
{
    using log4net;
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using System.Xml;
    using YBObjectPreview;
    using LedshowYQ.Settings;
    using System.Windows.Forms;
    using System.IO;
    using Alrerel.Xml;
    using LedshowYQ.BrireLix;
    using System.Runtime.InteropServices;
    using System.Linq;
using Ledshow.Controller;

    public class VideoConvertUtils
    {
        public VideoConvertUtils()
        {
        }
        private void OnConvert(string srcName, string desName, ScreenType screenInfo, YBPPicInfo picInfos, XmlElement curDeviceElement, ArrayList convertVideoList)
        {
            YBAppVideoConvertDefaultValueSettings videoConvDefaultValueSettings = GobalData.VideoConvDefaultValueSettings;
            int video_speed = 0;
            int audio_speed = 0;
            // Each element child of the rules node overwrites video_speed and audio_speed, so the
            // last element's values are the ones kept.
            foreach (XmlNode node in curDeviceElement.SelectSingleNode(ProgramInfoXmlString.YB_Soft_Support_video_code_rules).ChildNodes) {
                if (node is XmlElement) {
                    XmlElement element = (XmlElement) node;
                    if (element != null) {
                        video_speed = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_max_video_rate, 0);
                        audio_speed = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_max_audio_rate, 0);
                    }
                }
            }
            int defQuality = convertVideoList.Count / 3;
            int nm = convertVideoList.Count % 3;
            ConvertVideoInfo videoInfo = GetConvertVideoInfo(screenInfo);
        }

        /// <summary>
        /// Joins the source name without extension, an underscore, codecStyle and priorityStyle
        /// with no separator between them, then a suffix picked by suffixName. For example, 2,
        /// "D:\v\clip.avi" and "h264" give ConvertVideoPath + "\clip_h264comm.mp4". A suffixName
        /// outside 0 to 8 leaves the suffix empty, so the name has no extension.
        /// </summary>
        public static string ConvertFileName(int suffixName, string filePath, string codecStyle, string priorityStyle = "comm")
        {
            string suffix = "";
            string newfilename = "";
            switch (suffixName)
            {
                case 0:
                    suffix = ".avi";
                    break;

                case 1:
                    suffix = ".mpeg";
                    break;

                case 2:
                    suffix = ".mp4";
                    break;

                case 3:
                    suffix = ".mov";
                    break;

                case 4:
                    suffix = ".mkv";
                    break;

                case 5:
                    suffix = ".flv";
                    break;

                case 6:
                    suffix = ".wmv";
                    break;

                case 7:
                    suffix = ".webm";
                    break;

                case 8:
                    suffix = ".3gp";
                    break;
            }
            newfilename = GobalData.ConvertVideoPath + @"\" + Path.GetFileNameWithoutExtension(filePath) + "_" + codecStyle + priorityStyle + suffix;
            return newfilename;
        }

        /// <summary>
        /// Looks up the element for screen.device_type in GobalData.DeviceListXml and copies its
        /// settings into a new ConvertVideoInfo. IsConvert comes from a child's inner text, Filter
        /// from an attribute of the video-infos child, and every other field from attributes of the
        /// VideoConvertInfo child.
        /// </summary>
        public static ConvertVideoInfo GetConvertVideoInfo(ScreenType screen)
        {
            ConvertVideoInfo serverinfo = new ConvertVideoInfo();
            int index = -1;
            int rcTypeIndex = -1;
            XmlElement element = DeviceListXmlTools.Get_device_list_device_from_device_type(GobalData.DeviceListXml, screen.device_type, ref index, ref rcTypeIndex);
            // Convert.ToInt32 throws FormatException on empty or non-numeric text; nothing here
            // catches it, so the exception reaches the caller.
            serverinfo.IsConvert = Convert.ToInt32(element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_video_convert).InnerText);
            XmlElement node = (XmlElement) element.SelectSingleNode(ProgramInfoXmlString.YB_Soft_video_infos);
            serverinfo.Filter = GobalData.GetXMLAttributeValue(node, ProgramInfoXmlString.YB_Soft_video_infos_filter, "");
            XmlElement element3 = (XmlElement) element.SelectSingleNode(ProgramInfoXmlString.VideoConvertInfo);
            serverinfo.VideoWidth = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoW, 0);
            serverinfo.VideoHeight = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoH, 0);
            serverinfo.VideoCodec = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoCodec, 0);
            serverinfo.VideoCodecStyle = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoCodecStyle, "");
            serverinfo.VideoLowBitrate = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoLBitrate, 0);
            serverinfo.VideoMBitrate = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoMBitrate, 0);
            serverinfo.VideoHBitrate = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoHBitrate, 0);
            serverinfo.VideoFPS = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoFPS, 0);
            serverinfo.VideoSize = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoSize, 0);
            serverinfo.VideoAspectRatio = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoAspectRatio, 0);
            serverinfo.VideoStrecth = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoStrecth, 0);
            serverinfo.VideoContainer = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoContainer, 0);
            serverinfo.AudioCodec = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoAudioCodec, 0);
            serverinfo.AudioBitrate = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoAudioBitrate, 0);
            serverinfo.AudioChannels = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoAudioChannels, 0);
            serverinfo.AudioSampleRate = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoAudioSampleRate, 0);
            serverinfo.IsCheckVideoName = GobalData.GetXMLAttributeValue(element3, ProgramInfoXmlString.VideoConvertInfoIsCheckViedoName, 0);
            return serverinfo;
        }

        /// <summary>
        /// Returns 0 when no check rejects the file. It returns 1 for most rejections: resolution,
        /// delay, excluded codecs, bitrate, size, 16-pixel alignment, or no matching encoding rule.
        /// It returns 2 when the probe recognises neither encoding nor fourcc, 3 for a fourcc in
        /// speicalVedioCode, 4 for an extension in specialVedioFilter, and 6 when the audio bitrate
        /// is over the rule. Checks run in order and the first failure decides, so an oversized
        /// file whose fourcc is also special returns 1, not 3.
        /// </summary>
        public static int OnCheckVideoAdaptLedCard(string videofile, string noSupportAudioCode, string noSupportVedioCode, string speicalVedioCode, string specialVedioFilter, int videoMaxW, int videoMaxH, int videoCheckStep, XmlNodeList support_video_code_element, ScreenType screen, bool isCheckResolution, out YBPPicInfo picinfo)
        {
            picinfo = new YBPPicInfo();
            bool isSupportVideo = false;
            string strprompt = "";
            string promptCaption = GobalData.allcatalog.GetString("Prompt");
            // filterstr is the extension without its dot: "clip.MP4" gives ".MP4", splitting on
            // '.' gives "" and "MP4", and the last part is kept. A name with no extension gives an
            // empty string.
            string s = Path.GetExtension(videofile);
            string[] split = s.Split(new char[] { '.' });
            string filterstr = split[split.Length - 1];
            // Each list is ';'-separated; null or empty input becomes an empty array, so its loop
            // below is skipped.
            string[] noAudioCodeList = string.IsNullOrEmpty(noSupportAudioCode) ? new string[0] : noSupportAudioCode.Split(new char[] { ';' });
            string[] noVideoCodeList = string.IsNullOrEmpty(noSupportVedioCode) ? new string[0] : noSupportVedioCode.Split(new char[] { ';' });
            string[] spVideoCodeList = string.IsNullOrEmpty(speicalVedioCode) ? new string[0] : speicalVedioCode.Split(new char[] { ';' });
            string[] spVideoFilterList = string.IsNullOrEmpty(specialVedioFilter) ? new string[0] : specialVedioFilter.Split(new char[] { ';' });
	        string ss = "";
            try
            {
                YBAppVideoSizeValueSettings settings = GobalData.VideoSizeValueSettings;
                // The limits passed in are stored here and read back later for the final width and
                // height check.
                settings.Video_h = videoMaxH;
                settings.Video_w = videoMaxW;
                // A path not found as given is retried relative to GobalData.ProjectPath.
                if (!File.Exists(videofile))
                {
                    videofile = GobalData.ProjectPath + videofile;
                }
                // The probe gets the screen's w and h along with the path, and it fills picinfo,
                // which every later check reads.
                YBObjPreview.YB_Get_Object_Preview_Video_Size(videofile, screen.w, screen.h, out picinfo, false);
                // With isCheckResolution set, anything wider than 0x500 (1280) or taller than 720
                // is rejected before any codec test.
                if (isCheckResolution && ((picinfo.width > 0x500) || (picinfo.height > 720)))
                {
                    isSupportVideo = false;
                    return 1;
                }
                string video_profile_str = Marshal.PtrToStringUni(picinfo.profilestr);
                // A delay more than 6 above GobalData.FrameRate is rejected: with FrameRate 25, a
                // delay of 31 passes and 32 returns 1.
                if (picinfo.delay > (GobalData.FrameRate + 6))
                {
                    return 1;
                }
                string video_encode_str = Marshal.PtrToStringUni(picinfo.encodestr);
                string video_fourcc_str = Marshal.PtrToStringUni(picinfo.fourccstr);
                // The file counts as unreadable only when both strings read "unknow". This is the
                // only check that shows a MessageBox, and the call blocks until the user closes
                // it.
                if (video_encode_str.Equals("unknow", StringComparison.CurrentCultureIgnoreCase) && video_fourcc_str.Equals("unknow", StringComparison.CurrentCultureIgnoreCase))
                {
                    strprompt = GobalData.allcatalog.GetString("The zone does not support the file format!");
                    MessageBox.Show(strprompt, promptCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return 2;
                }
                // Matching ignores case under the current culture, as in every list match in this
                // method; a hit returns 1 at once.
                if (noVideoCodeList.Count<string>() > 0 && !string.IsNullOrEmpty(video_fourcc_str))
                {
                    foreach (string ssFor in noVideoCodeList)
                    {
                        ss = ssFor;
                        if (string.Equals(video_fourcc_str, ss, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isSupportVideo = false;
                            return 1;
                        }
                    }
                }
                string audiocodestr = Marshal.PtrToStringUni(picinfo.audioencodestr);
                // An empty audio codec string skips the excluded-audio test entirely.
                if (noAudioCodeList.Count<string>() > 0 && !string.IsNullOrEmpty(audiocodestr))
                {
                    foreach (string sss in noAudioCodeList)
                    {
                        ss = sss;
                        if (string.Equals(audiocodestr, ss, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isSupportVideo = false;
                            return 1;
                        }
                    }
                }
                // This protocol and device type pair returns 0 without the title, encoding-rule,
                // size or special-list checks below.
                if ((screen.potocol_version == (int)Protocol_G2.Protocol_Second) && (screen.device_type == 0x2958))
                {
                    return 0;
                }
                string strtitle = Marshal.PtrToStringUni(picinfo.title);

                // The "unknow" test stops a title the probe could not read from matching a
                // ConvertVideoTitle setting of that same text.
                if (!strtitle.Equals("unknow", StringComparison.CurrentCultureIgnoreCase) && strtitle.Equals(GobalData.ConvertVideoTitle, StringComparison.CurrentCultureIgnoreCase))
                {
                    return 0;
                }
                
                // This stays true only if no rule element's encoding matches video_encode_str,
                // which leads to code 1 after the loop.
                bool isSupportFormat = true;
                
                // 开始循环
                foreach (XmlNode node in support_video_code_element)
                {
                    if (node is XmlElement)
                    {
                        XmlElement element = (XmlElement)node;
                        if (element == null)
                        {
                            continue;
                        }
                        string readState = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_video_code_name, "");
                        string encode_state = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_video_encode, "");
                        int video_speed = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_max_video_rate, 0);
                        int audio_speed = GobalData.GetXMLAttributeValue(element, ProgramInfoXmlString.YB_Soft_Support_max_audio_rate, 0);
	                    // The same device element is read again on every pass, so each iteration
	                    // sees the same IsCheckVideoName.
	                    ConvertVideoInfo videoInfo = GetConvertVideoInfo(screen);
	                    // With name checking on (0), an element whose name differs from the
	                    // extension, ignoring case, is skipped and the next element is tried.
	                    if (videoInfo.IsCheckVideoName == 0 && !string.Equals(readState, filterstr, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isSupportVideo = false;
                            continue;
                        }
                        // The first element that passes the name test with a matching encoding
                        // decides. Its video bitrate limit is raised by GobalData.VedioLevelSize:
                        // a limit of 4000 with a level of 500 accepts vbitframe up to 4500, and
                        // anything above returns 1.
                        if (String.Equals(video_encode_str, encode_state, StringComparison.CurrentCultureIgnoreCase))
                        {
                            isSupportFormat = false;
                            if (picinfo.vbitframe <= (video_speed + GobalData.VedioLevelSize))
                            {
                                // Audio bitrate is tested only while the AudioConvert setting is
                                // on; over the limit returns 6, otherwise the loop ends with
                                // isSupportVideo true.
                                if (GobalData.AppSoftConfigInfo.AudioConvert)
                                {
                                    if (picinfo.abitframe <= audio_speed)
                                    {
                                        isSupportVideo = true;
                                        break;
                                    }
                                    isSupportVideo = false;
                                    return 6;
                                }
                                isSupportVideo = true;
                                break;
                            }
                            isSupportVideo = false;
                            return 1;
                        }
                    }
                }
                if (isSupportFormat)
                {
                    isSupportVideo = false;
                    return 1;
                }
                if (isSupportVideo)
                {
                    // The limit here is videoMaxW by videoMaxH from the arguments; a larger width
                    // or height returns 1.
                    if ((picinfo.width <= settings.Video_w) && (picinfo.height <= settings.Video_h))
                    {
                        isSupportVideo = true;
                    }
                    else
                    {
                        isSupportVideo = false;
                        return 1;
                    }
                    if (isSupportVideo)
                    {
                        // With videoCheckStep 1, both sides must be multiples of 16: 1920x1088
                        // passes, while 1920x1080 leaves a remainder of 8 and returns 1.
                        if (videoCheckStep == 1)
                        {
                            if ((picinfo.width % 16) == 0 && (picinfo.height % 16) == 0)
                            {
                                isSupportVideo = true;
                            }
                            else
                            {
                                isSupportVideo = false;
                                return 1;
                            }
                        }
                    }
                    // The special lists come last, so code 3 or 4 is possible only after every
                    // check above has passed; the fourcc list is tested before the extension list.
                    if (spVideoCodeList.Count<string>() > 0 && !string.IsNullOrEmpty(video_fourcc_str))
                    {
                        foreach (string ssFor in spVideoCodeList)
                        {
                            ss = ssFor;
                            if (string.Equals(video_fourcc_str, ss, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isSupportVideo = false;
                                return 3;
                            }
                        }
                    }
                    if (spVideoFilterList.Count<string>() > 0 && !string.IsNullOrEmpty(filterstr))
                    {
                        foreach (string ssFor in spVideoFilterList)
                        {
                            ss = ssFor;
                            if (string.Equals(filterstr, ss, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isSupportVideo = false;
                                return 4;
                            }
                        }
                    }
                }
                else
                {
                    if (spVideoCodeList.Count<string>() > 0 && !string.IsNullOrEmpty(video_fourcc_str))
                    {
                        foreach (string ssFor in spVideoCodeList)
                        {
                            ss = ssFor;
                            if (string.Equals(video_fourcc_str, ss, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isSupportVideo = false;
                                return 3;
                            }
                        }
                    }
                    if (spVideoFilterList.Count<string>() > 0 && !string.IsNullOrEmpty(filterstr))
                    {
                        foreach (string ssFor in spVideoFilterList)
                        {
                            ss = ssFor;
                            if (string.Equals(filterstr, ss, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isSupportVideo = false;
                                return 4;
                            }
                        }
                    }
                    return 1;
                }

            }
            catch (Exception exception)
            {
                // The exception is logged with its message only, and control then reaches the
                // final return 0.
                logger.ErrorFormat("OnCheckVideoAdaptLedCard >> ERROR>{0:s}", exception.Message);
                isSupportVideo = false;
            }
            return 0;
        }
        /// <summary>
        /// Returns true when GobalData.ConvertInfos holds a record for convertSrcName,
        /// convertDestName can be probed, and the record's stored style fits forceInfo or the
        /// screen's device type. Along the way it prunes records whose files are gone.
        /// </summary>
        public static bool OnCheckConvertVideoExist(string convertSrcName, string convertDestName, Model.ScreenNode sn, string forceInfo = "")
        {
            // When the output folder is missing it is created and every record is cleared, so the
            // method returns false without consulting any record.
            if (!Directory.Exists(GobalData.ConvertVideoPath))
            {
                Directory.CreateDirectory(GobalData.ConvertVideoPath);
                GobalData.ConvertInfos.Items.Clear();
            }
            else
            {
                // Pruning works on a copy while the original Items are enumerated, so a removal
                // never changes the collection being iterated.
                var list = new List<ConvertType>();
				foreach(var convertOne in GobalData.ConvertInfos.Items)
				{
					ConvertType type = convertOne;
					list.Add(type);
				}


				foreach (var convertOne in GobalData.ConvertInfos.Items)
				{
                    ConvertType type = convertOne;
					// A record is dropped if either its source or its converted file is gone; a
					// second Remove for the same record finds nothing and changes nothing.
					if (!File.Exists(type.src_name))
					{
						list.Remove(type);
					}
                    if (!File.Exists(type.convert_name))
                    {
                        list.Remove(type);
                    }
                    // A missing or unreadable convertDestName stops the loop at the first matching
                    // record and leaves the records after it unchecked. Otherwise every record
                    // with this source name is tested in turn.
                    if (type.src_name == convertSrcName)
					{
						if (!File.Exists(convertDestName))
						{
							break;
						}
						YBPPicInfo pInfo = new YBPPicInfo();
						YBObjPreview.YB_Get_Object_Preview_Video_Size(convertDestName, sn.Obj.w, sn.Obj.h, out pInfo, false);
						string encode_str = Marshal.PtrToStringUni(pInfo.encodestr);
						string fourcc_str = Marshal.PtrToStringUni(pInfo.fourccstr);
						if ((encode_str.ToLower() == "unknow") && (fourcc_str.ToLower() == "unknow"))
						{
							break;
						}
						// A non-empty forceInfo replaces the device rules: only a record with
						// is_force 1 and a force_info equal to it under ordinal, case-sensitive
						// comparison counts.
						if (!string.IsNullOrEmpty(forceInfo))
						{
							if ((type.is_force == 1) && type.force_info.Equals(forceInfo))
							{
								return true;
							}
						}
						else if ((sn.Obj.device_type == 0x158) || (sn.Obj.device_type == 0x258) || (sn.Obj.device_type == 0x358) || (sn.Obj.device_type == 0x8358))
						{
							// For the four listed device types, a record counts when
							// OnConvertStringToBool(convert_style) is true. This test must stay
							// ahead of the range test, because 0x8358 also lies between 0x2058 and
							// 0xa710 and would otherwise need convert_style "2".
							if (FormPublicMethod.OnConvertStringToBool(type.convert_style))
							{
								return true;
							}
						}
						else if ((sn.Obj.device_type >= 0x2058) && (sn.Obj.device_type <= 0xa710))
						{
							// Other types from 0x2058 to 0xa710 inclusive need convert_style
							// exactly "2"; any remaining type needs OnConvertStringToBool to be
							// false.
							if (type.convert_style == "2")
							{
								return true;
							}
						}
						else if (!FormPublicMethod.OnConvertStringToBool(type.convert_style))
						{
							return true;
						}
					}
				}
                // A return of true skips this assignment, so removals made in that call are not
                // written back to the shared records.
                GobalData.ConvertInfos.Items = list;
            }
            return false;
        }     

        /// <summary>
        /// Class-wide log4net logger, written to by the catch in OnCheckVideoAdaptLedCard.
        /// </summary>
        private static readonly ILog logger =LogManager.GetLogger(typeof(VideoConvertUtils));
    }
    /// <summary>
    /// Groups a ConvertVideoInfo with an application path, source and destination names, a rate, a
    /// target width and height, and Csguid; it has no behaviour of its own.
    /// </summary>
    public class EncodeConvertVideoInfo
	{
	    public ConvertVideoInfo ConvertInfo { get; set; }
        public string AppPath { get; set; }
        public string SrcName { get; set; }
        public string DesName { get; set; }
        public int SupportVideoRate { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
        public string Csguid { get; set; }
    }

    /// <summary>
    /// Filled field by field by GetConvertVideoInfo, which leaves VideoAverage and
    /// VideoAverageBitrate at 0; OnCheckVideoAdaptLedCard reads only IsCheckVideoName from it.
    /// </summary>
    public class ConvertVideoInfo
    {
        public int IsConvert { get; set; }
        public string Filter { get; set; }
        public int VideoWidth { get; set; }
        public int VideoHeight { get; set; }
        public int VideoCodec { get; set; }
	    public string VideoCodecStyle { get; set; }
        public int VideoLowBitrate { get; set; }
        public int VideoMBitrate { get; set; }
        public int VideoHBitrate { get; set; }
        public int VideoFPS { get; set; }
        public int VideoSize { get; set; }
        public int VideoAspectRatio { get; set; }
        public int VideoStrecth { get; set; }
        public int VideoContainer { get; set; }
        public int AudioCodec { get; set; }
        public int AudioBitrate { get; set; }
        public int AudioChannels { get; set; }
        public int AudioSampleRate { get; set; }
        public int VideoAverage { get; set; }
        public int VideoAverageBitrate { get; set; }
        public int IsCheckVideoName { get; set; }
    }
}
