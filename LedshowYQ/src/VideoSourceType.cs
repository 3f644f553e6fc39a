namespace LedshowYQ
{
    /// <summary>
    /// VideoUnitType.source: 0 a file, 10 a stream whose address is kept in file.
    /// </summary>
    public enum VideoSourceType
    {
        MEDIA_FILE = 0,
        MEDIA_TV = 10
    }
}
