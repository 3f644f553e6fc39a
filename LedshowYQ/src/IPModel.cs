namespace LedshowYQ
{
    public class IPModel
    {
        /// <summary>
        /// ScreenType.ip_mode: 0 the controller gets its address itself, 1 a static address.
        /// </summary>
        public enum IPModelType
        {
            AUTO = 0,
            STATIC = 1
        }
    }
}
