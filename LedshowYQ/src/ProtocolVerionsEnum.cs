/*
 * Holds the two protocol generation numbers, 1 and 2.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.potocol_version.
    /// </summary>
    public enum ProtocolVerionsEnum
    {
        VERSIONS_1 = 1,
        VERSIONS_2 = 2
    }
}
