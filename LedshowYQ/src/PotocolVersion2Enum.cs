namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.potocol_version of second-generation controllers.
    /// </summary>
    public enum PotocolVersion2Enum
    {
        POTOCOL_VERSION_TWO = 2
    }
}
