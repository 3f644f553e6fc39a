using System;

namespace YBObjectPreview {
    /// <summary>
    /// 多媒体图像信息
    /// </summary>
    public struct YBPPicInfo {
        /// <summary>
        /// 宽度
        /// </summary>
        public int width;
        /// <summary>
        /// 高度
        /// </summary>
        public int height;
        /// <summary>
        /// 素材时长（毫秒）
        /// </summary>
        public Int64 len;
        /// <summary>
        /// 延时
        /// </summary>
        public Int64 delay;
        /// <summary>
        /// 总帧数
        /// </summary>
        public Int64 framecount;
        /// <summary>
        /// 视频最大码率
        /// </summary>
        public Int64 vbitframe;
        /// <summary>
        /// 音频最大码率
        /// </summary>
        public Int64 abitframe;
        /// <summary>
        /// 视频编码格式
        /// </summary>
        public IntPtr encodestr;
        /// <summary>
        /// 视频fourcc信息
        /// </summary>
        public IntPtr fourccstr;
        /// <summary>
        /// 视频编码级别
        /// </summary>
        public IntPtr profilestr;
        /// <summary>
        /// 音频频编码格式
        /// </summary>
        public IntPtr audioencodestr;
        /// <summary>
        /// 素材标题或封面名称
        /// </summary>
        public IntPtr title;
    }
}
