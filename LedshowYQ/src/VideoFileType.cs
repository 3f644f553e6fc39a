namespace LedshowYQ
{
    /// <summary>
    /// link / source of video, audio and other units.
    /// </summary>
    public enum VideoFileType
    {
        VIDEO_FILE_TYPE_LOCALHOST = 0,
        VIDEO_FILE_TYPE_TIANQI = 10
    }
}
