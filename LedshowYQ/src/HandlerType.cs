namespace LedshowYQ
{
    /// <summary>
    /// What a WM_INPUTDATA message carries.
    /// </summary>
    public enum HandlerType
    {
        SCREENINFO_TYPE = 1
    }
}
