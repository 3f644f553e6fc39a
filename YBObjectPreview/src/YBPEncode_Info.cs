using System;

namespace YBObjectPreview {
    /// <summary>
    /// PEncode_Info
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// </summary>
    public struct YBPEncode_Info {
        /// <summary>
        /// 应用程序工作根目录
        /// </summary>
        public IntPtr apppath;
        /// <summary>
        /// 原始文件
        /// </summary>
        public IntPtr srcname;
        /// <summary>
        /// 目标文件
        /// </summary>
        public IntPtr dstname;

        /// <summary>
        /// 标题（储存日志用）
        /// </summary>
        public IntPtr title;

        /// <summary>
        /// 是否copy源文件  1：yes  0：no
        /// </summary>
        public int Video_copy;
        /// <summary>
        /// 设置视频输出宽度
        /// </summary>
        public int Video_w;
        /// <summary>
        /// 设置视频输出高度
        /// </summary>
        public int Video_h;
        /// <summary>
        /// 设置视频编码格式
        /// </summary>
        public int Video_codec;
        /// <summary>
        /// 设置视频输出码率
        /// </summary>
        public int Video_bitrate;
        /// <summary>
        /// 视频时间轴获取方式0：系统时间，1：视频源FPS
        /// </summary>
        public int Video_FPS;
        /// <summary>
        /// 视频尺寸1：按比例缩放2：按照外间裁剪3：按照内间裁剪
        /// </summary>
        public int Video_Size;
        /// <summary>
        /// 画面比例
        /// </summary>
        public int Video_AspectRatio;
        /// <summary>
        /// 画面留白方式
        /// </summary>
        public int Video_Strecth;
        /// <summary>
        /// 编码容器格式
        /// </summary>
        public int Video_Container;

        /// <summary>
        ///  是否copy源文件  1：yes  0：no
        /// </summary>
        public int Audio_copy;
        /// <summary>
        /// 设置音频编码格式
        /// </summary>
        public int Audio_codec;
        /// <summary>
        /// 设置音频输出码率
        /// </summary>
        public int Audio_bitrate;
        /// <summary>
        /// 声道数
        /// </summary>
        public int Audio_Channels;
        /// <summary>
        /// 采样率
        /// </summary>
        public int Audio_SampleRate;

        /// <summary>
        /// 最大码率编码标识
        /// </summary>
        public int Video_Maxrate;
        /// <summary>
        /// Buffer大小
        /// </summary>
        public int Video_Maxrate_buffsize;
        /// <summary>
        /// Buffer主率
        /// </summary>
        public int Video_Maxrate_bitrate;
    }
}
