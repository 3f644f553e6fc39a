namespace LedshowYQ
{
    /// <summary>
    /// On/off relay of a screen: address, type and switch.
    /// </summary>
    public class ScreenOnOffRelay
    {
        string relayAddr;
        /// <summary>
        /// 继电器地址
        /// </summary>
        public string RelayAddr
        {
            get { return relayAddr; }
            set { relayAddr = value; }
        }
        int relayType;
        /// <summary>
        /// 继电器类型
        /// </summary>
        public int RelayType
        {
            get { return relayType; }
            set { relayType = value; }
        }
        int relaySwitch;
        /// <summary>
        /// 继电器开关
        /// </summary>
        public int RelaySwitch
        {
            get { return relaySwitch; }
            set { relaySwitch = value; }
        }
    }
}
