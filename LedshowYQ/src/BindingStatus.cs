/*
 * Lock values stored in a screen's binding_status.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.binding_status.
    /// </summary>
    public enum BindingStatus
    {
        UnLock = 0,
        LockAll = 1
    }
}
