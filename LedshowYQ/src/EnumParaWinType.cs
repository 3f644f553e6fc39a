namespace LedshowYQ
{
    /// <summary>
    /// window_type of picture areas: 1 picture, 3 text, 5 weather (extension text).
    /// </summary>
    public enum EnumParaWinType
    {
        WinTypePic = 1,
        WinTypeString = 3,
        WinTypeExtensionString = 5
    }
}
