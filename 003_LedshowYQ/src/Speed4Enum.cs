namespace LedshowYQ
{
    /// <summary>
    /// Speed grades.
    /// </summary>
    public enum Speed4Enum
    {
        SPEED_4_1 = 4,
        SPEED_4_4 = 4
    }
}
