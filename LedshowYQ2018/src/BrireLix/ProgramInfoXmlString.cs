/*
 * Holds fixed key values: 35 integer image keys and many string keys, grouped into regions for
 * programs, scenes, media and their units, clock, time, countdown, lunar and sensor panels,
 * program lists, scanning, receive cards, device lists and configuration. The file runs no logic.
 * Other code reads these members through the class name, so each string must match, character for
 * character, the text it is compared with. Many keys share one text across regions, such as
 * "csguid", "name", "x" and "w". A key's value therefore does not tell which region it came from.
 * The integer keys are const, while the string keys are plain static fields.
 */
namespace LedshowYQ2018.BrireLix
{
    /// <summary>
    /// The class is not static and has a public constructor, so instances can be created. Every
    /// field is const or static, though, so an instance carries no state, and reading a key never
    /// needs one.
    /// </summary>
    public class ProgramInfoXmlString
    {
        /// <summary>
        /// The constructor is empty because there are no instance fields to set.
        /// </summary>
        public ProgramInfoXmlString()
        {
        }

        /// <summary>
        /// These keys are const, so each compiled caller gets its own copy of the number. Callers
        /// in another assembly keep the old value until they are rebuilt. The keys run 0 through 34
        /// with no gap and no repeat, so a new key would take 35 to keep the run unbroken.
        /// </summary>
        public const int GroupImageKey = 0; 
        public const int ScreenOnlineImageKey = 1;
         public const int ScreenOfflineImageKey = 2; 
         public const int UncheckedImageKey = 3;
         public const int CheckedImageKey = 4;
         public const int ProgramImageKey = 5; 
         public const int PictureImageKey = 6; 
         public const int SubtitleImageKey = 7; 
         public const int VideoImageKey = 8;
         public const int TimeImageKey = 9; 
         public const int ClockImageKey = 10; 
         public const int LunarImageKey = 11;
         public const int CountDownImageKey = 12; 
         public const int TemperatureImageKey = 13; 
         public const int HumidityImageKey = 14;
         public const int NoiseImageKey = 15; 
         public const int WaterImageKey = 16; 
         public const int LiquidImageKey = 17; 
         public const int WeatherImageKey = 18; 
         public const int GeneralTimeImageKey = 19;
        public const int GeneralSensorImageKey = 20;
        /// <summary>
        /// This key and the next use a different naming pattern from their neighbours. They still
        /// belong to the same run: 21 and 22 sit between GeneralSensorImageKey at 20 and DBImageKey
        /// at 23.
        /// </summary>
        public const int G_YB_LightPanel_Image_Key = 21;
        public const int G_YB_FontPanel_Image_Key = 22;
        public const int DBImageKey = 23;
        public const int ShareImageKey = 24;
        public const int HDVideoImageKey = 25;
        public const int InputVedioImageKey = 26;
        public const int ColorfulSubtitleImageKey = 27;
        public const int AnimationBGImageKey = 28;
        public const int PM25ImageKey = 29;
        public const int PM10ImageKey = 30;
        public const int WindSpeedImageKey = 31;
        public const int WindDirectionImageKey = 32;
        public const int AtmosphericPressureImageKey = 33;
        /// <summary>
        /// This is the highest image key. The run starts at 0, so the number of keys is one more
        /// than this value: 34 + 1 = 35.
        /// </summary>
        public const int DynamicImageKey = 34;


        

        #region Program

        /// <summary>
        /// Unlike the image keys, the string keys are neither const nor readonly. Any code in the
        /// process can reassign one, and every later reader sees the new text. They are also read
        /// at run time, so editing a value here takes effect without rebuilding the code that reads
        /// it.
        /// </summary>
        public static string YB_Program_Program = "program";
        public static string YB_Program_DeviceType = "DeviceType";
        /// <summary>
        /// The short texts "w" and "h" are reused by Picture, Video, ClockPanel, TimePanel, the
        /// sensor panels, screens and scan connections. Searching for the value turns up all of
        /// those, not just the program size.
        /// </summary>
        public static string YB_Program_Screen_Width = "w";
        public static string YB_Program_Screen_Height = "h";
        /// <summary>
        /// "bg_color" also appears in the Scene, ClockPanel, TimePanel, CountDownPanel and
        /// LuarPanel regions and in YB_Config_program_bg_color. The screen key
        /// YB_Soft_Screen_bgColor holds "bgcolor" with no underscore, so the two do not match each
        /// other.
        /// </summary>
        public static string YB_Program_bgColor = "bg_color";
        public static string YB_Program_bgImage = "bg_image";
        public static string YB_Program_PlayMode = "play_mode";
        public static string YB_Program_PlaySecond = "play_second";
        public static string YB_Program_PlayTime = "play_time";
        /// <summary>
        /// The aging switch comes with a start and stop pair, "aging_start_time" and
        /// "aging_stop_time". The same two texts are held again by
        /// YB_Soft_Program_PlayList_StartTime and YB_Soft_Program_PlayList_EndTime, so the two
        /// pairs cannot be told apart by value.
        /// </summary>
        public static string YB_Program_PlayAging_Enable = "play_aging";
        public static string YB_Program_StartTime = "aging_start_time";
        public static string YB_Program_StopTime = "aging_stop_time";
        /// <summary>
        /// The enable key is spelled "play_peroid", while its two time keys below start with
        /// "period_". Each text has to be used exactly as written here; correcting one would stop
        /// it from matching text that already exists.
        /// </summary>
        public static string YB_Program_PlayPeroid_Enable = "play_peroid";
        public static string YB_Program_Peroid_OnTime = "period_ontime";
        public static string YB_Program_Peroid_OffTime = "period_offtime";
        public static string YB_Program_priority = "priority";
        /// <summary>
        /// "week_enable" is the same text as the week switch in ClockPanel, TimePanel and
        /// LuarPanel. Only the field name shows that this one is the program's play-week switch.
        /// </summary>
        public static string YB_Program_PlayWeek_Enable = "week_enable";
        public static string YB_Program_PlayWeek = "play_week";

        // 分享节目
        public static string YB_Program_ShareProgram = "program_share";

        // 拼接
        public static string SO_DoorNum = "DoorNum";
        /// <summary>
        /// The SO_ keys here and further down use capitalized or mixed-case text such as
        /// "Width_DoorBase". The neighbouring keys are lower case with underscores, so a
        /// case-sensitive match must keep the capitals.
        /// </summary>
        public static string SO_Width_DoorBase = "Width_DoorBase";

        #endregion

        #region Scene


        /// <summary>
        /// The Scene keys for background colour, background image, play mode and play time hold
        /// exactly the same texts as the matching Program keys. Only the field names separate scene
        /// settings from program settings.
        /// </summary>
        public static string YB_Scene_Scene = "scene";

        public static string YB_Scene_bgColor = "bg_color";

        public static string YB_Scene_bgImage = "bg_image";

        public static string YB_Scene_play_mode = "play_mode";

        public static string YB_Scene_play_time = "play_time";

        /// <summary>
        /// "order" is also the text of Pic_Unit, Video_Unit, Audio_Unit, YB_Soft_Program_Order and
        /// YB_Config_program_order.
        /// </summary>
        public static string YB_Scene_order = "order";



        #endregion

        #region Picture

        /// <summary>
        /// The first key of each media region holds the region's own name ("picture", "video",
        /// "audio", "pic_unit" and so on), and the keys after it hold property names. The Unit
        /// regions that follow keep the same pattern.
        /// </summary>
        public static string YB_Picture_Picture = "picture";
        public static string YB_Picture_x = "x";
        public static string YB_Picture_y = "y";
        public static string YB_Picture_w = "w";
        public static string YB_Picture_h = "h";
        public static string YB_Picture_path = "path";
        public static string YB_Picture_time = "time";
        public static string YB_Picture_mode = "mode";
        public static string YB_Picture_type = "type";
        public static string YB_Picture_window_type = "window_type";
        /// <summary>
        /// "z_order" is shared by Picture, Video, ClockPanel, CountDownPanel, LuarPanel, the
        /// sensor, temperature and humidity panels, and TimePanel through a field named z_index.
        /// FontPanel alone uses the text "z_index".
        /// </summary>
        public static string YB_Picture_z_order = "z_order";
        public static string YB_Picture_transparency = "transparency";
        public static string YB_Picture_stretchimagestyle = "stretchimagestyle";
        public static string YB_Picture_area_overlap_flag = "area_overlap_flag";
        /// <summary>
        /// Picture has two separate texts, "transparency" and "bg_transparency". That lets it hold
        /// a transparency and a background transparency without one key overwriting the other.
        /// </summary>
        public static string YB_Picture_BgTransparency = "bg_transparency";

        #endregion

        #region Picture_Unit

        public static string YB_Pic_Unit_pic_unit = "pic_unit";
        /// <summary>
        /// "file" is also the text of YB_Video_Unit_file, YB_Audio_Unit_file and
        /// YB_Config_Xml_program_video_unit_file, so a unit's file key has the same value whatever
        /// the media kind.
        /// </summary>
        public static string YB_Pic_Unit_file = "file";
        public static string YB_Pic_Unit_stay_time = "stay_time";
        public static string YB_Pic_Unit_order = "order";
        public static string YB_Pic_Unit_pic_show_mode = "pic_show_mode";
        public static string YB_Pic_Unit_trans_index = "trans_index";
        /// <summary>
        /// The effect settings form two parallel pairs, display_effects with display_speed and
        /// clear_effects with clear_speed. A third pair would follow the same _effects/_speed
        /// suffix pattern.
        /// </summary>
        public static string YB_Pic_Unit_display_effects = "display_effects";
        public static string YB_Pic_Unit_display_speed = "display_speed";
        public static string YB_Pic_Unit_clear_effects = "clear_effects";
        public static string YB_Pic_Unit_clear_speed = "clear_speed";
        public static string YB_Pic_Unit_pixel_speed = "pixel_speed";
        public static string YB_Pic_Unit_transparent = "transparent";

        #endregion

        #region Video

        public static string YB_Video_video = "video";
        public static string YB_Video_x = "x";
        public static string YB_Video_y = "y";
        public static string YB_Video_w = "w";
        public static string YB_Video_h = "h";
        public static string YB_Video_path = "path";
        public static string YB_Video_time = "time";
        public static string YB_Video_mode = "mode";
        /// <summary>
        /// "scale_mode" and "volume" here have the same texts as the Video_Unit keys further down.
        /// A video and its units therefore store these two settings under identical keys.
        /// </summary>
        public static string YB_Video_scaleMode = "scale_mode";
        public static string YB_Video_volume = "volume";
        public static string YB_Video_z_order = "z_order";
        public static string YB_Video_transparency = "transparency";

        #endregion

        #region Video_Unit

        public static string YB_Video_Unit_video_unit = "video_unit";
        public static string YB_Video_Unit_file = "file";
        /// <summary>
        /// "play_time" is shared with Program, Scene and
        /// YB_Config_Xml_program_video_unit_play_time. The audio units, by contrast, use "time" for
        /// their duration key.
        /// </summary>
        public static string YB_Video_Unit_play_time = "play_time";
        public static string YB_Video_Unit_order = "order";
        public static string YB_Video_Unit_volume = "volume";
        public static string YB_Video_Unit_scale_mode = "scale_mode";

        #endregion

        #region Audio

        public static string YB_Audio_audio = "audio";
        public static string YB_Audio_index = "index";
        public static string YB_Audio_name = "name";
        public static string YB_Audio_path = "path";
        public static string YB_Audio_mode = "mode";
        public static string YB_Audio_time = "time";
        public static string YB_Audio_volume = "volume";
        
        #endregion

        #region Audio_Unit

        public static string YB_Audio_Unit_audio_unit = "audio_unit";
        public static string YB_Audio_Unit_file = "file";
        public static string YB_Audio_Unit_time = "time";
        public static string YB_Audio_Unit_order = "order";
        /// <summary>
        /// The audio unit keeps its volume under "unit_vol". Video_Unit and Audio both use
        /// "volume", so volume keys differ between audio units and the other media keys.
        /// </summary>
        public static string YB_Audio_Unit_unit_vol = "unit_vol";


        #endregion

        #region ClockPanel

        public static string YB_ClockPanel_clockpanel = "clockpanel";
        public static string YB_ClockPanel_z_order = "z_order";
        public static string YB_ClockPanel_name = "name";
        public static string YB_ClockPanel_x = "x";
        public static string YB_ClockPanel_y = "y";
        public static string YB_ClockPanel_w = "w";
        public static string YB_ClockPanel_h = "h";
        public static string YB_ClockPanel_bgpic = "bg_pic";
        public static string YB_ClockPanel_clockstyle = "clockstyle";
        /// <summary>
        /// The field name says background_color, but the text is the usual "bg_color", the same as
        /// the other panels and Program.
        /// </summary>
        public static string YB_ClockPanel_background_color = "bg_color";
        public static string YB_ClockPanel_transparency = "transparency";
        public static string YB_ClockPanel_clock_fontname = "font_name";
        /// <summary>
        /// This region, TimePanel, CountDownPanel, LuarPanel and SensorPanel store the font under
        /// two keys: "font_name" and "font_name_index". FontPanel has only "fontname", with no
        /// underscore and no index key.
        /// </summary>
        public static string YB_ClockPanel_clock_fontname_index = "font_name_index";
        public static string YB_ClockPanel_font_size = "font_size";
        public static string YB_ClockPanel_font_bold = "font_bold";
        public static string YB_ClockPanel_font_italic = "font_italic";
        public static string YB_ClockPanel_font_underline = "font_underline";

        /// <summary>
        /// Three dial mark groups follow: rightangle_, integral_ and minute_. Each has a _shape, a
        /// _width and a _color key. Adding a fourth group would mean three new fields with the same
        /// suffixes.
        /// </summary>
        public static string YB_ClockPanel_rightangle_shape = "rightangle_shape";
        public static string YB_ClockPanel_rightangle_width = "rightangle_width";
        public static string YB_ClockPanel_rightangle_color = "rightangle_color";

        public static string YB_ClockPanel_integral_shape = "integral_shape";
        public static string YB_ClockPanel_integral_width = "integral_width";
        public static string YB_ClockPanel_integral_color = "integral_color";

        public static string YB_ClockPanel_minute_shape = "minute_shape";
        public static string YB_ClockPanel_minute_width = "minute_width";
        public static string YB_ClockPanel_minute_color = "minute_color";

        /// <summary>
        /// Each hand (hour, minute, second) has a _length, a _width and a _color key. The minute
        /// hand's prefix is "minhand_".
        /// </summary>
        public static string YB_ClockPanel_hourhand_length = "hourhand_length";
        public static string YB_ClockPanel_hourhand_width = "hourhand_width";
        public static string YB_ClockPanel_hourhand_color = "hourhand_color";



        public static string YB_ClockPanel_minhand_length = "minhand_length";
        public static string YB_ClockPanel_minhand_width = "minhand_width";
        public static string YB_ClockPanel_minhand_color = "minhand_color";


        public static string YB_ClockPanel_secondhand_length = "secondhand_length";
        public static string YB_ClockPanel_secondhand_width = "secondhand_width";
        public static string YB_ClockPanel_secondhand_color = "secondhand_color";

        public static string YB_ClockPanel_custext_enable = "custext_enable";
        public static string YB_ClockPanel_custext_x = "custext_x";
        public static string YB_ClockPanel_custext_y = "custext_y";
        public static string YB_ClockPanel_custext_fontname = "custext_font_name";
        public static string YB_ClockPanel_custext_fontsize = "custext_font_size";
        public static string YB_ClockPanel_custext_font_bold = "custext_font_bold";
        public static string YB_ClockPanel_custext_font_italic = "custext_font_italic";
        public static string YB_ClockPanel_custext_font_underline = "custext_font_underline";
        /// <summary>
        /// The clock's custom-text colour is "custext_fontcolor". TimePanel, CountDownPanel and
        /// LuarPanel use "custext_color", so custom-text colour keys do not match between the clock
        /// and those panels.
        /// </summary>
        public static string YB_ClockPanel_custext_fontcolor = "custext_fontcolor";
        /// <summary>
        /// This field and its TimePanel, CountDownPanel, LuarPanel and SensorPanel counterparts end
        /// in _context. The text they hold is "custext_content", so go by the value.
        /// </summary>
        public static string YB_ClockPanel_custext_context = "custext_content";

        /// <summary>
        /// The time offset is split into three keys: a flag, hours and minutes. The same three
        /// texts appear in TimePanel and LuarPanel.
        /// </summary>
        public static string YB_ClockPanel_timediff_flag = "timediff_flag";
        public static string YB_ClockPanel_timediff_hour = "timediff_hour";
        public static string YB_ClockPanel_timediff_min = "timediff_min";

        public static string YB_ClockPanel_date_enable = "date_enable";
        public static string YB_ClockPanel_date_format = "date_format";
        /// <summary>
        /// The clock keeps both a "date_format" and a "date_format_index", and likewise for week.
        /// TimePanel and LuarPanel have only the _format key.
        /// </summary>
        public static string YB_ClockPanel_date_format_index = "date_format_index";
        public static string YB_ClockPanel_date_color = "date_color";
        public static string YB_ClockPanel_date_x = "date_x";
        public static string YB_ClockPanel_date_y = "date_y";

        public static string YB_ClockPanel_week_enable = "week_enable";
        public static string YB_ClockPanel_week_format = "week_format";
        public static string YB_ClockPanel_week_format_index = "week_format_index";
        public static string YB_ClockPanel_week_color = "week_color";
        public static string YB_ClockPanel_week_x = "week_x";
        public static string YB_ClockPanel_week_y = "week_y";

        /// <summary>
        /// Three parallel font groups follow, with prefixes text_, ymd_ and week_. Each group has
        /// six keys: name, name_index, size, bold, italic and underline. The week_font_ keys are
        /// distinct from the week_format and week_color keys above them.
        /// </summary>
        public static string YB_ClockPanel_text_font_name = "text_font_name";
        public static string YB_ClockPanel_text_font_name_index = "text_font_name_index";
        public static string YB_ClockPanel_text_font_size = "text_font_size";
        public static string YB_ClockPanel_text_font_bold = "text_font_bold";
        public static string YB_ClockPanel_text_font_italic = "text_font_italic";
        public static string YB_ClockPanel_text_font_underline = "text_font_underline";

        public static string YB_ClockPanel_ymd_font_name = "ymd_font_name";
        public static string YB_ClockPanel_ymd_font_name_index = "ymd_font_name_index";
        public static string YB_ClockPanel_ymd_font_size = "ymd_font_size";
        public static string YB_ClockPanel_ymd_font_bold = "ymd_font_bold";
        public static string YB_ClockPanel_ymd_font_italic = "ymd_font_italic";
        public static string YB_ClockPanel_ymd_font_underline = "ymd_font_underline";

        public static string YB_ClockPanel_week_font_name = "week_font_name";
        public static string YB_ClockPanel_week_font_name_index = "week_font_name_index";
        public static string YB_ClockPanel_week_font_size = "week_font_size";
        public static string YB_ClockPanel_week_font_bold = "week_font_bold";
        public static string YB_ClockPanel_week_font_italic = "week_font_italic";
        public static string YB_ClockPanel_week_font_underline = "week_font_underline";

        /// <summary>
        /// "matrix_path" is the same text in TimePanel, CountDownPanel, LuarPanel, SensorPanel, the
        /// temperature panel and the humidity panel.
        /// </summary>
        public static string YB_ClockPanel_matrix_path = "matrix_path";


        #endregion

        #region ClockPanel_Unit

        /// <summary>
        /// "unit" is also the text of YB_TimePanel_Unit_unit and YB_Temperatepanel_unit. The clock
        /// unit's first eleven keys hold the same texts as the eleven TimePanel_Unit keys. The
        /// clock unit then adds five font keys, for 16 in all.
        /// </summary>
        public static string YB_ClockPanel_Unit_unit = "unit";
        public static string YB_ClockPanel_Unit_x = "x";
        public static string YB_ClockPanel_Unit_y = "y";
        public static string YB_ClockPanel_Unit_w = "w";
        public static string YB_ClockPanel_Unit_h = "h";
        public static string YB_ClockPanel_Unit_align_h = "align_h";
        public static string YB_ClockPanel_Unit_align_v = "align_v";
        public static string YB_ClockPanel_Unit_type = "type";
        public static string YB_ClockPanel_Unit_color = "color";
        public static string YB_ClockPanel_Unit_mode = "mode";
        public static string YB_ClockPanel_Unit_table = "table";
        public static string YB_ClockPanel_Unit_font_name = "font_name";
        public static string YB_ClockPanel_Unit_font_size = "font_size";
        public static string YB_ClockPanel_Unit_font_bold = "font_bold";
        public static string YB_ClockPanel_Unit_font_italic = "font_italic";
        public static string YB_ClockPanel_Unit_font_underline = "font_underline";

        #endregion

        #region TimePanel

        public static string YB_TimePanel_timepanel = "timepanel";
        /// <summary>
        /// The field is named z_index, but the value is "z_order", matching the other panels. It
        /// does not match FontPanel's "z_index".
        /// </summary>
        public static string YB_TimePanel_z_index = "z_order";
        public static string YB_TimePanel_name = "name";
        public static string YB_TimePanel_x = "x";
        public static string YB_TimePanel_y = "y";
        public static string YB_TimePanel_w = "w";
        public static string YB_TimePanel_h = "h";
        public static string YB_TimePanel_font_name = "font_name";
        public static string YB_TimePanel_font_name_index = "font_name_index";
        public static string YB_TimePanel_font_size = "font_size";
        public static string YB_TimePanel_font_bold = "font_bold";
        public static string YB_TimePanel_font_italic = "font_italic";
        public static string YB_TimePanel_font_underline = "font_underline";
        public static string YB_TimePanel_date_enable = "date_enable";
        public static string YB_TimePanel_date_x = "date_x";
        public static string YB_TimePanel_date_y = "date_y";
        public static string YB_TimePanel_date_color = "date_color";
        public static string YB_TimePanel_date_format = "date_format";
        /// <summary>
        /// The date, time and week parts each have their own table key: "month_table",
        /// "halfday_table" and "week_table". Each sits next to that part's format key.
        /// </summary>
        public static string YB_TimePanel_month_table = "month_table";
        public static string YB_TimePanel_time_enable = "time_enable";
        public static string YB_TimePanel_time_x = "time_x";
        public static string YB_TimePanel_time_y = "time_y";
        public static string YB_TimePanel_time_color = "time_color";
        public static string YB_TimePanel_time_format = "time_format";
        public static string YB_TimePanel_halfday_table = "halfday_table";
        public static string YB_TimePanel_week_enable = "week_enable";
        public static string YB_TimePanel_week_x = "week_x";
        public static string YB_TimePanel_week_y = "week_y";
        public static string YB_TimePanel_week_color = "week_color";
        public static string YB_TimePanel_week_format = "week_format";
        public static string YB_TimePanel_week_table = "week_table";
        public static string YB_TimePanel_custext_enable = "custext_enable";
        public static string YB_TimePanel_custext_x = "custext_x";
        public static string YB_TimePanel_custext_y = "custext_y";
        public static string YB_TimePanel_custext_color = "custext_color";
        public static string YB_TimePanel_custext_context = "custext_content";
        public static string YB_TimePanel_timediff_flag = "timediff_flag";
        public static string YB_TimePanel_timediff_hour = "timediff_hour";
        public static string YB_TimePanel_timediff_min = "timediff_min";
        public static string YB_TimePanel_bg_color = "bg_color";
        public static string YB_TimePanel_transparency = "transparency";
        /// <summary>
        /// "font_align" and "text_multiline" have the same texts in CountDownPanel and LuarPanel.
        /// </summary>
        public static string YB_TimePanel_font_align = "font_align";
        public static string YB_TimePanel_text_multiline = "text_multiline";
        public static string YB_TimePanel_bg_pic = "bg_pic";

        public static string YB_TimePanel_matrix_path = "matrix_path";

        #endregion

        #region TimePanel_Unit

        public static string YB_TimePanel_Unit_unit = "unit";
        public static string YB_TimePanel_Unit_x = "x";
        public static string YB_TimePanel_Unit_y = "y";
        public static string YB_TimePanel_Unit_w = "w";
        public static string YB_TimePanel_Unit_h = "h";
        public static string YB_TimePanel_Unit_align_h = "align_h";
        public static string YB_TimePanel_Unit_align_v = "align_v";
        public static string YB_TimePanel_Unit_type = "type";
        public static string YB_TimePanel_Unit_color = "color";
        public static string YB_TimePanel_Unit_mode = "mode";
        public static string YB_TimePanel_Unit_table = "table";


        #endregion

        #region CountDownPanel

        public static string YB_CountDownPanel_countdownpanel = "countdownpanel";
        public static string YB_CountDownPanel_z_order = "z_order";
        public static string YB_CountDownPanel_name = "name";
        public static string YB_CountDownPanel_x = "x";
        public static string YB_CountDownPanel_y = "y";
        public static string YB_CountDownPanel_w = "w";
        public static string YB_CountDownPanel_h = "h";
        public static string YB_CountDownPanel_bg_color = "bg_color";
        public static string YB_CountDownPanel_transparency = "transparency";
        public static string YB_CountDownPanel_font_name = "font_name";
        public static string YB_CountDownPanel_font_name_index = "font_name_index";
        /// <summary>
        /// This is the only key in the class whose text is "font_color". The other panels give
        /// colours per part, as date_color, time_color and so on.
        /// </summary>
        public static string YB_CountDownPanel_font_color = "font_color";
        public static string YB_CountDownPanel_font_size = "font_size";
        public static string YB_CountDownPanel_font_bold = "font_bold";
        public static string YB_CountDownPanel_font_italic = "font_italic";
        public static string YB_CountDownPanel_font_underline = "font_underline";
        public static string YB_CountDownPanel_font_align = "font_align";
        public static string YB_CountDownPanel_text_multiline = "text_multiline";
        public static string YB_CountDownPanel_count_x = "count_x";
        public static string YB_CountDownPanel_count_y = "count_y";
        public static string YB_CountDownPanel_add_enable = "add_enable";
        public static string YB_CountDownPanel_unit_enable = "unit_enable";
        public static string YB_CountDownPanel_time_flag = "time_flag";
        /// <summary>
        /// Each of the four time parts has a width key, an enable key and a unit-text key. For
        /// hour, minute and second, the field is named ..unit_enable but the text leaves out
        /// "unit". For example, YB_CountDownPanel_hourunit_enable holds "hour_enable". For day,
        /// both field and text are day_enable.
        /// </summary>
        public static string YB_CountDownPanel_day_width = "day_width";
        public static string YB_CountDownPanel_day_enable = "day_enable";
        public static string YB_CountDownPanel_dayunit_text = "dayunit_text";
        public static string YB_CountDownPanel_hour_width = "hour_width";
        public static string YB_CountDownPanel_hourunit_enable = "hour_enable";
        public static string YB_CountDownPanel_hourunit_text = "hourunit_text";
        public static string YB_CountDownPanel_min_width = "min_width";
        public static string YB_CountDownPanel_minunit_enable = "min_enable";
        public static string YB_CountDownPanel_minunit_text = "minunit_text";
        public static string YB_CountDownPanel_sec_width = "sec_width";
        public static string YB_CountDownPanel_secunit_enable = "sec_enable";
        public static string YB_CountDownPanel_secunit_text = "secunit_text";
        /// <summary>
        /// The target is split into two keys, "target_date" and "target_time", rather than a single
        /// date-time key.
        /// </summary>
        public static string YB_CountDownPanel_target_date = "target_date";
        public static string YB_CountDownPanel_target_time = "target_time";
        public static string YB_CountDownPanel_custext_enable = "custext_enable";
        public static string YB_CountDownPanel_custext_x = "custext_x";
        public static string YB_CountDownPanel_custext_y = "custext_y";
        public static string YB_CountDownPanel_custext_color = "custext_color";
        public static string YB_CountDownPanel_custext_context = "custext_content";
        public static string YB_CountDownPanel_bg_pic = "bg_pic";

        public static string YB_CountDownPanel_matrix_path = "matrix_path";

        #endregion

        #region LuarPanel


        /// <summary>
        /// Apart from its own name key and the six heavenly_, luar_ and solar_ keys, every key in
        /// this region holds the same text as its TimePanel counterpart. LuarPanel has no
        /// "font_name_index" difference either.
        /// </summary>
        public static string YB_LuarPanel_luarpanel = "luarpanel";
        public static string YB_LuarPanel_z_index = "z_order";
        public static string YB_LuarPanel_name = "name";
        public static string YB_LuarPanel_x = "x";
        public static string YB_LuarPanel_y = "y";
        public static string YB_LuarPanel_w = "w";
        public static string YB_LuarPanel_h = "h";
        public static string YB_LuarPanel_font_name = "font_name";
        public static string YB_LuarPanel_font_name_index = "font_name_index";
        public static string YB_LuarPanel_font_size = "font_size";
        public static string YB_LuarPanel_font_bold = "font_bold";
        public static string YB_LuarPanel_font_italic = "font_italic";
        public static string YB_LuarPanel_font_underline = "font_underline";
        public static string YB_LuarPanel_date_enable = "date_enable";
        public static string YB_LuarPanel_date_x = "date_x";
        public static string YB_LuarPanel_date_y = "date_y";
        public static string YB_LuarPanel_date_color = "date_color";
        public static string YB_LuarPanel_date_format = "date_format";
        public static string YB_LuarPanel_month_table = "month_table";
        public static string YB_LuarPanel_time_enable = "time_enable";
        public static string YB_LuarPanel_time_x = "time_x";
        public static string YB_LuarPanel_time_y = "time_y";
        public static string YB_LuarPanel_time_color = "time_color";
        public static string YB_LuarPanel_time_format = "time_format";
        public static string YB_LuarPanel_halfday_table = "halfday_table";
        public static string YB_LuarPanel_week_enable = "week_enable";
        public static string YB_LuarPanel_week_x = "week_x";
        public static string YB_LuarPanel_week_y = "week_y";
        public static string YB_LuarPanel_week_color = "week_color";
        public static string YB_LuarPanel_week_format = "week_format";
        public static string YB_LuarPanel_week_table = "week_table";
        public static string YB_LuarPanel_custext_enable = "custext_enable";
        public static string YB_LuarPanel_custext_x = "custext_x";
        public static string YB_LuarPanel_custext_y = "custext_y";
        public static string YB_LuarPanel_custext_color = "custext_color";
        public static string YB_LuarPanel_custext_context = "custext_content";
        public static string YB_LuarPanel_timediff_flag = "timediff_flag";
        public static string YB_LuarPanel_timediff_hour = "timediff_hour";
        public static string YB_LuarPanel_timediff_min = "timediff_min";
        public static string YB_LuarPanel_bg_color = "bg_color";
        public static string YB_LuarPanel_transparency = "transparency";
        public static string YB_LuarPanel_font_align = "font_align";
        public static string YB_LuarPanel_text_multiline = "text_multiline";
        /// <summary>
        /// The three extra parts each come as an _enable and _color pair: heavenly, luar and solar.
        /// </summary>
        public static string YB_LuarPanel_heavenly_enable = "heavenly_enable";
        public static string YB_LuarPanel_heavenly_color = "heavenly_color";
        public static string YB_LuarPanel_luar_enable = "luar_enable";
        public static string YB_LuarPanel_luar_color = "luar_color";
        public static string YB_LuarPanel_solar_enable = "solar_enable";
        public static string YB_LuarPanel_solar_color = "solar_color";
        public static string YB_LuarPanel_bg_pic = "bg_pic";

        public static string YB_LuarPanel_matrix_path = "matrix_path";

        #endregion

        #region SensorPanel

        //2019.2.14 sensorpanel改成sensorPanel
        public static string YB_SensorPanel_sensorpanel = "sensorPanel";
        /// <summary>
        /// The region name key just above holds "sensorPanel" with a capital P. A case-sensitive
        /// comparison will not accept "sensorpanel" for it.
        /// </summary>
        public static string YB_SensorPanel_name = "name";
        /// <summary>
        /// Among the panel regions, only SensorPanel carries a "csguid" key inside the region. The
        /// other panels' csguid keys are in the program-list region below.
        /// </summary>
        public static string YB_SensorPanel_csguid = "csguid";
        public static string YB_SensorPanel_x = "x";
        public static string YB_SensorPanel_y = "y";
        public static string YB_SensorPanel_w = "w"; 
        public static string YB_SensorPanel_h = "h";
        public static string YB_SensorPanel_z_order = "z_order";
        public static string YB_SensorPanel_font_name = "font_name";
        public static string YB_SensorPanel_font_name_index = "font_name_index";
        public static string YB_SensorPanel_font_size = "font_size";
        public static string YB_SensorPanel_font_bold = "font_bold";
        public static string YB_SensorPanel_font_italic = "font_italic";
        public static string YB_SensorPanel_font_underline = "font_underline";
        public static string YB_SensorPanel_normal_color = "normal_color";
        public static string YB_SensorPanel_alarm_color = "alarm_color";
        /// <summary>
        /// These addressing and protocol keys are camelCase, such as "boardAddr", "updateFrequency"
        /// and "significantDigits". The display keys around them are lower case with underscores,
        /// so each must be matched in its own style.
        /// </summary>
        public static string YB_SensorPanel_boardAddr = "boardAddr";
        public static string YB_SensorPanel_boardAddrIndex = "boardAddrIndex";
        public static string YB_SensorPanel_sensorAddrType = "sensorAddrType";
        public static string YB_SensorPanel_sensorAddrIndex = "sensorAddrIndex";
        public static string YB_SensorPanel_sensorTypeIndex = "sensorTypeIndex";
        public static string YB_SensorPanel_updateFrequency = "updateFrequency";
        public static string YB_SensorPanel_deviceType = "deviceType";
        public static string YB_SensorPanel_protocolVer = "protocolVer";
        public static string YB_SensorPanel_unitType = "unitType";
        public static string YB_SensorPanel_significantDigits = "significantDigits";
        public static string YB_SensorPanel_unitCoefficient = "unitCoefficient";
        public static string YB_SensorPanel_display_mode = "display_mode";
        public static string YB_SensorPanel_correction = "correction";
        public static string YB_SensorPanel_thresh_mode = "thresh_mode";
        public static string YB_SensorPanel_thresh = "thresh";
        public static string YB_SensorPanel_physicalType = "physicalType";
        public static string YB_SensorPanel_bg_pic = "bg_pic";

        public static string YB_SensorPanel_matrix_path = "matrix_path";
        public static string YB_SensorPanel_transparency = "transparency";
        /// <summary>
        /// "sensorpanel_type" is all lower case, unlike the region's "sensorPanel" name key. The
        /// two differ in more than case.
        /// </summary>
        public static string YB_SensorPanel_sensorPanelType = "sensorpanel_type";
        // 传感器字幕面板自定义文本控件和单位控件
        public static string YB_SensorPanel_custext_enable = "custext_enable";

        public static string YB_SensorPanel_custext_x = "custext_x";

        public static string YB_SensorPanel_custext_y = "custext_y";

        public static string YB_SensorPanel_custext_context = "custext_content";

        /// <summary>
        /// The unit settings are split across "unit_index", "unit_scale" and the camelCase
        /// "showUnit".
        /// </summary>
        public static string YB_SensorPanel_unit_index = "unit_index";

        public static string YB_SensorPanel_unit_scale = "unit_scale";

        public static string YB_SensorPanel_showUnit = "showUnit";

        #endregion

        #region Temperatepanel

        /// <summary>
        /// The field is spelled "Temperatepanel", but the text is "temperaturepanel". Code
        /// comparing values needs the text as written here.
        /// </summary>
        public static string YB_Temperatepanel_temperateure = "temperaturepanel";
        public static string YB_Temperatepanel_name = "name";
        public static string YB_Temperatepanel_x = "x";
        public static string YB_Temperatepanel_y = "y";
        public static string YB_Temperatepanel_w = "w";
        public static string YB_Temperatepanel_h = "h";
        public static string YB_Temperatepanel_z_order = "z_order";
        /// <summary>
        /// Of the temperature and humidity regions, only temperature has a "unit" key. It is the
        /// same text as the ClockPanel_Unit and TimePanel_Unit element keys.
        /// </summary>
        public static string YB_Temperatepanel_unit = "unit";
        public static string YB_Temperatepanel_display = "display_mode";
        public static string YB_Temperatepanel_correction = "correction";
        public static string YB_Temperatepanel_thresh_mode = "thresh_mode";
        public static string YB_Temperatepanel_thresh = "thresh";
        public static string YB_Temperatepanel_bg_pic = "bg_pic";
       
        public static string YB_Temperatepanel_matrix_path = "matrix_path";
        public static string YB_Temperatepanel_transparency = "transparency";
        #endregion

        #region Humiditypanel

        /// <summary>
        /// The humidity region holds the same texts as the temperature region, in the same order,
        /// except that it has no "unit" key.
        /// </summary>
        public static string YB_Humiditypanel_humidity = "humiditypanel";
        public static string YB_Humiditypanel_name = "name";
        public static string YB_Humiditypanel_x = "x";
        public static string YB_Humiditypanel_y = "y";
        public static string YB_Humiditypanel_w = "w";
        public static string YB_Humiditypanel_h = "h";
        public static string YB_Humiditypanel_z_order = "z_order";
        public static string YB_Humiditypanel_display = "display_mode";
        public static string YB_Humiditypanel_correction = "correction";
        public static string YB_Humiditypanel_thresh_mode = "thresh_mode";
        public static string YB_Humiditypanel_thresh = "thresh";
        public static string YB_Humiditypanel_bg_pic = "bg_pic";
        
        public static string YB_Humiditypanel_matrix_path = "matrix_path";
        public static string YB_Humiditypanel_transparency = "transparency";
        #endregion

        #region FontPanel

        public static string YB_FontPanel_fontpanel = "fontpanel";
        /// <summary>
        /// FontPanel is the only region whose layer key holds "z_index". Every other panel and
        /// media region uses "z_order".
        /// </summary>
        public static string YB_FontPanel_z_index = "z_index";
        public static string YB_FontPanel_name = "name";
        public static string YB_FontPanel_x = "x";
        public static string YB_FontPanel_y = "y";
        public static string YB_FontPanel_w = "w";
        public static string YB_FontPanel_h = "h";
        /// <summary>
        /// The font name key is "fontname" with no underscore, unlike the "font_name" used by every
        /// other panel.
        /// </summary>
        public static string YB_FontPanel_fontname = "fontname";
        public static string YB_FontPanel_font_size = "font_size";
        public static string YB_FontPanel_font_bold = "font_bold";
        public static string YB_FontPanel_font_italic = "font_italic";
        public static string YB_FontPanel_font_underline = "font_underline";

        #endregion

        #region 节目单
        /// <summary>
        /// "root_group" is also the text of YB_Config_Root_group. The four group keys that follow
        /// ("name", "csguid", "locked", "checked") are repeated with the same texts in the screen
        /// keys and the Config group keys.
        /// </summary>
        public static string YB_Soft_Group_Root = "root_group";

        public static string YB_Soft_Group_Group = "group";

        public static string YB_Soft_Group_Name = "name";

        public static string YB_Soft_Group_CsGuid = "csguid";

        public static string YB_Soft_Group_LockState = "locked";

        public static string YB_Soft_Group_CheckState = "checked";

        public static string YB_Soft_Screen_Screen = "screen";

        /// <summary>
        /// A screen records its group under "group_csguid" and "group_name". These are distinct
        /// from the screen's own "csguid" and "name", so both pairs can sit side by side.
        /// </summary>
        public static string YB_Soft_Screen_group_csGuid = "group_csguid";

        public static string YB_Soft_Screen_group_name = "group_name";

        public static string YB_Soft_Screen_Name = "name";

        public static string YB_Soft_Screen_Place = "place";

        public static string YB_Soft_Screen_CsGuid = "csguid";

        public static string YB_Soft_Screen_bgImage = "bg_image";

        public static string YB_Soft_Screen_bgImage_Visible = "bg_image_visible";

        /// <summary>
        /// A screen's background colour key is "bgcolor" with no underscore. Program, Scene and the
        /// panels use "bg_color".
        /// </summary>
        public static string YB_Soft_Screen_bgColor = "bgcolor";

        public static string YB_Soft_Screen_LockState = "locked";

        public static string YB_Soft_Screen_CheckState = "checked";

        /// <summary>
        /// The device type appears under four different texts: "devicetype" here, "DeviceType" in
        /// Program and Config, "deviceType" in SensorPanel and "device_type" in the device list. A
        /// case-sensitive match keeps all four apart.
        /// </summary>
        public static string YB_Soft_Screen_DeviceType = "devicetype";

        public static string YB_Soft_Screen_Storage = "storage";

        public static string YB_Soft_Screen_X = "x";

        public static string YB_Soft_Screen_Y = "y";

        public static string YB_Soft_Screen_W = "w";

        public static string YB_Soft_Screen_H = "h";
        //门数

        public static string SO_M_Width = "M_Width";

        public static string SO_M_Height = "M_Height";
        public static string YB_Soft_Screen_FixToWindow = "fix_to_window";

        public static string YB_Soft_Screen_ZoomTimes = "zoom_times";

        public static string YB_Soft_Network_Mode = "network_mode";

        public static string YB_Soft_Screen_MAC = "mac";

        public static string YB_Soft_Screen_IP = "ip";

        public static string YB_Soft_Screen_SubNetMask = "subnetmask";

        public static string YB_Soft_Screen_GateWay = "gateway";

        public static string YB_Soft_Screen_TcpPort = "tcp_port";

        public static string YB_Soft_Screen_Network_ID = "network_id";

        public static string YB_Soft_Screen_Server_IP = "server_ip";

        public static string YB_Soft_Screen_Server_Port = "server_port";

        public static string YB_Soft_Screen_Heartbeat_Interval = "heartbeat_interval";

        public static string YB_Soft_Screen_UdpPort = "udp_port";

        public static string YB_Soft_Screen_FtpIP = "ftp_ip";

        public static string YB_Soft_Screen_FtpPort = "ftp_port";

        public static string YB_Soft_Screen_RemoteFtpDir = "remote_ftp_dir";


        public static string YB_Soft_Screen_DDNS = "ddns";

        /// <summary>
        /// These "user" and "pwd" keys are separate from the VAN keys "van_user" and "van_pwd"
        /// below, so both sets can coexist.
        /// </summary>
        public static string YB_Soft_Screen_User = "user";

        public static string YB_Soft_Screen_Pwd = "pwd";

        // VAN
        public static string YB_Soft_Screen_VAN_SvrIp = "van_svrip";

        public static string YB_Soft_Screen_VAN_SvrPort = "van_svrport";

        public static string YB_Soft_Screen_VAN_SeqId = "seq_id";

        public static string YB_Soft_Screen_VAN_BarCode = "barcode";

        /// <summary>
        /// "alias" is also the text of YB_Soft_Program_Alias.
        /// </summary>
        public static string YB_Soft_Screen_VAN_Alias = "alias";

        public static string YB_Soft_Screen_VAN_User = "van_user";

        public static string YB_Soft_Screen_VAN_Pwd = "van_pwd";

        public static string YB_Soft_Screen_Volume = "volume";

        public static string YB_Soft_Screen_Light_Mode = "light_mode";

        /// <summary>
        /// There are four numbered light slots, each spread over four keys: light_n,
        /// light_time_hour_n, light_time_minute_n and light_enable_time_n, with n from 1 to 4. Slot
        /// 2, for example, uses light_2, light_time_hour_2, light_time_minute_2 and
        /// light_enable_time_2. Nothing here builds these names from n, so a fifth slot would need
        /// four new fields.
        /// </summary>
        public static string YB_Soft_Screen_Light_1 = "light_1";

        public static string YB_Soft_Screen_Light_2 = "light_2";

        public static string YB_Soft_Screen_Light_3 = "light_3";

        public static string YB_Soft_Screen_Light_4 = "light_4";

        public static string YB_Soft_Screen_Light_Time_Hour_1 = "light_time_hour_1";

        public static string YB_Soft_Screen_Light_Time_Hour_2 = "light_time_hour_2";

        public static string YB_Soft_Screen_Light_Time_Hour_3 = "light_time_hour_3";

        public static string YB_Soft_Screen_Light_Time_Hour_4 = "light_time_hour_4";

        public static string YB_Soft_Screen_Light_Time_Minute_1 = "light_time_minute_1";

        public static string YB_Soft_Screen_Light_Time_Minute_2 = "light_time_minute_2";

        public static string YB_Soft_Screen_Light_Time_Minute_3 = "light_time_minute_3";

        public static string YB_Soft_Screen_Light_Time_Minute_4 = "light_time_minute_4";

        public static string YB_Soft_Screen_Light_Enable_Time_1 = "light_enable_time_1";

        public static string YB_Soft_Screen_Light_Enable_Time_2 = "light_enable_time_2";

        public static string YB_Soft_Screen_Light_Enable_Time_3 = "light_enable_time_3";

        public static string YB_Soft_Screen_Light_Enable_Time_4 = "light_enable_time_4";

        public static string YB_Soft_Screen_Light_Manual = "light_manual";

        public static string YB_Soft_Screen_FontLib = "fontlib";

     
        /// <summary>
        /// The field prefix here is lower-case "YB_soft", unlike its neighbours. Code must name the
        /// field with that exact case.
        /// </summary>
        public static string YB_soft_Screen_Display_Enable = "display_enable";


        /// <summary>
        /// There are four display slots, with three keys each: display_starttime_n,
        /// display_endtime_n and display_enable_time_n. Slot 3, for example, uses
        /// display_starttime_3, display_endtime_3 and display_enable_time_3. A new slot would need
        /// three new fields.
        /// </summary>
        public static string YB_Soft_Screen_Display_StartTime_1 = "display_starttime_1";

        public static string YB_Soft_Screen_Display_EndTime_1 = "display_endtime_1";

        public static string YB_Soft_Screen_Display_StartTime_2 = "display_starttime_2";

        public static string YB_Soft_Screen_Display_EndTime_2 = "display_endtime_2";

        public static string YB_Soft_Screen_Display_StartTime_3 = "display_starttime_3";

        public static string YB_Soft_Screen_Display_EndTime_3 = "display_endtime_3";

        public static string YB_Soft_Screen_Display_StartTime_4 = "display_starttime_4";

        public static string YB_Soft_Screen_Display_EndTime_4 = "display_endtime_4";

        public static string YB_Soft_Screen_Display_Enable_Time_1 = "display_enable_time_1";

        public static string YB_Soft_Screen_Display_Enable_Time_2 = "display_enable_time_2";


        public static string YB_Soft_Screen_Display_Enable_Time_3 = "display_enable_time_3";

        public static string YB_Soft_Screen_Display_Enable_Time_4 = "display_enable_time_4";

        public static string YB_Soft_Screen_ScanPath = "scan_path";

        public static string YB_Soft_Screen_ReceiveCardPath = "receivecard_path";



        /// <summary>
        /// The play-list keys include "type", which is also the text of YB_Picture_type and the
        /// unit type keys. "version" and "sound_mode" appear only here.
        /// </summary>
        public static string YB_Soft_Program_PlayList = "list";

        public static string YB_Soft_Program_PlayList_Mode = "sound_mode";

        public static string YB_Soft_Program_PlayList_Version = "version";

        /// <summary>
        /// These two texts are the same as YB_Program_StartTime and YB_Program_StopTime. The field
        /// here is named EndTime while the value still says "stop".
        /// </summary>
        public static string YB_Soft_Program_PlayList_StartTime = "aging_start_time";

        public static string YB_Soft_Program_PlayList_EndTime = "aging_stop_time";

        public static string YB_Soft_Program_PlayList_Type = "type";

        public static string YB_Soft_Program_SceneMode = "scene_mode";

        public static string YB_Soft_Program_Name = "name";

        public static string YB_Soft_Program_Alias = "alias";

        public static string YB_Soft_Program_CsGuid = "csguid";

        public static string YB_Soft_Program_Order = "order";

        public static string YB_Soft_Program_File = "program_file";

        public static string YB_Soft_File_Name = "file_name";

        public static string YB_Soft_Index = "index";

        public static string YB_Soft_Priority = "priority";

        /// <summary>
        /// Every _Name key in this run holds "name", and every _CsGuid key holds "csguid". They are
        /// separate fields, so reassigning one changes only that field; the others keep their text.
        /// </summary>
        public static string YB_Soft_Scene_Name = "name";

        public static string YB_Soft_Scene_CsGuid = "csguid";

        public static string YB_Soft_Picture_Name = "name";

        public static string YB_Soft_Picture_CsGuid = "csguid";

        public static string YB_Soft_Pic_Unit_CsGuid = "csguid";

        public static string YB_Soft_Video_Name = "name";

        public static string YB_Soft_Video_CsGuid = "csguid";

        public static string YB_Soft_Video_Unit_CsGuid = "csguid";

        public static string YB_Soft_Audio_Name = "name";

        public static string YB_Soft_Audio_CsGuid = "csguid";

        public static string YB_Soft_Audio_Unit_CsGuid = "csguid";

        public static string YB_Soft_ClockPanel_Name = "name";

        public static string YB_Soft_ClockPanel_CsGuid = "csguid";

        public static string YB_Soft_TimePanel_Name = "name";

        public static string YB_Soft_TimePanel_CsGuid = "csguid";

        public static string YB_Soft_LuarPanel_Name = "name";

        public static string YB_Soft_LuarPanel_CsGuid = "csguid";

        public static string YB_Soft_CountDownPanel_Name = "name";

        public static string YB_Soft_CountDownPanel_CsGuid = "csguid";

        public static string YB_Soft_FontPanel_Name = "name";

        public static string YB_Soft_FontPanel_CsGuid = "csguid";

        public static string YB_Soft_Program_LockState = "locked";

        public static string YB_Soft_Program_CheckState = "checked";

        public static string YB_Soft_Program_Path = "path";

        public static string YB_Soft_Scene_LockState = "locked";

        public static string YB_Soft_Scene_CheckState = "checked";

        public static string YB_Soft_Scene_Pic_Root = "ScenePicRoot";

        public static string YB_Soft_Scene_Pic_Program = "Program";

        /// <summary>
        /// The scene-picture keys are PascalCase. Both the program and scene csguid keys here hold
        /// "CsGuid", which a case-sensitive comparison treats as different from the "csguid" used
        /// elsewhere.
        /// </summary>
        public static string YB_Soft_Scene_Pic_Program_CsGuid = "CsGuid";

        public static string YB_Soft_Scene_Pic_ScenePic = "ScenePic";

        public static string YB_Soft_Scene_Pic_SceneIndex = "Index";

        public static string YB_Soft_Scene_Pic_SceneCsGuid = "CsGuid";

        public static string YB_Soft_Bulletins_Root = "root_bulletin";

        public static string YB_Soft_Bulletins_Bulletin = "bulletin";

        public static string YB_Soft_Bulletins_Name = "name";

        public static string YB_Soft_Bulletins_Content = "content";

        /// <summary>
        /// This holds "name", the same text as YB_Soft_Bulletins_Name. Likewise the bulletin file
        /// key holds "path", so these keys are told apart only by where they are used.
        /// </summary>
        public static string YB_Soft_Bulletins_ScreenName = "name";

        public static string YB_Soft_Bulletins_ScreenCsguid = "csguid";

        public static string YB_Soft_Bulletins_ScreenIp = "ip";

        public static string YB_Soft_Bulletins_file = "path";
        #endregion


        #region 扫描

        /// <summary>
        /// "root_screen" is also the text of YB_Soft_RecCard_Root, and "screen" is shared with the
        /// receive-card, program-list and Config screen keys.
        /// </summary>
        public static string YB_Soft_Scan_Root = "root_screen";

        public static string YB_Soft_Scan_Screen = "screen";

        public static string YB_Soft_Scan_Module_Type_Index = "module_type_index";

        public static string YB_Soft_Scan_Scan_Mode = "scan_mode";

        public static string YB_Soft_Scan_Scan = "scan";

        public static string YB_Soft_Scan_Conf_Num = "conf_num";

        public static string YB_Soft_Scan_OE = "oe";

        public static string YB_Soft_Scan_DA = "da";

        /// <summary>
        /// The frequency is held as a low/high pair of keys, "freq_l" and "freq_h".
        /// </summary>
        public static string YB_Soft_Scan_Freq_l = "freq_l";

        public static string YB_Soft_Scan_Freq_h = "freq_h";


        // 扫描配置
        public static string YB_Soft_Scan_Gray_Scale_Index = "gray_scale_index";

        public static string YB_Soft_Scan_Refresh_Mode = "refresh_mode";

        public static string YB_Soft_Scan_H_Blank = "h_blank";

        public static string YB_Soft_Scan_Oe_Min = "oe_min";

        /// <summary>
        /// The scan display mode key is "displaymode" with no underscore. SensorPanel and the
        /// temperature and humidity panels use "display_mode".
        /// </summary>
        public static string YB_Soft_Scan_Display_Mode = "displaymode";

        public static string YB_Soft_Scan_ShiftColock_Index = "shiftclock_index";

        public static string YB_Soft_Scan_ColorCorrect_R = "colorcorrect_r";

        public static string YB_Soft_Scan_ColorCorrect_G = "colorcorrect_g";

        public static string YB_Soft_Scan_ColorCorrect_B = "colorcorrect_b";

        public static string YB_Soft_Scan_Gamma = "gamma";

        public static string YB_Soft_Scan_Custom_Gamma = "custom_gamma";

        /// <summary>
        /// This is the only key in the class whose text ends with an underscore. Any comparison
        /// against it must include that trailing character.
        /// </summary>
        public static string YB_Soft_Scan_Custom_Gamma_Table = "table_";


        // 拼接
        public static string YB_Soft_Scan_Screen_Connection_Mode = "screen_connection_mode";

        public static string YB_Soft_Scan_Screen_Connection_Hori = "screen_connection_hori";

        public static string YB_Soft_Scan_Screen_Connection_Vert = "screen_connection_vert";

        /// <summary>
        /// The connection placement keys reuse the bare texts "x", "y", "w" and "h", the same as
        /// media, panel and screen placement.
        /// </summary>
        public static string YB_Soft_Scan_Screen_Connection_X = "x";

        public static string YB_Soft_Scan_Screen_Connection_Y = "y";

        public static string YB_Soft_Scan_Screen_Connection_W = "w";

        public static string YB_Soft_Scan_Screen_Connection_H = "h";

        public static string YB_Soft_QuickScan_Root = "root_quick_scan_list";

        public static string YB_Soft_QuickScan_Scan_Memo = "scan_memo";





        #endregion

        #region 接收卡任务

        public static string YB_Soft_RecCard_Root = "root_screen";

        public static string YB_Soft_RecCard_Screen = "screen";

        /// <summary>
        /// There are two ports with seven keys each. The keys differ only in the eth_port1_ or
        /// eth_port2_ prefix; for example, the port 2 row count is "eth_port2_rowcount". A third
        /// port would need seven new fields.
        /// </summary>
        public static string YB_Soft_RecCard_Eth_Port1_Enabled = "eth_port1_enabled";

        public static string YB_Soft_RecCard_Eth_Port1_ConnectMode = "eth_port1_connectmode";

        public static string YB_Soft_RecCard_Eth_Port1_StartX = "eth_port1_startx";

        public static string YB_Soft_RecCard_Eth_Port1_StartY = "eth_port1_starty";

        public static string YB_Soft_RecCard_Eth_Port1_RowCount = "eth_port1_rowcount";

        public static string YB_Soft_RecCard_Eth_Port1_ColCount = "eth_port1_colcount";

        public static string YB_Soft_RecCard_Eth_Port1_RecCardArray = "eth_port1_ybreccardarray";

        public static string YB_Soft_RecCard_Eth_Port2_Enabled = "eth_port2_enabled";

        public static string YB_Soft_RecCard_Eth_Port2_ConnectMode = "eth_port2_connectmode";

        public static string YB_Soft_RecCard_Eth_Port2_StartX = "eth_port2_startx";

        public static string YB_Soft_RecCard_Eth_Port2_StartY = "eth_port2_starty";

        public static string YB_Soft_RecCard_Eth_Port2_RowCount = "eth_port2_rowcount";

        public static string YB_Soft_RecCard_Eth_Port2_ColCount = "eth_port2_colcount";

        public static string YB_Soft_RecCard_Eth_Port2_RecCardArray = "eth_port2_ybreccardarray";

        public static string YB_Soft_RecCard_ReceiveCard = "receivecard";

        public static string YB_Soft_RecCard_ControllerType = "controllertype";

        public static string YB_Soft_RecCard_bSeted = "bseted";

        public static string YB_Soft_RecCard_bEmptyCard = "bemptycard";

        public static string YB_Soft_RecCard_Number = "number";

        /// <summary>
        /// "number" and "real_number" are two separate keys, so a card can carry both values.
        /// </summary>
        public static string YB_Soft_RecCard_Real_Number = "real_number";

        public static string YB_Soft_RecCard_X = "x";

        public static string YB_Soft_RecCard_Y = "y";

        /// <summary>
        /// Receive cards use the full words "width" and "height", as the device list does, rather
        /// than the "w" and "h" used for placement.
        /// </summary>
        public static string YB_Soft_RecCard_Width = "width";

        public static string YB_Soft_RecCard_Height = "height";

        #endregion

        #region 设备列表

        public static string YB_Soft_device_list_root = "root_device_list";

        public static string YB_Soft_device_list_def_protocol_ver_index = "def_protocol_ver_index";

        public static string YB_Soft_device_list_protocol_ver_list = "protocol_ver_list";

        public static string YB_Soft_device_list_protocol_ver = "protocol_ver";

        public static string YB_Soft_device_list_protocol_name = "protocol_name";

        public static string YB_Soft_device_list_device = "device";

        public static string YB_Soft_device_list_device_type = "device_type";

        public static string YB_Soft_device_list_controller_type = "controller_type";

        public static string YB_Soft_device_list_device_name = "device_name";

        /// <summary>
        /// This key sits in the device-list region but has no YB_Soft_device_list_ prefix. Its text
        /// is "barcode_type".
        /// </summary>
        public static string BarcodeDeviceType = "barcode_type";

        public static string YB_Soft_device_list_min_width = "min_width";

        public static string YB_Soft_device_list_min_height = "min_height";

        public static string YB_Soft_device_list_max_width = "max_width";

        public static string YB_Soft_device_list_max_height = "max_height";

        public static string YB_Soft_device_list_lcd_width = "lcd_width";

        public static string YB_Soft_device_list_lcd_height = "lcd_height";

        public static string YB_Soft_device_list_fix_lcd = "fix_lcd";

        //折叠屏扫描片数

        public static string SO_FoldCount = "fold_count";

        //折叠屏标识

        public static string SO_SuportFold = "fold";



        public static string YB_Soft_device_list_scan_yq = "scan_yq";

        public static string SO_txcfpga = "txcfpga";

        public static string SO_txcupdate = "txcupdate";




        public static string YB_Soft_device_list_support_receiver = "support_receiver";

        public static string YB_Soft_device_list_send_port_count = "send_port_count";

        public static string SO_support_mfc = "support_mfc";

        public static string SO_Support_Separate = "Support_Separate"; //分离控制器带动态区域

        public static string YB_Soft_device_list_support_videopanel = "support_videopanel";

        public static string YB_Soft_device_list_support_input_videopanel = "support_input_videopanel";

        /// <summary>
        /// The video rules name four tiers: "medium_video" and "high_video", each also with an
        /// input_ form. The texts "support_video_count_rules", "support_video" and
        /// "support_video_rules" (further down) are all distinct.
        /// </summary>
        public static string YB_Soft_Support_video_rules = "support_video_count_rules";

        public static string YB_Soft_Support_video = "support_video";

        public static string YB_Soft_Support_video_Style = "style";

        public static string YB_Soft_Support_video_Medium = "medium_video";

        public static string YB_Soft_Support_video_High = "high_video";

        public static string YB_Soft_Support_video_InputMedium = "input_medium_video";

        public static string YB_Soft_Support_video_InputHigh = "input_high_video";
        

        public static string YB_Soft_device_list_def_width = "def_width";

        public static string YB_Soft_device_list_def_height = "def_height";

        public static string YB_Soft_device_list_main_performance = "main_performance";

        public static string YB_Soft_device_list_show_info = "show_info";





        public static string SO_bUSBMode = "bUSBMode"; //USB 模式使用
        /// <summary>
        /// These three default keys mirror the scan keys "scan_mode", "scan" and "conf_num" with a
        /// Def prefix and mixed case: "DefScan_Mode", "DefScan" and "DefConf_Num".
        /// </summary>
        public static string SO_DefScan_Mode = "DefScan_Mode";
        public static string SO_DefScan = "DefScan";
        public static string SO_DefConf_Num = "DefConf_Num";
        public static string YB_Soft_device_list_info = "info";





        public static string YB_Soft_device_list_bReturn = "bReturn";

        /// <summary>
        /// Area limits come as "max_area", a "max_area_table" and current values "cur_max_area",
        /// "cur_max_width" and "cur_max_height". These are kept apart from the plain "max_width"
        /// and "max_height".
        /// </summary>
        public static string YB_Soft_device_list_max_area = "max_area";

        public static string YB_Soft_device_list_uncompatible_size = "uncompatible_size";

        public static string YB_Soft_device_list_buncompatible = "buncompatible";

        public static string YB_Soft_device_list_area_size = "area_size";

        public static string YB_Soft_device_list_width = "width";

        public static string YB_Soft_device_list_height = "height";

        public static string YB_Soft_device_list_max_width_algorithm = "max_width_algorithm";

        public static string YB_Soft_device_list_max_area_table = "max_area_table";

        public static string YB_Soft_device_list_cur_max_area = "cur_max_area";

        public static string YB_Soft_device_list_cur_max_width = "cur_max_width";

        public static string YB_Soft_device_list_cur_max_height = "cur_max_height";




        public static string YB_Soft_video_convert = "video_convert";

        /// <summary>
        /// The field name says infos, but the text is "void_info", and the not-supported keys use
        /// "vedio". Use each text exactly as written.
        /// </summary>
        public static string YB_Soft_video_infos = "void_info";

        public static string YB_Soft_video_infos_filter = "filter";

        public static string Code_infos = "code_info";

        public static string NoSupportAuidoCode = "audio_no_support";

        public static string NoSupportVedioCode = "vedio_no_support";




        /// <summary>
        /// "lcd_output_rule" and "lcd_output_rules" differ only by the final s, so a lookup must
        /// use the exact one intended.
        /// </summary>
        public static string YB_Soft_device_output_rules_lcd = "lcd_output_rule";

        public static string YB_Soft_device_list_output_rules_lcd = "lcd_output_rules";

        public static string YB_Soft_device_list_output_resolution_lcd = "output_resolution";

        public static string YB_Soft_device_list_output_name = "name";

        public static string YB_Soft_device_list_output_width = "width";

        public static string YB_Soft_device_list_output_height = "height";

        public static string YB_Soft_device_list_output_frameRate = "frameRate";

        public static string YB_Soft_Max_Video_width = "max_video_width";

        public static string YB_Soft_Max_Video_height = "max_video_height";

        public static string YB_Soft_Video_Check_Step = "video_check_step";



        /// <summary>
        /// "support_video_rules" is distinct from "support_video_count_rules" above, and
        /// "support_video_code" is distinct from "support_video".
        /// </summary>
        public static string YB_Soft_Support_video_code_rules = "support_video_rules";

        public static string YB_Soft_Support_video_code = "support_video_code";

        public static string YB_Soft_Support_video_code_name = "video_name";

        public static string YB_Soft_Support_video_encode = "video_encode";

        public static string YB_Soft_Support_max_video_rate = "max_video_rate";

        public static string YB_Soft_Support_max_audio_rate = "max_audio_rate";

        public static string YB_Soft_Support_max_font_size = "max_font_size";

        public static string YB_Soft_Support_min_font_size = "min_font_size";


        public static string VideoConvertInfo = "video_convert_info";

        public static string VideoConvertInfoW = "video_w";

        public static string VideoConvertInfoH = "video_h";

        public static string VideoConvertInfoCodec = "video_codec";

        public static string VideoConvertInfoCodecStyle = "codec_style";

        /// <summary>
        /// The bitrate is held under three keys, low, medium and high: "video_l_bitrate",
        /// "video_m_bitrate" and "video_h_bitrate".
        /// </summary>
        public static string VideoConvertInfoLBitrate = "video_l_bitrate";

        public static string VideoConvertInfoMBitrate = "video_m_bitrate";

        public static string VideoConvertInfoHBitrate = "video_h_bitrate";

        public static string VideoConvertInfoFPS = "video_fps";

        public static string VideoConvertInfoSize = "video_size";

        /// <summary>
        /// "video_aspectRatio" and "audio_sampleRate" contain an upper-case letter while the other
        /// convert-info keys are lower case. The stretch key is spelled "video_strecth".
        /// </summary>
        public static string VideoConvertInfoAspectRatio = "video_aspectRatio";

        public static string VideoConvertInfoStrecth = "video_strecth";

        public static string VideoConvertInfoContainer = "video_container";

        public static string VideoConvertInfoAudioCodec = "audio_codec";

        public static string VideoConvertInfoAudioBitrate = "audio_bitrate";

        public static string VideoConvertInfoAudioChannels = "audio_channels";

        public static string VideoConvertInfoAudioSampleRate = "audio_sampleRate";

        public static string VideoConvertInfoIsCheckViedoName = "is_check_video_name";


        public static string YB_Soft_rctype_list_root = "root_rc_list";

        public static string YB_Soft_rctype_list_def_rctype_index = "def_rc_index";

        public static string YB_Soft_rctype_list_receivecard = "receivecard";

        public static string YB_Soft_rctype_list_controller_class = "controller_class";

        public static string YB_Soft_rctype_list_rc_type = "rc_type";

        public static string YB_Soft_rctype_list_rc_name = "rc_name";

        #endregion

        #region 配置文件

        ///<summary>
        ///视频是否转码的
        /// </summary>
        public static string YB_Config_Video_root = "YBAppSoftConfigSettings";

        /// <summary>
        /// The value is the PascalCase "VideoIsCopy", so a case-sensitive match needs the capitals.
        /// </summary>
        public static string YB_Config_Video_Is_Copy = "VideoIsCopy";

        ///<summary>
        ///组
        ///</summary>
        public static string YB_Config_Root_group = "root_group";

        /// <summary>
        /// The Config group keys hold the same texts as the Soft group keys ("group", "name",
        /// "csguid", "locked", "checked").
        /// </summary>
        public static string YB_Config_group = "group";

        public static string YB_Config_group_name = "name";

        public static string YB_Config_group_csguid = "csguid";

        public static string YB_Config_group_locked = "locked";

        public static string YB_Config_group_checked = "checked";
        
        /// <summary>
        /// 屏
        /// </summary>

        public static string YB_Config_screen = "screen";

        /// <summary>
        /// Field names that differ only by an underscore hold different texts.
        /// YB_Config_screen_groupCsguid holds "group_csguid", but YB_Config_screen_group_csguid
        /// holds "csguid". Likewise groupName holds "group_name" while group_name holds "name".
        /// Pick the field by its value.
        /// </summary>
        public static string YB_Config_screen_groupCsguid = "group_csguid";

        public static string YB_Config_screen_groupName = "group_name";

        public static string YB_Config_screen_group_name = "name";

        public static string YB_Config_screen_group_place = "place";

        public static string YB_Config_screen_group_csguid = "csguid";

        /// <summary>
        /// 节目
        /// </summary>

        public static string YB_Config_program = "program";

        public static string YB_Config_program_name = "name";

        public static string YB_Config_program_csguid = "csguid";

        public static string YB_Config_program_order = "order";

        public static string YB_Config_program_DeviceType = "DeviceType";

        public static string YB_Config_program_path = "path";

        public static string YB_Config_program_bg_color = "bg_color";

        /// <summary>
        /// These texts ("program", "video", "video_unit", "csguid", "file", "play_time") match the
        /// Program, Video and Video_Unit keys above. A Config entry and a program entry therefore
        /// use identical texts for the same item.
        /// </summary>
        public static string YB_Config_Xml_program = "program";

        public static string YB_Config_Xml_program_video = "video";

        public static string YB_Config_Xml_program_video_unit = "video_unit";

        public static string YB_Config_Xml_program_video_unit_csguid = "csguid";

        public static string YB_Config_Xml_program_video_unit_file = "file";

        public static string YB_Config_Xml_program_video_unit_play_time = "play_time";
        #endregion
    }
}
