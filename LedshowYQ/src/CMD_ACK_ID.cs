namespace LedshowYQ
{
    /// <summary>
    /// Command of set_xser_cmd: write, then read back.
    /// </summary>
    public enum CMD_ACK_ID
    {
        CMD_ACK_ID_BURN = 0,
        CMD_ACK_ID_READ = 1
    }
}
