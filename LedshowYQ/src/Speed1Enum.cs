namespace LedshowYQ
{
    /// <summary>
    /// Speed grades: the speeds 1 to 4 of the sliding and looping effects (3-6, 44-47) are sent as 14 to 17.
    /// </summary>
    public enum Speed1Enum
    {
        SPEED_1_1 = 14
    }
}
