/*
 * Plain record of a PC adapter's name, state and speed as strings, its IP and DNS lists, and its
 * NetworkInterface.
 */
namespace LedshowYQ
{
    public struct PCNetworkAdapterInfo
    {
        public string Name;
        public string IsConnect;
        public string Status;
        public string Speed;
        public string[] IPs;
        public string[] DNSs;
        public System.Net.NetworkInformation.NetworkInterface NetworkInfo;
    }
}
