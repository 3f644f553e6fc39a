namespace LedshowYQ
{
    /// <summary>
    /// TimeType.window_type of a new time panel.
    /// </summary>
    public enum YQWindowType
    {
        XpWindow = 0
    }
}
