namespace LedshowYQ
{
    /// <summary>
    /// Speed grades.
    /// </summary>
    public enum Speed1Enum
    {
        SPEED_1_1 = 1
    }
}
