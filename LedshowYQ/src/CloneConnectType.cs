/*
 * Holds the clone_mode value that turns clone mode off.
 */
namespace LedshowYQ
{
    /// <summary>
    /// VideoType.clone_mode.
    /// </summary>
    public static class CloneConnectType
    {
        public const int Clone_Mode_False = 0;
    }
}
