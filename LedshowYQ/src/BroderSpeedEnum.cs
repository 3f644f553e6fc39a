namespace LedshowYQ
{
    /// <summary>
    /// Number of border speed grades.
    /// </summary>
    public enum BroderSpeedEnum
    {
        M_1024_BROADER_SPEED = 16
    }
}
