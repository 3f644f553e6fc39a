/*
 * Each constant is GobalData.USER_INFO plus a fixed offset, 200 to 204 or 210 to 212, so changing
 * USER_INFO shifts them together. SERVER_SECONDCARD_CONNECT instead reuses GobalData's own
 * constant, so its value is whatever is defined there.
 */
namespace LedshowYQ
{
    /// <summary>
    /// 联网库(LedNetServerLib)回送主界面的窗口消息，主界面 DefWndProc 按这些编号处理
    /// </summary>
    public static class LedNetServerLibCallbackMessage
    {
        public const int SERVER_BEADCAST_CONNECT = GobalData.USER_INFO + 200;//收到发送联网卡广播
        public const int SERVER_BEADCASTREPLY = GobalData.USER_INFO + 201;//收到多网卡返回回复
        public const int SERVER_NETCARD_CONNECT = GobalData.USER_INFO + 202;//网络广播结果
        public const int SERVER_NETCARD_RESULT = GobalData.USER_INFO + 203;//广播状态发送失败结果
        public const int SERVER_SENDTHREADSTATE = GobalData.USER_INFO + 204;//状态发送事件
        public const int SERVER_SECONDCARD_CONNECT = GobalData.SERVER_SECONDCARD_CONNECT;//二代卡联网
        public const int NEW_CARD_CONNECT_NONE = GobalData.USER_INFO + 210;//网络无广播建立
        public const int NEW_CARD_CONNECT_RESULT = GobalData.USER_INFO + 211;//推送网卡网络搜索结果
        public const int SERVER_SECONDCARD_RESULT = GobalData.USER_INFO + 212;//推送二代卡网络搜索结果
    }
}
