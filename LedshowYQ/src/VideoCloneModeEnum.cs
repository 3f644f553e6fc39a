namespace LedshowYQ
{
    /// <summary>
    /// VideoType.clone_mode.
    /// </summary>
    public enum VideoCloneModeEnum
    {
        DONE_CLONE = 0,
        COMBINE = 1
    }
}
