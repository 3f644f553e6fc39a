/*
 * Pairs a card's IP string with its SeqId string; being a struct, assignments copy both.
 */
using System.Windows.Forms;
using System.Net.Sockets;


namespace YQLedNetServerLib
{
    public struct BoardCardInfo
    {
        public string CardIP { get; set; }
        public string SeqId { get; set; }
    }
}
