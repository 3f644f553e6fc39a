namespace LedshowYQ
{
    /// <summary>
    /// Return values of the XSer pass-through callbacks.
    /// </summary>
    public static class ERRORS
    {
        public const int SUCCESS = 0;
        public const int FAILED = -1;
    }
}
