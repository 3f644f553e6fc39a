/*
 * Gives names to the values 0 and 1 stored in binding_status.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.binding_status.
    /// </summary>
    public enum ControllerBindState
    {
        NoBindState = 0,
        ConnectionBindState = 1
    }
}
