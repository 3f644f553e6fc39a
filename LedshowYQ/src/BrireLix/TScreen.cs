using System;

namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// The two output ports of the sending card and the receiving cards on each (the rxcs file).
    /// </summary>
    [Serializable]
    public class TScreen
    {
        public TTxcPortInfo TxcInfo_Port1 = new TTxcPortInfo();
        public TTxcPortInfo TxcInfo_Port2 = new TTxcPortInfo();
    }
}
