using System;

namespace YBObjectPreview {
    /// <summary>
    /// 阴历素材结构体 PLuarInfo
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// 标识的位数一定要和原文档一致（比如int,须保持4位）这样才能保证行间距的统一
    /// </summary>
    public struct YBPLuarInfo {
        /// <summary>
        /// 阴历画面宽度
        /// </summary>
        public int w;
        /// <summary>
        /// 阴历画面高度
        /// </summary>
        public int h;
        /// <summary>
        /// 背景色
        /// </summary>
        public int bg_color;
        /// <summary>
        /// 字体名
        /// </summary>
        public IntPtr font_name;
        /// <summary>
        /// 字体尺寸
        /// </summary>
        public int font_size;
        /// <summary>
        /// 字体是否加粗
        /// </summary>
        public int font_bold;
        /// <summary>
        /// 字体是否加斜
        /// </summary>
        public int font_italic;
        /// <summary>
        /// 字体是否有下划线
        /// </summary>
        public int font_underline;
        /// <summary>
        /// 该字段弃用
        /// </summary>
        public int timediff_flag; ///< 该字段弃用
        /// <summary>
        /// 该字段弃用
        /// </summary>
        public int timediff_hour; ///< 该字段弃用
        /// <summary>
        /// 该字段弃用
        /// </summary>
        public int timediff_min;  ///< 该字段弃用
        /// <summary>
        /// 显示方式 -- 1.时间格式显示 2.图像格式显示
        /// </summary>
        public int singleshow;
        /// <summary>
        /// 对齐方式 -- 0 右对齐 1 左对齐
        /// </summary>
        public int alignshow;
        /// <summary>
        /// 是否启用自定义文本
        /// </summary>
        public int usetxt;
        /// <summary>
        /// 自定义文本内容
        /// </summary>
        public IntPtr inputtxt;
        /// <summary>
        /// 自定义文本颜色
        /// </summary>
        public int inputtxtcolor;
        /// <summary>
        /// 阴历年月日是否启用
        /// </summary>
        public int useymd;
        /// <summary>
        /// 阴历年月日颜色
        /// </summary>
        public int ymdcolor;
        /// <summary>
        /// 阴历月份是否启用
        /// </summary>
        public int usemonth;
        /// <summary>
        /// 阴历月份颜色
        /// </summary>
        public int monthcolor;
        /// <summary>
        /// 阳历年月日是否启用
        /// </summary>
        public int usesolar;
        /// <summary>
        /// 阳历年月日颜色
        /// </summary>
        public int solarcolor;
        /// <summary>
        /// 最终画面宽度
        /// </summary>
        public int reslt_w;
        /// <summary>
        /// 最终画面高度
        /// </summary>
        public int reslt_h;
        /// <summary>
        /// 背景输出图像
        /// </summary>
        public IntPtr bg_picout;
        /// <summary>
        /// 背景图像
        /// </summary>
        public IntPtr res_file;
        /// <summary>
        /// 背景透明标志 0 -- 使用彩色，1 -- 透明
        /// </summary>
        public int transparent;
        /// <summary>
        /// 透明底值
        /// </summary>
        public int transparentcolor;
    }
}
