namespace LedshowYQ
{
    /// <summary>
    /// Result of a relay (VPN) sign-in of the controller sign-in library.
    /// </summary>
    public enum VPNError
    {
        USER_NOT_EXIST = -1,
        USER_PWD_ERROR = -2,
        USER_ALREADY_LOGIN = -3,//用户已经登录
        USER_OFFLINE = -4,//用户不在线
        TAP_IP_CONFLICT = -5,//TAP IP 冲突
        USER_PAUSED = -6,
        CARD_NOT_EXIST = -7,
        CARD_ALREADY_LOGIN = -8,
        CARD_OFFLINE = -9,
        NO_RECV = -100,
        Normal = 0,
        Unknown = 9999,
    }
}
