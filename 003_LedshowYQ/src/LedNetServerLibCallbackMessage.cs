namespace LedshowYQ
{
    /// <summary>
    /// Window messages of the controller server library's callbacks (WM_USER based).
    /// </summary>
    public static class LedNetServerLibCallbackMessage
    {
        public const int SERVER_BEADCAST_CONNECT = 0x0601;
        public const int SERVER_SECONDCARD_CONNECT = 0x0602;
        public const int SERVER_BEADCASTREPLY = 0x0603;
        public const int SERVER_NETCARD_CONNECT = 0x0604;
        public const int NEW_CARD_CONNECT_NONE = 0x0605;
        public const int SERVER_SECONDCARD_RESULT = 0x0606;
        public const int NEW_CARD_CONNECT_RESULT = 0x0607;
        public const int SERVER_NETCARD_RESULT = 0x0608;
        public const int SERVER_SENDTHREADSTATE = 0x0609;
    }
}
