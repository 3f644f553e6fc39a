namespace LedshowYQ
{
    /// <summary>
    /// Result of a serial pass-through read (the command result 0 sent, 1 failed, 2 wait).
    /// </summary>
    public enum DALLANOResultCode
    {
        TCP_READ_SUCCESS = 0,
        TCP_READ_FAILED = 1,
        TCP_READ_WAIT = 2
    }
}
