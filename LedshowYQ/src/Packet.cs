namespace LedshowYQ
{
    public class Packet
    {
        /// <summary>
        /// Why the XSer pass-through logs in: in front of the user, in the background, or only to
        /// update firmware over the communication port.
        /// </summary>
        public enum LoginPurpose
        {
            FOREGROUND = 0,
            BACKGROUND = 1,
            UPDATEONLY = 2
        }
    }
}
