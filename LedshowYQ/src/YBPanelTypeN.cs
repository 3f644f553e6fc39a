namespace LedshowYQ
{
    /// <summary>
    /// window_type of picture areas (1 picture, 3 text, 7 slide show) and time areas (0 time, 1 date).
    /// </summary>
    public static class YBPanelTypeN
    {
        public const int Window_Type_Time = 0;
        public const int Window_Type_DateOnly = 1;
        public const int Window_Type_Picture = 1;
        public const int Window_Type_Menu = 3;
        public const int Window_Type_3DPicture = 7;
    }
}
