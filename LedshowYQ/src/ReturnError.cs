namespace LedshowYQ
{
    /// <summary>
    /// return_type.r_error of a command.
    /// </summary>
    public enum ReturnError
    {
        ERR_NO_ERROR = 0,
        ERR_NO_DATA,
        ERR_NULL_DATA
    }
}
