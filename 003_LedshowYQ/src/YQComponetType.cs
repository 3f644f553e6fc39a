namespace LedshowYQ
{
    /// <summary>
    /// VideoType.video_type of the video panels.
    /// </summary>
    public enum YQComponetType
    {
        Flvie = 0,
        HighVideo = 1,
        Cvbs = 2
    }
}
