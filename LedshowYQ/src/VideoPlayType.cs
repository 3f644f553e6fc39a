namespace LedshowYQ
{
    /// <summary>
    /// VideoType.video_type of a play list.
    /// </summary>
    public enum VideoPlayType
    {
        PLAY_TYPE_VIDEO = 0,
        PLAY_TYPE_MUTJ = 2
    }
}
