namespace LedshowYQ
{
    /// <summary>
    /// The program's own window message (WM_USER + 100).
    /// </summary>
    public enum Win32MSGOwn
    {
        WM_INPUTDATA = 0x0464
    }
}
