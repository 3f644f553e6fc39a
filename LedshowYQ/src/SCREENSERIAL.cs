namespace LedshowYQ
{
    /// <summary>
    /// Device code range of the second-generation controllers.
    /// </summary>
    public enum SCREENSERIAL
    {
        SCREEN_8280 = 8280,
        CIP510 = 0xA710
    }
}
