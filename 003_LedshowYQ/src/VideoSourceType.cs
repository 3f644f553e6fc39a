namespace LedshowYQ
{
    /// <summary>
    /// VideoUnitType.source.
    /// </summary>
    public enum VideoSourceType
    {
        MEDIA_FILE = 0,
        MEDIA_TV = 2
    }
}
