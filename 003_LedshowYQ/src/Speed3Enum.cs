namespace LedshowYQ
{
    /// <summary>
    /// Speed grades.
    /// </summary>
    public enum Speed3Enum
    {
        SPEED_3_1 = 3
    }
}
