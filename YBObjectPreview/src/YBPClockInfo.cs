using System;

namespace YBObjectPreview {
    /// <summary>
    /// 时钟配置信息单位
    /// </summary>
    public struct YBPClockUnit {
        /// <summary>
        /// 位置
        /// </summary>
        public int x;
        /// <summary>
        /// Together with x, these give the unit's rectangle in panel pixels.
        /// </summary>
        public int y;
        public int w;
        public int h;
        /// <summary>
        /// 水平横向对齐：1左2中3右
        /// </summary>
        public int align_h;
        /// <summary>
        /// 垂直对齐：1上2中3下
        /// </summary>
        public int align_v;
        /// <summary>
        /// 重叠方式:1替换2透明3逻辑运算
        /// </summary>
        public int style;
        /// <summary>
        /// 颜色
        /// </summary>
        public int color;
        /// <summary>
        /// 显示状态:1同步更新2固定3循环显示4定时显示
        /// </summary>
        public int mode;
        /// <summary>
        /// 字体名字
        /// </summary>
        public string font_name;
        /// <summary>
        /// 字体大小
        /// </summary>
        public int font_size;
        /// <summary>
        /// 是否加粗
        /// </summary>
        public int font_bold;
        /// <summary>
        /// 是否加斜
        /// </summary>
        public int font_italic;
        /// <summary>
        /// 是否有下划线
        /// </summary>
        public int font_underline;
        /// <summary>
        /// The table field has no counterpart in YBPClockUnitlist. The two layouts differ, and this
        /// one marshals strings instead of raw pointers.
        /// </summary>
        public string table;
    }

    /// <summary>
    /// 时钟配置信息单位list
    /// </summary>
    public struct YBPClockUnitlist {
        /// <summary>
        /// 位置
        /// </summary>
        public int x;
        /// <summary>
        /// Same rectangle as YBPClockUnit, but here font_name is an IntPtr that the caller
        /// allocates and owns.
        /// </summary>
        public int y;
        public int w;
        public int h;
        /// <summary>
        /// 水平横向对齐：1左2中3右
        /// </summary>
        public int align_h;
        /// <summary>
        /// 垂直对齐：1上2中3下
        /// </summary>
        public int align_v;
        /// <summary>
        /// 重叠方式:1替换2透明3逻辑运算
        /// </summary>
        public int style;
        /// <summary>
        /// 颜色
        /// </summary>
        public int color;
        /// <summary>
        /// 显示状态:1同步更新2固定3循环显示4定时显示
        /// </summary>
        public int mode;
        /// <summary>
        /// 字体名字
        /// </summary>
        public IntPtr font_name;
        /// <summary>
        /// 字体大小
        /// </summary>
        public int font_size;
        /// <summary>
        /// 是否加粗
        /// </summary>
        public int font_bold;
        /// <summary>
        /// 是否加斜
        /// </summary>
        public int font_italic;
        /// <summary>
        /// 是否有下划线
        /// </summary>
        public int font_underline;
    }

    /// <summary>
    /// 时钟配置信息
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// </summary>
    public struct YBPClockInfo {
        /// <summary>
        /// 时钟结果图像宽度
        /// </summary>
        public int w;
        /// <summary>
        /// 时钟结果图像高度
        /// </summary>
        public int h;
        /// <summary>
        /// 背景图片
        /// </summary>
        public IntPtr bg_pic;
        /// <summary>
        /// 背景色
        /// </summary>
        public int bg_color;
        /// <summary>
        /// 字体名字，不用管
        /// </summary>
        public IntPtr font_name;
        /// <summary>
        /// 字体大小，不用管
        /// </summary>
        public int font_size;
        /// <summary>
        /// 是否加粗，不用管
        /// </summary>
        public int font_bold;
        /// <summary>
        /// 是否加斜，不用管
        /// </summary>
        public int font_italic;
        /// <summary>
        /// 是否有下划线，不用管
        /// </summary>
        public int font_underline;
        /// <summary>
        /// 中心点大小
        /// </summary>
        public int rightangle_shape;
        /// <summary>
        /// 中心点外尺寸
        /// </summary>
        public int rightangle_width;
        /// <summary>
        /// 中心点颜色
        /// </summary>
        public int rightangle_color;
        /// <summary>
        /// 整点的形状，分为：1.无 2.小格 3.中格 4.大格 5.刻度
        /// </summary>
        public int integral_shape;
        /// <summary>
        /// 整点的尺寸
        /// </summary>
        public int integral_width;
        /// <summary>
        /// 整点的颜色
        /// </summary>
        public int integral_color;
        /// <summary>
        /// 分点的形状，分为：1.无 2.小格 3.中格 4.大格 5.刻度
        /// </summary>
        public int minute_shape;
        /// <summary>
        /// 分点的尺寸
        /// </summary>
        public int minute_width;
        /// <summary>
        /// 分点的颜色
        /// </summary>
        public int minute_color;
        /// <summary>
        /// 时针长
        /// </summary>
        public int hourhand_length;
        /// <summary>
        /// 时针宽
        /// </summary>
        public int hourhand_width;
        /// <summary>
        /// 时针色
        /// </summary>
        public int hourhand_color;
        /// <summary>
        /// 分针长
        /// </summary>
        public int minhand_length;
        /// <summary>
        /// 分针宽
        /// </summary>
        public int minhand_width;
        /// <summary>
        /// 分针色
        /// </summary>
        public int minhand_color;
        /// <summary>
        /// 秒针长
        /// </summary>
        public int sechand_length;
        /// <summary>
        /// 秒针宽
        /// </summary>
        public int sechand_width;
        /// <summary>
        /// 秒针色
        /// </summary>
        public int sechand_color;
        /// <summary>
        /// 时区标记:，0无效，1正偏移，-1负偏移
        /// </summary>
        public int timediff_flag;
        /// <summary>
        /// 时区标记小时数
        /// </summary>
        public int timediff_hour;
        /// <summary>
        /// 时区标记分钟数
        /// </summary>
        public int timediff_min;
        /// <summary>
        /// 表盘名称字体名称
        /// </summary>
        public IntPtr FTextFont_Name;
        /// <summary>
        /// 表盘名称字体大小
        /// </summary>
        public int FTextFont_Size;
        /// <summary>
        /// 表盘名称字体颜色
        /// </summary>
        public int FTextFont_Color;
        /// <summary>
        /// 表盘名称字体是否加粗
        /// </summary>
        public int FTextFont_bold;
        /// <summary>
        /// 表盘名称字体是否是斜体
        /// </summary>
        public int FTextFont_italic;
        /// <summary>
        /// 表盘名称字体是否有下划线
        /// </summary>
        public int FTextFont_underline;
        /// <summary>
        /// 自定义文本内容
        /// </summary>
        public IntPtr FText;
        /// <summary>
        /// 日期格式字体大小
        /// </summary>
        public int FDateFont_Size;
        /// <summary>
        /// 日期格式字体颜色
        /// </summary>
        public int FDateFont_Color;
        /// <summary>
        /// 日期格式字体是否加粗
        /// </summary>
        public int FDateFont_bold;
        /// <summary>
        /// 日期格式字体是否是斜体
        /// </summary>
        public int FDateFont_italic;
        /// <summary>
        /// 日期格式字体是否有下划线
        /// </summary>
        public int FDateFont_underline;
        /// <summary>
        /// 日期格式字体名称
        /// </summary>
        public IntPtr FDateFont_Name;
        /// <summary>
        /// 日期样式字体大小
        /// </summary>
        public int FWeekFont_Size;
        /// <summary>
        /// 日期样式字体颜色
        /// </summary>
        public int FWeekFont_Color;
        /// <summary>
        /// 日期样式字体是否加粗
        /// </summary>
        public int FWeekFont_bold;
        /// <summary>
        /// 日期样式字体是否是斜体
        /// </summary>
        public int FWeekFont_italic;
        /// <summary>
        /// 日期样式字体是否有下划线
        /// </summary>
        public int FWeekFont_underline;
        /// <summary>
        /// 日期样式字体名称
        /// </summary>
        public IntPtr FWeekFont_Name;
        /// <summary>
        /// 表盘标签是否启用
        /// </summary>
        public int FBShowText;
        /// <summary>
        /// 日期标签是否启用
        /// </summary>
        public int FBShowDate;
        /// <summary>
        /// 日期样式标签是否启用
        /// </summary>
        public int FBShowWeek;
        /// <summary>
        /// 日期格式
        /// </summary>
        public int FBDateStyle;
        /// <summary>
        /// 日期样式
        /// </summary>
        public int FBWeekStyle;
        /// <summary>
        /// 日期标签的X坐标
        /// </summary>
        public int FDateLabelX;
        /// <summary>
        /// 日期标签的Y坐标
        /// </summary>
        public int FDateLabelY;
        /// <summary>
        /// 日期样式标签的X坐标
        /// </summary>
        public int FWeekLabelX;
        /// <summary>
        /// 日期样式标签的Y坐标
        /// </summary>
        public int FWeekLabelY;
        /// <summary>
        /// 表盘标签的X坐标
        /// </summary>
        public int FTextLabelX;
        /// <summary>
        /// 表盘标签的Y坐标
        /// </summary>
        public int FTextLabelY;
        /// <summary>
        /// 日期标签的宽
        /// </summary>
        public int FDateLabelW;
        /// <summary>
        /// 日期标签的高
        /// </summary>
        public int FDateLabelH;
        /// <summary>
        /// 日期样式标签的宽
        /// </summary>
        public int FWeekLabelW;
        /// <summary>
        /// 日期样式标签的高
        /// </summary>
        public int FWeekLabelH;
        /// <summary>
        /// 表盘标签的宽
        /// </summary>
        public int FTextLabelW;
        /// <summary>
        /// 表盘标签的高
        /// </summary>
        public int FTextLabelH;
        /// <summary>
        /// 背景显示图像，不用管
        /// </summary>
        public IntPtr bg_picout;
        /// <summary>
        /// 表盘素材文件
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
