/*
 * Gives names to the stored window style values: 0 for LED and 1 for LCD.
 */
namespace LedshowYQ
{
    /// <summary>
    /// TimeType.window_type.
    /// </summary>
    public enum PanelTimeWindowType
    {
        TIME_TYPE_LED = 0,
        TIME_TYPE_LCD = 1
    }
}
