/*
 * Declares an empty public DHCPServer type with no members or behaviour.
 */
using System.Net.Sockets;

namespace Alrerel.Utils {
    public class DHCPServer {
    }
}
