namespace LedshowYQ
{
    /// <summary>
    /// Result of checking one program's areas before a send.
    /// </summary>
    public enum ProgramRetVal
    {
        PROGRAM_STATUS_OK = 0,
        PROGRAM_FORCE2A = 1
    }
}
