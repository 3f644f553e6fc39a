namespace LedshowYQ
{
    /// <summary>
    /// Protocol of the controllers a search found (OnRefreshNewCardList).
    /// </summary>
    public enum NetType
    {
        CONN_UDP = 1,
        CONN_2812 = 2
    }
}
