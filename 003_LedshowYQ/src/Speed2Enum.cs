namespace LedshowYQ
{
    /// <summary>
    /// Speed grades.
    /// </summary>
    public enum Speed2Enum
    {
        SPEED_2_1 = 2
    }
}
