namespace LedshowYQ
{
    /// <summary>
    /// is_checked of programs and areas.
    /// </summary>
    public static class BASE_DATA
    {
        public const int COLORLIB_NO = 0;
    }
}
