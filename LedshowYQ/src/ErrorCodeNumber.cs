namespace LedshowYQ
{
    /// <summary>
    /// Return codes of the second-generation password commands.
    /// </summary>
    public enum ErrorCodeNumber
    {
        NoErrorYB = 0,
        ERR_PasswordError = 22
    }
}
