/*
 * Holds default video conversion and video size values as plain classes with public fields, which
 * XmlSerializer can write and read.
 */
namespace LedshowYQ.Settings
{
    /// <summary>
    /// 默认参数集赋值
    /// </summary>
    public class YBAppVideoConvertDefaultValueSettings
    {
        /// <summary>
        /// When an instance is read with XmlSerializer, these initializers run first, so any
        /// element missing from the file keeps the value shown here.
        /// </summary>
        public bool Support_VideoConvert = true;
        public string Support_VideoCoder = "mpeg4-mp4v";
        public int Video_w = 640;
        public int Video_h = 480;
        public int Video_codec = 3;
        public int Video_bitrate = 1800;
        public int Video_FPS = 6;
        public int Video_Size = 14;
        public int Video_AspectRatio = 0;
        public int Video_Strecth = 0;
        public int Video_Container = 2;
        public int Audio_codec = 2;
        public int Audio_bitrate = 7;
        public int Audio_Channels = 1;
        public int Audio_SampleRate = 5;
        public int Video_average = 1;
        public int Video_average_bitrate = 1800;
    }

    /// <summary>
    /// 视频尺寸参数值
    /// </summary>
    public class YBAppVideoSizeValueSettings
    {
        public int Video_w = 640;
        public int Video_h = 480;
        /// <summary>
        /// XmlSerializer uses the field name, spelled as it stands, as the element name, so
        /// renaming it would stop existing files from supplying this value.
        /// </summary>
        public int Video_sconeds = 300;
    }
}
