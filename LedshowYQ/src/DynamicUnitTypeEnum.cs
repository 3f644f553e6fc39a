/*
 * Gives names to the four values, 0 to 3, of file_type.
 */
namespace LedshowYQ
{
    /// <summary>
    /// DynamicUnitType.file_type.
    /// </summary>
    public enum DynamicUnitTypeEnum
    {
        REST = 0,
        TEXT = 1,
        URL = 2,
        REST_MODE2 = 3
    }
}
