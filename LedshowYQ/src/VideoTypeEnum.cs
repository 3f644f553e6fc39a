namespace LedshowYQ
{
    /// <summary>
    /// VideoType.video_type: 0 and 2 are file videos (2 is sent as 0), 1 the input video of one source.
    /// </summary>
    public enum VideoTypeEnum
    {
        VIDEO_SINGLE = 1,
        VIDEO_LOOP = 0,
        VIDEO_AND_IMAGE = 2,
        VIDEO_DAT = 0,
        VIDEO_MOVIE = 2
    }
}
