/*
 * Plain string triple holding a card's sequence id, barcode and alias.
 */
namespace LedshowYQ
{
    public struct LedVanCardInfo
    {
        public string SeqId;
        public string BarCode;
        public string Alias;
    }
}
