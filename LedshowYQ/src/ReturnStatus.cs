namespace LedshowYQ
{
    /// <summary>
    /// return_type.r_status of a command.
    /// </summary>
    public enum ReturnStatus
    {
        RET_SUCCESS = 0
    }
}
