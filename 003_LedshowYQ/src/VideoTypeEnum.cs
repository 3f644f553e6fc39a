namespace LedshowYQ
{
    /// <summary>
    /// VideoType.video_type.
    /// </summary>
    public enum VideoTypeEnum
    {
        VIDEO_SINGLE = 0,
        VIDEO_LOOP = 1,
        VIDEO_AND_IMAGE = 2,
        VIDEO_DAT = 3,
        VIDEO_MOVIE = 4
    }
}
