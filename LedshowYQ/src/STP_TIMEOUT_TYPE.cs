namespace LedshowYQ
{
    /// <summary>
    /// Timeout kinds of LedNetServerLibAPI.SetDevParam.
    /// </summary>
    public enum STP_TIMEOUT_TYPE
    {
        STT_TYPE_QUERY = 5,
        STT_TYPE_SELFDEF_SINGLE = 2
    }
}
