using System;

namespace YBObjectPreview {
    /// <summary>
    /// 倒数计时牌配置信息PCountDownInfo
    /// 为保证字段对齐
    /// 属性只能超出结果图像占用资源的宽度
    /// </summary>
    public struct YBPCountDownInfo {
        /// <summary>
        /// 结果图层宽度
        /// </summary>
        public int w;
        /// <summary>
        /// 结果图层高度
        /// </summary>
        public int h;
        /// <summary>
        /// 背景色
        /// </summary>
        public int bg_color;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public int font_color;
        /// <summary>
        /// /字体名
        /// </summary>
        public IntPtr font_name;
        /// <summary>
        /// 字体尺寸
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
        /// 时间显示方式 --1字符显示2图像显示
        /// </summary>
        public int singleshow;
        /// <summary>
        /// 对齐展示方式-- 0右对齐1左对齐
        /// </summary>
        public int alignshow;
        /// <summary>
        /// 时间坐标
        /// </summary>
        public int count_x;
        /// <summary>
        /// count_x and count_y place the time digits. The order of these ints must not change,
        /// because the native layout depends on it.
        /// </summary>
        public int count_y;
        /// <summary>
        /// 数字格式  -- 0时分秒1加日
        /// </summary>
        public int add_enable;
        /// <summary>
        /// 启用单位展示--0禁用1启用
        /// </summary>
        public int unit_enable;
        /// <summary>
        /// 限价--0限制在24小时之内1大于24小
        /// </summary>
        public int time_flag;
        /// <summary>
        /// 天的尺寸、单位选择（0为静态标签，1为单位变量）及展示时的单位
        /// </summary>
        public int day_width;
        /// <summary>
        /// Each unit is a width, a 0/1 enable flag and a text pointer, in that order. The day,
        /// hour, minute and second groups all repeat this pattern.
        /// </summary>
        public int dayunit_enable;
        /// <summary>
        /// A pointer to unit text that the caller allocates. It must stay valid for the length of
        /// the native call.
        /// </summary>
        public IntPtr dayunit_text;
        /// <summary>
        /// 时的尺寸、单位选择（0为静态标签，1为单位变量）及展示时的单位
        /// </summary>
        public int hour_width;
        public int hourunit_enable;
        /// <summary>
        /// Hour group, with the same three-field shape as the day group.
        /// </summary>
        public IntPtr hourunit_text;
        /// <summary>
        /// 分的尺寸、单位选择（0为静态标签，1为单位变量）及展示时的单位
        /// </summary>
        public int min_width;
        public int minunit_enable;
        /// <summary>
        /// Minute group, with the same three-field shape as the day group.
        /// </summary>
        public IntPtr minunit_text;
        /// <summary>
        /// 秒的尺寸、单位选择（0为静态标签，1为单位变量）及展示时的单位
        /// </summary>
        public int sec_width;
        public int secunit_enable;
        /// <summary>
        /// Second group, with the same three-field shape as the day group.
        /// </summary>
        public IntPtr secunit_text;
        /// <summary>
        /// 倒数日期yyyy-mm-dd
        /// </summary>
        public IntPtr target_date;
        /// <summary>
        /// 倒数时间hh：mm：ss
        /// </summary>
        public IntPtr target_time;
        /// <summary>
        /// 自定义文本
        /// </summary>
        public int custext_enable;
        /// <summary>
        /// Position of the custom text. It is used only when custext_enable is set.
        /// </summary>
        public int custext_x;
        public int custext_y;
        /// <summary>
        /// Custom text colour, passed as a raw int to the native side.
        /// </summary>
        public int custext_color;
        /// <summary>
        /// A pointer to the custom text, allocated by the caller.
        /// </summary>
        public IntPtr custext_content;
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
        /// 设置输出画面宽度
        /// </summary>
        public int reslt_w;
        /// <summary>
        /// 设置输出画面高度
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
