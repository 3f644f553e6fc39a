using System;

namespace YBObjectPreview {
    /// <summary>
    /// PEncodeLogo_Info
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// </summary>
    public struct YBPEncodeLogo_Info {
        /// <summary>
        /// 素材路径
        /// </summary>
        public IntPtr picpath;

        /// <summary>
        /// 转换后logo文件路径
        /// </summary>
        public IntPtr logopath;

        /// <summary>
        /// 放大模式0--手动调整1--自适应屏幕2--自适应背景
        /// </summary>
        public int PositionMode;

        /// <summary>
        /// logo的位置（绝对位置）
        /// </summary>
        public int LogoX;

        /// <summary>
        /// logo的位置（绝对位置）
        /// </summary>
        public int LogoY;

        /// <summary>
        /// Logo的宽度
        /// </summary>
        public int LogoW;

        /// <summary>
        /// Logo的高度
        /// </summary>
        public int LogoH;
    }
}
