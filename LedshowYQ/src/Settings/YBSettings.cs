using LedshowYQ.Settings;
using System;
using System.Drawing;

namespace LedshowYQ.Settings
{
    /// <summary>
    /// 预览区场景默认参数
    /// </summary>
    public class YBSceneDefaultValueSettings
    {
        /// <summary>
        /// 播放方式 1-单次播放; 2-循环播放, 默认1
        /// </summary>
        public int play_mode = 1;

        /// <summary>
        /// 第二个播放方式参数，如单次播放时为播放次数，循环播放时为播放时长, 默认1
        /// </summary>
        public int play_time = 1;
    }

    /// <summary>
    /// 预览区图片窗口默认参数
    /// </summary>
    public class YBPicturePanelDefaultValueSettings
    {   
        /// <summary>
        /// 图片窗口相对预览区左上角点水平坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 图片窗口相对预览区左上角点垂直坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 图片窗口水平宽度，默认128
        /// </summary>
        public int w = 128;

        /// <summary>
        /// 图片窗口垂直高度，默认96
        /// </summary>
        public int h = 96;

        /// <summary>
        /// 图片显示层级 0-于播放区窗口重合 1-最上层 2-最下层，默认0
        /// </summary>
        public int trans_order = 0;

        /// <summary>
        /// 图片透明度0~100，默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 是否镂空，默认true
        /// </summary>
        public bool bg_transparency = true;
    }

    /// <summary>
    /// 预览区单个图片单元默认参数
    /// </summary>
    public class YBPictureUnitDefaultValueSettings
    {
        /// <summary>
        /// 图片停留时间，默认5秒
        /// </summary>
        public int stay_time = 5;

        /// <summary>
        /// 图片显示模式, 0-单图,1-大图,默认0
        /// </summary>
        public int pic_show_mode = 0;

        /// <summary>
        /// 显示特技，0-选择顺序播放， 1- 随机播放， 2～9：分别为 2-图像向左拉出，3-图像向右拉出，4-图像向上拉出， 
        /// 5-图像向下拉出， 6-扫描向上展开， 7-扫描向下闭合， 8-扫描向中间闭合， 9-扫描向四周展开，
        /// 10-图像向上移动，顶格向下覆盖达到显示效果，11-图片向左移动，顶格向右覆盖达到显示效果，默认0
        /// </summary>
        public int trans_index = 0;

        /// <summary>
        /// 显示特技，0-无特技, 1-随机播放， 2-10与大屏显示特技一致，默认1
        /// 无特技，默认随机播放
        /// 其他同大屏特技分类传入
        /// </summary>
        public int display_effects = 1;

        /// <summary>
        /// 显示特技速度，0-10，默认1
        /// </summary>
        public int display_speed = 1;

        /// <summary>
        /// 清屏特技效果，0-无特技，1-随机播放， 2-10，值分别与大屏相对应，默认0
        /// 无特技，默认不清屏
        /// </summary>
        public int clear_effects = 0;

        /// <summary>
        /// 清屏特技速度，0-10，默认1
        /// </summary>
        public int clear_speed = 1;

        /// <summary>
        /// 像素移动速度，0-无移动，2-5与大屏一致，PC上位机选择顺序播放才生效，默认1
        /// </summary>
        public int pixel_speed = 1;

        /// <summary>
        /// 间隔像素数量-动画过度隔点像素，0-无间隔 ，默认40
        /// </summary>
        public int blank_num = 40;

        /// <summary>
        /// 图片是否透明 默认true
        /// </summary>
        public bool transparent = true;

        /// <summary>
        /// 是否镂空 默认是false
        /// </summary>
        public bool bg_transparency = false;
    }

    /// <summary>
    /// 预览区动态视频窗口默认参数
    /// </summary>
    public class YBVideoPanelDefaultValueSettings
    {
        /// <summary>
        /// 动视窗口相对预览区左上角点水平坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 动视窗口相对预览区左上角点垂直坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 动视窗口水平宽度,32整数倍，默认128
        /// </summary>
        public int w = 128;

        /// <summary>
        /// 动视窗口垂直高度,32整数倍，默认96
        /// </summary>
        public int h = 96;

        /// <summary>
        /// 音量0-100，默认50
        /// </summary>
        public int volume = 50;

        /// <summary>
        /// 透明度0-100，默认100
        /// </summary>
        public int transparency = 100;
    }

    /// <summary>
    /// 预览区单个动态视频单元默认参数
    /// </summary>
    public class YBVideoUnitDefaultValueSettings
    {
        /// <summary>
        /// 播放时长0-600秒，默认0
        /// </summary>
        public int play_time = 0;

        /// <summary>
        /// 音量0-100，默认50
        /// </summary>
        public int volume = 50;

        /// <summary>
        /// 大小模式0-自动拉伸，1-原大显示, 默认0
        /// </summary>
        public int scale_mode = 0;
    }

    /// <summary>
    /// 预览区时钟窗口默认参数
    /// </summary>
    public class YBClockPanelDefaultValueSettings
    {
        /// <summary>
        /// 时钟窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 时钟窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 时钟窗口宽度， 默认96
        /// </summary>
        public int w = 96;

        /// <summary>
        /// 时钟窗口高度，默认96
        /// </summary>
        public int h = 96;

        /// <summary>
        /// 时钟背景图片路径，默认值为null
        /// </summary>
        public string bg_pic;

        /// <summary>
        /// 日期显示格式
        /// </summary>
        public string date_format;

        /// <summary>
        /// 星期显示格式
        /// </summary>
        public string week_format;

        /// <summary>
        /// 时钟背景颜色，默认透明
        /// </summary>
        public Color bg_color = Color.Transparent;

        /// <summary>
        /// 播放区时钟窗口透明度，默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 预览区，时钟窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 预览区，时钟窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 预览区，时钟窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 预览区，时钟窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 预览区，时钟窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// Each dial mark group (right-angle, hour, minute) uses shape 0 none, 1 dot, 2 line.
        /// Setting a shape to 0 hides that group whatever its width or colour.
        /// </summary>
        public int rightangle_shape = 1; //表盘直角坐标刻度线图形：“0-无；1-点形；2-线形”,默认点形
        /// <summary>
        /// Widths are bytes, so a mark width can only be 0 to 255. Right-angle and hour marks start
        /// at 3 and minute marks at 2, so quarter and hour marks stand out from the minute marks.
        /// </summary>
        public byte rightangle_width = 3;//表盘直角坐标刻度线宽度，默认3
        public Color rightangle_color = Color.White;//表盘直角坐标刻度线颜色，默认白色
        /// <summary>
        /// The hour marks share shape, width and colour with the right-angle marks by default. Only
        /// the separate fields let them be styled apart.
        /// </summary>
        public int integral_shape = 1;//表盘整点刻度线图形：“0-无；1-点形；2-线形”,默认点形
        public byte integral_width = 3;//表盘整点刻度线宽度，默认3
        public Color integral_color = Color.White;//表盘整点刻度线颜色，默认白色
        /// <summary>
        /// With equal shape, the minute marks are told apart by their thinner width of 2 and a
        /// different colour from the hour marks.
        /// </summary>
        public int minute_shape = 1;//表盘分钟刻度线图形：“0-无；1-点形；2-线形”,默认点形
        public byte minute_width = 2;//表盘分钟刻度线宽度，默认2
        public Color minute_color = Color.Lime;//表盘分钟刻度线颜色，默认青色
        /// <summary>
        /// Hand lengths are fractions below 1 that rise from hour (0.6) to minute (0.7) to second
        /// (0.8), so each hand can be told apart by length alone. Keep that order when changing
        /// them.
        /// </summary>
        public float hourhand_length = 0.6f;//表盘时针长度，默认0.6
        /// <summary>
        /// Hand widths are bytes like the mark widths. The second hand is the thinnest at 1,
        /// against 2 for the hour and minute hands.
        /// </summary>
        public byte hourhand_width = 2;//表盘时针宽度，默认2
        public Color hourhand_color = Color.Yellow;//表盘时针颜色，默认黄色
        /// <summary>
        /// The minute hand shares its Lime colour with the minute marks.
        /// </summary>
        public float minhand_length = 0.7f;//表盘分针长度，默认0.7
        public byte minhand_width = 2;//表盘分针宽度，默认2
        public Color minhand_color = Color.Lime;//表盘分针颜色，默认青色
        /// <summary>
        /// The second hand is the longest and the thinnest, and it is red so it stands out from the
        /// other two hands.
        /// </summary>
        public float secondhand_length = 0.8f;//表盘秒针长度，默认0.8
        public byte secondhand_width = 1;//表盘秒针宽度，默认1
        public Color secondhand_color = Color.Red;//表盘秒针颜色，默认红色

        /// <summary>
        /// The custom-text switch is the string "0" or "1", not a bool. It is written as text like
        /// the font style flags, so keep it to those two values.
        /// </summary>
        public string custext_enable = "0";//客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// <summary>
        /// Custom text has its own font fields, separate from the clock's font_name and font_size,
        /// so changing one set does not change the other.
        /// </summary>
        public string custext_font_name = "Microsoft YaHei"; //客制化文字字体名称， 默认微软雅黑
        /// <summary>
        /// The custom text size is a ushort here, while the other font sizes in this class are int.
        /// It cannot hold a negative value.
        /// </summary>
        public ushort custext_font_size = 12; //客制化文字字体大小，默认12
        public string custext_font_bold = "0"; //客制化文字字体加粗,“1加粗；0，不加粗”, 默认不加粗
        public string custext_font_italic = "0"; //客制化文字字体斜体, "1斜体；0，不斜体”, 默认不斜体
        public string custext_font_underline = "0"; //客制化文字字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        public Color custext_fontcolor = Color.Yellow; //客制化文字颜色，默认黄色
        /// <summary>
        /// Empty content with the switch off shows nothing. Turning the switch on while this is
        /// still empty also gives no visible text.
        /// </summary>
        public string custext_context = ""; //客制化文字内容（默认为空）

        /// <summary>
        /// The location type is a string flag, "1" or "2", not an int.
        /// </summary>
        public string timediff_flag = "1";//经纬点位置类型，1为国内城市点位，2为国际点位
        /// <summary>
        /// The hour offset and the minute offset make up one time-zone shift, so set them together.
        /// Both at 0 means no shift from local time.
        /// </summary>
        public byte timediff_hour = 0; //经纬点位置时间差小时部分，默认0,带符号的8位整数，-12～+12 ,负时表示西区
        /// <summary>
        /// The minute part allows up to ±30, which covers half-hour zones on top of the hour
        /// offset.
        /// </summary>
        public byte timediff_min = 0;//经纬点位置时间差分钟部分，默认0,带符号的8位整数，-30～+30 ,负时表示西区

        /// <summary>
        /// The date block is off by default, so its colour, format and font only take effect once
        /// this is "1".
        /// </summary>
        public string date_enable = "0";//日期显示开关，0 关闭， 1打开 ，默认关闭
        public Color date_color = Color.Lime; //日期显示颜色，默认青色
        /// <summary>
        /// date_format_index selects a format from a list. Index 0 is the default.
        /// </summary>
        public int date_format_index = 0;//日期显示格式， 0为yy-MM-dd 默认索引0
        public string date_font_name = "Microsoft YaHei"; //日期字体名称，Microsoft YaHei
        /// <summary>
        /// The font index and font_name should name the same font. Change them together so the font
        /// selected by index and the name stored here stay in step.
        /// </summary>
        public int date_font_name_index = 0;//字体名称索引
        public int date_font_size = 12; //日期字体大小，默认12
        /// <summary>
        /// Unlike the clock-wide font_bold above, which is the string "0" or "1", the date style
        /// flags are ints holding 0 or 1.
        /// </summary>
        public int date_font_bold = 0; //日期字体加粗,“1加粗；0，不加粗”, 默认不加粗
        public int date_font_italic = 0; //日期字体斜体, "1斜体；0，不斜体”, 默认不斜体
        public int date_font_underline = 0; //日期字体下划线，"1有下划线；0，不加下划线”, 默认无下划线

        /// <summary>
        /// The week block is off by default, like the date block, so its settings below are unused
        /// until this is "1".
        /// </summary>
        public string week_enable = "0";//星期显示开关，0 关闭， 1打开 ，默认关闭
        public Color week_color = Color.Yellow; //星期显示颜色，默认黄色
        /// <summary>
        /// Format index 0 selects the first week format entry.
        /// </summary>
        public int week_format_index = 0;//星期显示格式， 0为“星期四”
        public string week_font_name = "Microsoft YaHei"; // 星期显示字体名称，微软雅黑
        /// <summary>
        /// The week font defaults to index 258, while the date font above defaults to 0, even
        /// though both use the same font name.
        /// </summary>
        public int week_font_name_index = 258; // 星期显示字体名称索引
        public int week_font_size = 12; //星期字体大小，默认12
        /// <summary>
        /// The week style flags are ints holding 0 or 1, matching the date flags rather than the
        /// string flags of the clock font.
        /// </summary>
        public int week_font_bold = 0; //星期字体加粗,“1加粗；0，不加粗”, 默认不加粗
        public int week_font_italic = 0; //星期字体斜体, "1斜体；0，不斜体”, 默认不斜体
        public int week_font_underline = 0; //星期字体下划线，"1有下划线；0，不加下划线”, 默认无下划线

        /// <summary>
        /// A third font set with no switch of its own. It has the same name, index 258 and size 12
        /// as the week font.
        /// </summary>
        public string text_font_name = "Microsoft YaHei";
        public int text_font_name_index = 258;
        public int text_font_size = 12;
        /// <summary>
        /// Same 0/1 int convention as the date and week style flags.
        /// </summary>
        public int text_font_bold = 0;
        public int text_font_italic = 0;
        public int text_font_underline = 0;
    }

    /// <summary>
    /// 预览区时间窗口默认参数
    /// </summary>
    public class YBTimePanelDefaultValueSettings
    {
        /// <summary>
        /// 时间区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 时间区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 时间区域窗口宽度， 默认117
        /// </summary>
        public int w = 117;

        /// <summary>
        /// 时间区域窗口高度，默认64
        /// </summary>
        public int h = 64;

        /// <summary>
        /// 播放区时间窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 预览区，时间窗口字体名称索引
        /// </summary>
        public int font_name_index = 258;

        /// <summary>
        /// 预览区，时间窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 预览区，时间窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 预览区，时间窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 预览区，时间窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 日期显示开关，0 关闭， 1打开 ，默认关闭
        /// </summary>
        public string date_enable = "0";

        /// <summary>
        /// 日期显示颜色，默认粉色
        /// </summary>
        public Color date_color = Color.Magenta;

        /// <summary>
        /// 日期显示格式，默认0(yy年M月dd日)
        /// </summary>
        public int date_format_index = 0;

        /// <summary>
        /// 预览区时间窗口和时钟窗口保存日期格式为yy年M月dd日，1234 5月6日
        /// </summary>
        public string date_format;

        /// <summary>
        /// 月份表
        /// </summary>
        public string month_table;

        /// <summary>
        /// 时间显示开关，0 关闭， 1打开 ，默认打开
        /// </summary>
        public string time_enable = "1";

        /// <summary>
        /// 时间显示颜色，默认青色
        /// </summary>
        public Color time_color = Color.Lime;

        /// <summary>
        /// 时间显示格式，0 为12小时制
        /// </summary>
        public int time_format_index = 0;

        /// <summary>
        /// 预览区时间窗口和时钟窗口保存12小时制格式为hh:mm:ss tt 12:12:12 上午/下午
        /// </summary>
        public string time_format;

        /// <summary>
        /// 上下午表
        /// </summary>
        public string halfday_table;

        /// <summary>
        /// 星期显示开关，0 关闭， 1打开 ，默认关闭
        /// </summary>
        public string week_enable = "0";

        /// <summary>
        /// 星期显示颜色，默认黄色
        /// </summary>
        public Color week_color = Color.Yellow;//星期 默认颜色 #FFFFFF00

        /// <summary>
        /// 星期显示格式，0为“星期”
        /// </summary>
        public int week_format_index = 0;

        /// <summary>
        /// 预览区时间窗口和时钟窗口保存星期格式为“星期1，星期2，星期3，星期4，星期5，星期6，星期天”
        /// </summary>
        public string week_format;

        /// <summary>
        /// 星期表
        /// </summary>
        public string week_table;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认打开
        /// </summary>
        public string custext_enable = "1";

        /// <summary>
        /// 客制化文字显示颜色，默认黄色
        /// </summary>
        public Color custext_color = Color.Yellow;

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// 经纬点位置类型，1为国内城市点位，2为国际点位
        /// </summary>
        public string timediff_flag = "1";

        /// <summary>
        /// 经纬点位置时间差小时部分，默认0,带符号的8位整数，-12～+12 ,负时表示西区
        /// </summary>
        public int timediff_hour = 0;

        /// <summary>
        /// 经纬点位置时间差分钟部分，默认0,带符号的8位整数，-30～+30 ,负时表示西区
        /// </summary>
        public int timediff_min = 0;

        /// <summary>
        /// 时间窗口背景色，默认透明色
        /// </summary>
        public Color bg_color = Color.Transparent;

        /// <summary>
        /// 时间窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";
    }

    /// <summary>
    /// 预览区阴历窗口默认参数
    /// </summary>
    public class YBLunarPanelDefaultValueSettings
    {
        /// <summary>
        /// 时间区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 时间区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;
        
        /// <summary>
        /// 时间区域窗口宽度， 默认96
        /// </summary>
        public int w = 96;

        /// <summary>
        /// 时间区域窗口高度，默认60
        /// </summary>
        public int h = 60;

        /// <summary>
        /// 播放区阴历窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 预览区，阴历窗口字体名称索引，0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;

        /// <summary>
        /// 预览区，阴历窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 预览区，阴历窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 预览区，阴历窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 预览区，阴历窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 日期显示开关，0 关闭， 1打开 ，默认打开
        /// </summary>
        public string date_enable = "1";

        /// <summary>
        /// 日期显示颜色，默认白色
        /// </summary>
        public Color date_color = Color.White;

        /// <summary>
        /// 阴历日期显示格式，默认0
        /// </summary>
        public int date_format_index = 0;

        /// <summary>
        /// 预览区时间显示开关，0 关闭， 1打开 ，默认打开
        /// </summary>
        public string time_enable = "1";

        /// <summary>
        /// 时间显示颜色，默认白色
        /// </summary>
        public Color time_color = Color.White;

        /// <summary>
        /// 时间显示格式，0 为12小时制
        /// </summary>
        public int time_format_index = 0;

        /// <summary>
        /// 星期显示开关，0 关闭， 1打开 ，默认打开
        /// </summary>
        public string week_enable = "1";

        /// <summary>
        /// 星期显示颜色，默认白色
        /// </summary>
        public Color week_color = Color.White;//星期 默认颜色 #FFFFFFFF

        /// <summary>
        /// 星期显示格式，0为“星期（一）...”模式
        /// </summary>
        public int week_format_index = 0;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字显示颜色，默认黄色
        /// </summary>
        public Color custext_color = Color.Yellow;

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// 经纬点位置类型，1为国内城市点位，2为国际点位
        /// </summary>
        public string timediff_flag = "1";

        /// <summary>
        /// 经纬点位置时间差小时部分，默认0,带符号的8位整数，-12～+12 ,负时表示西区
        /// </summary>
        public int timediff_hour = 0;

        /// <summary>
        /// 经纬点位置时间差分钟部分，默认0,带符号的8位整数，-30～+30 ,负时表示西区
        /// </summary>
        public int timediff_min = 0;

        /// <summary>
        /// 阴历窗口背景色，默认透明色
        /// </summary>
        public Color bg_color = Color.Transparent;

        /// <summary>
        /// 阴历窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        /// The three lunar sub-lines each have an int switch (1 on) and a colour. All three are on
        /// by default, each in its own colour.
        /// </summary>
        public int heavenly_enable = 1; //天干阴历状态显示开关
        public Color heavenly_color = Color.Magenta;
        /// <summary>
        /// This is an int switch, unlike the string date_enable, time_enable and week_enable in the
        /// same class.
        /// </summary>
        public int luar_enable = 1; //阴历状态显示开关
        public Color luar_color = Color.Yellow;
        /// <summary>
        /// The solar line is Lime, the lunar line Yellow and the heavenly line Magenta, so the
        /// three lines can be told apart.
        /// </summary>
        public int solar_enable = 1;//阳历状态显示开关
        public Color solar_color = Color.Lime;

        /// <summary>
        /// 日期显示格式，1234 5月6日
        /// </summary>
        public string date_format;

        /// <summary>
        /// 月份表
        /// </summary>
        public string month_table;

        /// <summary>
        /// 时间显示格式，12小时制格式hh:mm:ss tt 12:12:12 上午/下午
        /// </summary>
        public string time_format;

        /// <summary>
        /// 上下午表
        /// </summary>
        public string halfday_table;

        /// <summary>
        /// 星期显示格式，“星期1，星期2，星期3，星期4，星期5，星期6，星期天”
        /// </summary>
        public string week_format;

        /// <summary>
        /// 星期表
        /// </summary>
        public string week_table;
    }

    /// <summary>
    /// 预览区倒记时窗口默认参数
    /// </summary>
    public class YBCountDownDefaultValueSettings
    {
        /// <summary>
        /// 倒计时窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 预览区倒计时窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 预览区倒计时窗口宽度， 默认64
        /// </summary>
        public int w = 64;

        /// <summary>
        /// 预览区倒计时窗口高度，默认64
        /// </summary>
        public int h = 64;

        /// <summary>
        /// 预览区倒计时窗口，转换文字字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 预览区倒计时窗口，转换文字字体名称索引
        /// </summary>
        public int font_name_index = 258;

        /// <summary>
        /// 倒计时窗口背景色，默认透明色
        /// </summary>
        public Color bg_color = Color.Transparent;

        /// <summary>
        /// 倒计时窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        ///  倒计时窗口，转换文字字色，默认黄色
        /// </summary>
        public Color font_color = Color.Yellow;

        /// <summary>
        /// 预览区，倒计时窗口转换文字大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 预览区，倒计时窗口转换文字加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 预览区，倒计时窗口转换文字斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 预览区，倒计时窗口转换文字下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        /// 倒计时窗口计算计时的X轴坐标（从左到右）
        /// </summary>
        public int count_x = 0;

        /// <summary>
        /// 倒计时窗口计算计时的Y轴坐标（从上到下）
        /// </summary>
        public int count_y = 0;

        /// <summary>
        /// 是否允许增加倒计时窗口计时单元，1允许，0不允许
        /// </summary>
        public string add_enable = "1";

        /// <summary>
        /// 是否允许显示倒计时窗口计时单位，1允许，0不允许
        /// </summary>
        public string unit_enable = "1";

        /// <summary>
        /// 倒计时计算时间方式，0计算截止时间距当前时间点，1计算当前时间距截止时间点
        /// </summary>
        public string time_flag = "0";

        /// <summary>
        /// 倒计时数值显示位数（天），默认2
        /// </summary>
        public int day_width = 2;

        /// <summary>
        /// 倒计时是否显示单位（天），1“day(s)”；0不显示单位日
        /// </summary>
        public string dayunit_enable = "1";

        /// <summary>
        /// 倒计时显示单位文字（天），默认“Days”
        /// </summary>
        public string dayunit_text = "Days";

        /// <summary>
        /// 倒计时数值显示位数（小时），默认2
        /// </summary>
        public int hour_width = 2;

        /// <summary>
        /// 倒计时是否显示单位（时），1“hour(s)”；0不显示单位时
        /// </summary>
        public string hourunit_enable = "0";

        /// <summary>
        /// 倒计时显示单位文字（时），默认“Hour”
        /// </summary>
        public string hourunit_text = "Hour";

        /// <summary>
        /// 倒计时数值显示位数（分钟），默认2
        /// </summary>
        public int min_width = 2;

        /// <summary>
        /// 倒计时是否显示单位（分钟），1“minute(s)”；0不显示单位分
        /// </summary>
        public string minunit_enable = "0";

        /// <summary>
        /// 倒计时显示单位文字（分钟），默认“Minute”
        /// </summary>
        public string minunit_text = "Minute";

        /// <summary>
        /// 倒计时数值显示位数（秒），默认2
        /// </summary>
        public int sec_width = 2;

        /// <summary>
        /// 倒计时是否显示单位（秒），1“second(s)”；0不显示单位秒
        /// </summary>
        public string secunit_enable = "0";

        /// <summary>
        /// 倒计时显示单位文字（秒），默认“Second”
        /// </summary>
        public string secunit_text = "Second";

        /// <summary>
        /// 倒计时截止时间-年月日
        /// </summary>
        public string target_date = System.DateTime.Now.ToString("yyyy-MM-dd");

        /// <summary>
        /// 倒计时截止时间-时分秒
        /// </summary>
        public string target_time = "18:00:00";

        /// <summary>
        /// 倒计时显示客制化文字，0不显示，1显示
        /// </summary>
        public string custext_enable = "1";

        /// <summary>
        /// 倒计时客制化文字颜色
        /// </summary>
        public string custext_color = "#FFFFFF00";

        /// <summary>
        /// 倒计时客制化文字内容
        /// </summary>
        public string custext_content = "";
    }

    /// <summary>
    /// 预览区文字窗口默认参数
    /// </summary>
    public class YBTextPanelDefaultValueSettings
    {
        /// <summary>
        /// 预览区文字窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 预览区文字窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 预览区文字窗口宽度， 默认24
        /// </summary>
        public int w = 24;

        /// <summary>
        /// 预览区文字窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 文字窗口透明度,默认100
        /// </summary>
        public int transparency = 100;
    }

    /// <summary>
    /// 预览区传感器窗口默认参数
    /// </summary>
    public class YBSensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;
        
        /// <summary>
        /// 传感器区域窗口宽度， 默认64
        /// </summary>
        public int w = 64;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;

        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Lime;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// 传感器窗口背景色，默认黑色
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x0103
        /// </summary>
        public string sensorAddrType = "0x0103";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;

        /// <summary>
        /// 传感器类型默认值
        /// 传感器类型 默认名称是“LM-THCSENSOR”
        /// 如果不选择，是不判断与LM版卡的传感类型是否一致
        /// 如果选了，需要判断跟版卡显示的一致，则才正常显示。否则在播放框跳叉，下发的数据也是叉，显示异常
        /// </summary>
        public int sensorTypeIndex = 0;

        /// <summary>
        /// 更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// The protocol fields are plain values written out as they are. The hex-looking entries
        /// are strings, not numbers, so any new value must keep the same text form.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        /// <summary>
        /// The base sensor window starts with 0 significant digits. The specific sensor windows
        /// below start with 1.
        /// </summary>
        public int significantDigits = 0; //有效数字
        /// <summary>
        /// By the rule above, the shown value is the raw value divided by 10 to the power X. For
        /// example, with X = 1 a raw 253 shows as 25.3. A coefficient of 1 leaves the value
        /// unchanged.
        /// </summary>
        public float unitCoefficient = 1; //除数：有效数字=1后再除以(10ˇX)     
        /// <summary>
        /// The physical type selects the quantity and unit from this table, from 0 to 7. It affects
        /// the unit shown, not the window's own name.
        /// </summary>
        public int physicalType = 0; //表示数值物理对应的量0,"——";1,"温度"(℃);2,"湿度"(%RH);3,"噪音"(dB A);4,"PM2.5"(ug/m³);5,"风速"(m/s);6,"风向"(°);7,"降雨量"(ug/m³)。
        /// <summary>
        /// The correction is added to the source value. At 0 the reading is unchanged, and for
        /// example a correction of 2 turns 25 into 27.
        /// </summary>
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// Only the base window defaults to mode 1. The specific sensor windows below default to 0.
        /// </summary>
        public int thresh_mode = 1; //1正常模式
        /// <summary>
        /// In mode 1, 25 is the limit at which normalcolor switches to thresholdcolor.
        /// </summary>
        public int thresh = 25; //正常模式下阈值电平，上下界限
        public int unit_index = 0;
        /// <summary>
        /// unit_scale is 100 in every sensor window in this file. Keep them matching if one is
        /// changed.
        /// </summary>
        public int unit_scale = 100;
    }

    /// <summary>
    /// 预览区温度传感器窗口默认参数
    /// </summary>
    public class YBTemperatureSensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器窗口名称
        /// </summary>
        public string name = "Temperature";

        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 传感器区域窗口宽度， 默认48
        /// </summary>
        public int w = 48;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;

        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Green;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// The sensor background is opaque black by default, unlike the clock, time and lunar
        /// windows, which start transparent.
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x0101
        /// </summary>
        public string sensorAddrType = "0x0101";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;

        /// <summary>
        /// 传感器类型默认值
        /// </summary>
        public int sensorTypeIndex = 0;

        /// <summary>
        /// 配置更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// These protocol strings match the base sensor window's deviceType and protocolVer, so all
        /// the sensor windows use the same values.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        /// <summary>
        /// One significant digit by default, so with the divide rule below a raw reading is shown
        /// with one decimal place.
        /// </summary>
        public int significantDigits = 1;
        /// <summary>
        /// The divisor of 1 keeps the reading unscaled unless it is changed.
        /// </summary>
        public float unitCoefficient = 1; //除数：有效数字=1后再除以(10ˇX)     
        public int physicalType = 0; //表示数值物理对应的量0,"——";1,"温度"(℃);2,"湿度"(%RH);3,"噪音"(dB A);4,"PM2.5"(ug/m³);5,"风速"(m/s);6,"风向"(°);7,"降雨量"(ug/m³)。
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// 0 here, while the base window uses 1. Thresh stays at 25 either way.
        /// </summary>
        public int thresh_mode = 0; //1正常模式
        public int thresh = 25; //正常模式下阈值电平，上下界限
        public int unit_index = 0;
        public int unit_scale = 100;
        /// <summary>
        /// value_width appears only in the temperature and humidity windows.
        /// </summary>
        public int value_width = 5;
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorBoardAddr")]
        public sensorBoardAddr[] senBoradAddr = new sensorBoardAddr[1] { new sensorBoardAddr() };

        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorPort")]
        public sensorPort[] senPort = new sensorPort[1] { new sensorPort() };

        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorType")]
        public sensorType[] senType = new sensorType[1] { new sensorType() };

        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorUnit")]
        public sensorUnit[] senUnit = new sensorUnit[1] { new sensorUnit() };
    }

    /// <summary>
    /// 预览区湿度传感器窗口默认参数
    /// </summary>
    public class YBHumiditySensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器窗口名称,新增配置属性
        /// </summary>
        public string name = "Humidity";

        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 传感器区域窗口宽度， 默认73
        /// </summary>
        public int w = 73;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;

        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary> 
        public string font_underline = "0";

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Green;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// Opaque black background, the same as the other sensor windows.
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x0101
        /// </summary>
        public string sensorAddrType = "0x0101";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;

        /// <summary>
        /// 传感器类型默认值
        /// </summary>
        public int sensorTypeIndex = 0;

        //以下是配置基于上述传感器类型索引对应的值
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorBoardAddr")]
        public sensorBoardAddr[] senBoradAddr = new sensorBoardAddr[1] { new sensorBoardAddr() };

        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorPort")]
        public sensorPort[] senPort = new sensorPort[1] { new sensorPort() };

        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorType")]
        public sensorType[] senType = new sensorType[1] { new sensorType() };

        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorUnit")]
        public sensorUnit[] senUnit = new sensorUnit[1] { new sensorUnit() };

        /// <summary>
        /// 配置更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// The humidity window has no unitCoefficient field, unlike the temperature, water and
        /// liquid windows.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        public int significantDigits = 1;
        /// <summary>
        /// physicalType picks an entry from the table in the base sensor window. It is set apart
        /// from the window name.
        /// </summary>
        public int physicalType = 1; 
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// The threshold mode and level match the temperature defaults.
        /// </summary>
        public int thresh_mode = 0;
        public int thresh = 25;
        public int unit_index = 0;
        public int unit_scale = 100;
        /// <summary>
        /// Same value width of 5 as the temperature window.
        /// </summary>
        public int value_width = 5;
    }

    /// <summary>
    /// 预览区噪音传感器窗口默认参数
    /// </summary>
    public class YBNoiseSensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器窗口名称,新增属性
        /// </summary>
        public string name = "Noise";

        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 传感器区域窗口宽度， 默认54
        /// </summary>
        public int w = 54;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;

        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0"; 

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0"; 

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary> 
        public string font_underline = "0"; 

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Green;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// Opaque black background, the same as the other sensor windows.
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x0101
        /// </summary>
        public string sensorAddrType = "0x0101";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;

        /// <summary>
        /// 传感器类型默认值
        /// </summary>
        public int sensorTypeIndex = 0;

        //以下是配置基于上述传感器类型索引对应的值
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorBoardAddr")]
        public sensorBoardAddr[] senBoradAddr = new sensorBoardAddr[1] { new sensorBoardAddr() };

        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorPort")]
        public sensorPort[] senPort = new sensorPort[1] { new sensorPort() };

        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorType")]
        public sensorType[] senType = new sensorType[1] { new sensorType() };

        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorUnit")]
        public sensorUnit[] senUnit = new sensorUnit[1] { new sensorUnit() };

        /// <summary>
        /// 配置更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// The noise window also has no unitCoefficient field.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        public int significantDigits = 1;
        /// <summary>
        /// The type code comes from the base sensor table. Check it against that table when
        /// changing it.
        /// </summary>
        public int physicalType = 2;
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// Threshold mode 0 with level 25, the same as the other specific sensor windows.
        /// </summary>
        public int thresh_mode = 0;
        public int thresh = 25;
        public int unit_index = 0;
        public int unit_scale = 100;
    }

    /// <summary>
    /// 预览区水位传感器窗口默认参数
    /// </summary>
    public class YBWaterSensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器窗口名称,新增属性
        /// </summary>
        public string name = "Water";

        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;

        /// <summary>
        /// 传感器区域窗口宽度， 默认57
        /// </summary>
        public int w = 57;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认258
        /// </summary>
        public int font_name_index = 258;
        
        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Green;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// Opaque black background, the same as the other sensor windows.
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x090B
        /// </summary>
        public string sensorAddrType = "0x090B";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;
        
        /// <summary>
        /// 传感器类型默认值
        /// </summary>
        public int sensorTypeIndex = 0;

        //以下是配置基于上述传感器类型索引对应的值
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorBoardAddr")]
        public sensorBoardAddr[] senBoradAddr = new sensorBoardAddr[1] { new sensorBoardAddr() };

        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorPort")]
        public sensorPort[] senPort = new sensorPort[1] { new sensorPort() };

        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorType")]
        public sensorType[] senType = new sensorType[1] { new sensorType() };

        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorUnit")]
        public sensorUnit[] senUnit = new sensorUnit[1] { new sensorUnit() };

        /// <summary>
        /// 配置更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// The water window keeps unitCoefficient, with the same divide rule as the temperature
        /// window.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        public int significantDigits = 1;
        public float unitCoefficient = 1; //除数：有效数字=1后再除以(10ˇX)     
        /// <summary>
        /// The type code is read against the table in this comment.
        /// </summary>
        public int physicalType = 5; //表示数值物理对应的量0,"——";1,"温度"(℃);2,"湿度"(%RH);3,"噪音"(dB A);4,"PM2.5"(ug/m³);5,"风速"(m/s);6,"风向"(°);7,"降雨量"(ug/m³)。
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// Threshold mode 0 with level 25, the same as the other specific sensor windows.
        /// </summary>
        public int thresh_mode = 0;
        public int thresh = 25;
        public int unit_index = 0;
        public int unit_scale = 100;
    }

    /// <summary>
    /// 预览区液位传感器窗口默认参数
    /// </summary>
    public class YBLiquidSensorPanelDefaultValueSettings
    {
        /// <summary>
        /// 传感器窗口名称,新增属性
        /// </summary>
        public string name = "Liquid";

        /// <summary>
        /// 传感器区域窗口x坐标，默认0
        /// </summary>
        public int x = 0;

        /// <summary>
        /// 传感器区域窗口y坐标，默认0
        /// </summary>
        public int y = 0;
        
        /// <summary>
        /// 传感器区域窗口宽度， 默认51
        /// </summary>
        public int w = 51;

        /// <summary>
        /// 传感器区域窗口高度，默认24
        /// </summary>
        public int h = 24;

        /// <summary>
        /// 传感器区域窗口字体名称，默认微软雅黑
        /// </summary>
        public string font_name = "Microsoft YaHei";

        /// <summary>
        /// 传感器区域窗口字体名称索引，默认0对应微软雅黑，229苹方-简
        /// </summary>
        public int font_name_index = 0;
    
        /// <summary>
        /// 传感器区域窗口字体大小，默认12
        /// </summary>
        public int font_size = 12;

        /// <summary>
        /// 传感器区域窗口字体加粗,“1加粗；0，不加粗”, 默认不加粗
        /// </summary>
        public string font_bold = "0";

        /// <summary>
        /// 传感器区域窗口字体斜体, "1斜体；0，不斜体”, 默认不斜体
        /// </summary>
        public string font_italic = "0";

        /// <summary>
        /// 传感器区域窗口字体下划线，"1有下划线；0，不加下划线”, 默认无下划线
        /// </summary>
        public string font_underline = "0";

        /// <summary>
        /// 传感器区域窗口正常色，默认绿色
        /// </summary>
        public Color normalcolor = Color.Green;

        /// <summary>
        /// 传感器区域窗口阈值色，默认红色
        /// </summary>
        public Color thresholdcolor = Color.Red;

        /// <summary>
        /// 客制化文字显示开关，0 关闭， 1打开，默认关闭
        /// </summary>
        public string custext_enable = "0";

        /// <summary>
        /// 客制化文字内容（默认为空）
        /// </summary>
        public string custext_context = "";

        /// <summary>
        /// Opaque black background, the same as the other sensor windows.
        /// </summary>
        public Color bg_color = Color.Black;

        /// <summary>
        /// 传感器窗口背景色，透明度,默认100
        /// </summary>
        public int transparency = 100;

        /// <summary>
        /// 字体对齐。 1左对齐 2右对齐 3居中对齐
        /// </summary>
        public string font_align = "1";

        /// <summary>
        /// 是否允许换行，1允许，0不允许 
        /// </summary>
        public string text_multiline = "1";

        /// <summary>
        ///  传感器板卡地址默认两位
        /// </summary>
        public string boardAddr = "0x0301";

        /// <summary>
        /// 传感器板卡地址索引 默认值
        /// </summary>
        public int boardAddresIndex = 0;

        /// <summary>
        /// 传感器板卡端口默认0x0101
        /// </summary>
        public string sensorAddrType = "0x0101";

        /// <summary>
        /// 传感器板卡端口默认值
        /// </summary>
        public int sensorAddrIndex = 0;

        /// <summary>
        /// 传感器类型默认值
        /// </summary>
        public int sensorTypeIndex = 0;

        //以下是配置基于上述传感器类型索引对应的值
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorBoardAddr")]
        public sensorBoardAddr[] senBoradAddr = new sensorBoardAddr[1] { new sensorBoardAddr() };

        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorPort")]
        public sensorPort[] senPort = new sensorPort[1] { new sensorPort() };

        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorType")]
        public sensorType[] senType = new sensorType[1] { new sensorType() };

        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("sensorUnit")]
        public sensorUnit[] senUnit = new sensorUnit[1] { new sensorUnit() };

        /// <summary>
        /// 配置更新周期
        /// </summary>
        public int updateFrequency = 5;

        //协议相关，不修改不重要
        public string deviceType = "0x0158";
        /// <summary>
        /// The liquid window also keeps unitCoefficient.
        /// </summary>
        public string protocolVer = "0x10";
        public int unitType = 0;
        public int significantDigits = 1;
        public float unitCoefficient = 1; //除数：有效数字=1后再除以(10ˇX)     
        /// <summary>
        /// The type code is read against the table in this comment.
        /// </summary>
        public int physicalType = 6; //表示数值物理对应的量0,"——";1,"温度"(℃);2,"湿度"(%RH);3,"噪音"(dB A);4,"PM2.5"(ug/m³);5,"风速"(m/s);6,"风向"(°);7,"降雨量"(ug/m³)。
        public int correction = 0; //% In[XX.XX] = source  +  % Correction    
        /// <summary>
        /// Threshold mode 0 with level 25, the same as the other specific sensor windows.
        /// </summary>
        public int thresh_mode = 0;
        public int thresh = 25;
        public int unit_index = 0;
        public int unit_scale = 100;
    }

    /// <summary>
    /// 传感器板卡地址结构
    /// </summary>
    public class sensorBoardAddr
    {
        /// <summary>
        /// 配置传感器版卡地址
        /// </summary>
        [System.Xml.Serialization.XmlElement("addrVal")]
        public string addrVal = "01";
    }

    /// <summary>
    /// 传感器端口结构
    /// </summary>
    public class sensorPort
    {
        /// <summary>
        /// 配置传感器端口
        /// </summary>
        [System.Xml.Serialization.XmlElement("portVal")]
        public string portVal = "01";
    }

    /// <summary>
    /// 传感器类型结构
    /// </summary>
    public class sensorType
    {
        /// <summary>
        /// 配置传感器类型
        /// </summary>
        [System.Xml.Serialization.XmlElement("typeVal")]
        public string typeVal = "01";
    }

    /// <summary>
    /// 传感器单元类型结构
    /// </summary>
    public class sensorUnit
    {
        /// <summary>
        /// 配置传感器单元格式
        /// </summary>
        [System.Xml.Serialization.XmlElement("unitVal")]
        public string unitVal = "01";
    }
}
