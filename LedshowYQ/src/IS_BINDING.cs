/*
 * Gives names to 0 and 1 in is_binding; binding writes 1 directly.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.is_binding.
    /// </summary>
    public enum IS_BINDING
    {
        IS_BINDING_FALSE = 0,
        IS_BINDING_TRUE = 1
    }
}
