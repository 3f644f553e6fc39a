namespace LedshowYQ
{
    /// <summary>
    /// VideoUnitType.source: 0 a file, 10 a stream whose address is kept in file.
    /// </summary>
    public enum VideoSourceTypeEnum
    {
        FILE = 0,
        DIALOG = 10
    }
}
