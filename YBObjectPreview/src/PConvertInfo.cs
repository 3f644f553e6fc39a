using System;

namespace YBObjectPreview {
    /// <summary>
    /// 转换文件配置信息 PConvertInfo
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// </summary>
    public struct PConvertInfo {
        /// <summary>
        /// 屏幕宽
        /// </summary>
        public int w;
        /// <summary>
        /// 屏幕高
        /// </summary>
        public int h;
        /// <summary>
        /// 播出控制卡协议类型 
        /// （0：培新卡，1：立德普卡）
        /// </summary>
        public int cardstyle;
        /// <summary>
        /// 文件格式类型
        /// （0：汉字，1：英文）
        /// </summary>
        public int filestyle;
        /// <summary>
        /// 色彩
        /// （0：单色，1：彩色，2：双基色）
        /// </summary>
        public int picstyle;
        /// <summary>
        /// 特技（1-99：慢速显示）
        /// </summary>
        public int showstunt;
        /// <summary>
        /// 空点
        /// </summary>
        public int blanknum;
        /// <summary>
        /// 真正转换后图像页数
        /// （协议类型0：从0开始的实际页数，协议类型1：从1开始的实际页数加1）
        /// </summary>
        public int pagecount;
        /// <summary>
        /// 协议类型为1时，真正转换后最后一个图像宽
        /// </summary>
        public int lastpagew;
        /// <summary>
        /// 图片保存路径
        /// </summary>
        public IntPtr filepath;
        /// <summary>
        /// 需要转换的文本路径
        /// </summary>
        public IntPtr filename;
    }
}
