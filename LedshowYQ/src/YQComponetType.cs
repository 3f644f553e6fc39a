namespace LedshowYQ
{
    /// <summary>
    /// VideoType.video_type of the video panels: 0 and 2 are file videos (the video panel; uploads
    /// send 2 as 0), 1 the input video with its source unit (the input-video panel).
    /// </summary>
    public enum YQComponetType
    {
        Flvie = 0,
        HighVideo = 2,
        Cvbs = 1
    }
}
