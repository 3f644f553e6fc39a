/*
 * Gives names to the values 0 and 1 of time_flag.
 */
namespace LedshowYQ
{
    /// <summary>
    /// CountDownType.time_flag.
    /// </summary>
    public enum CountDownTypeEnum
    {
        BEGIN_TIME = 0,
        END_TIME = 1
    }
}
