namespace LedshowYQ
{
    public class IPNetworkModel
    {
        /// <summary>
        /// ScreenType.network_mode of a controller that dials the program's server.
        /// </summary>
        public enum IPNetworkModelType
        {
            CLIENT_IP = 1
        }
    }
}
