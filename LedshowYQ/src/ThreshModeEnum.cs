/*
 * Ascend is stored as 0 and Descend as 1.
 */
namespace LedshowYQ
{
    /// <summary>
    /// SensorType.thresh_mode.
    /// </summary>
    public enum ThreshModeEnum
    {
        Ascend = 0,
        Descend = 1
    }
}
