/*
 * Holds one screen's transmit settings, each with a default, in a serializable class: the nested
 * TTxc and TScreen objects, scan mode and count, chip IDs, colour mux numbers and DPARA. MaxWidth
 * reads the receiver lists of both screen ports to find the widest one in use. Get_Scan_Mode turns
 * a stored integer back into a TScan_Mode.
 */
using System;


namespace LedshowYQ.BrireLix
{
   [Serializable]
    public class TTx
    {
     
        public TTxc Txc = new TTxc();
        public TScreen Screen = new TScreen();
        public TScan_Mode Scan_Mode = TScan_Mode.Scan_Normal;
        public int Scan = 16;
        public int Conf_Num = 0;
        public ushort  Chip_ID = 0;
        public ushort Chip_ID_Sub = 0;
        public ushort Chip_ID_Ord = 0;
        public byte DA = 1;
        public ushort OE = 0;
        /// <summary>
        /// Red, green and blue default to mux 0, 1 and 2, a distinct value per colour.
        /// </summary>
        public byte Red_Mux = 0;
        public byte Green_Mux = 1;
        public byte Blue_Mux = 2;
        public TRxc_DPARA DPARA = new TRxc_DPARA();
      

        public const byte Default_Freq = 4;

        public const ushort High_Freq_WMax = 256 ;

        public const byte Default_High_WMax_Freq = 6;



        public const ushort Mid_Freq_WMax =  224;

        public const byte Default_Mid_WMax_Freq = 6;

        /// <summary>
        /// Scans port 1, then port 2, and skips a null Rxcs array and any entry whose Empty flag is
        /// set. For widths 64 and 96 where the 96 entry is Empty, the result is 64.
        /// </summary>
        public ushort MaxWidth
        {
            get
            {
                ushort nMaxWidth = 0;
                TTxcPortInfo temTxcInfo = Screen.TxcInfo_Port1;
                if (temTxcInfo.Rxcs != null)
                {
                    for (uint i = 1; i <= temTxcInfo.Rxcs.Length; i++)
                    {
                        if (nMaxWidth < temTxcInfo.Rxcs[i-1].Width && !temTxcInfo.Rxcs[i-1].Empty)
                            nMaxWidth = temTxcInfo.Rxcs[i-1].Width;
                    }
                }
                temTxcInfo = Screen.TxcInfo_Port2;
                if (temTxcInfo.Rxcs != null)
                {
                    for (uint i = 1; i <= temTxcInfo.Rxcs.Length; i++)
                    {
                        if (nMaxWidth < temTxcInfo.Rxcs[i-1].Width && !temTxcInfo.Rxcs[i-1].Empty)
                            nMaxWidth = temTxcInfo.Rxcs[i-1].Width;
                    }
                }

                // A ushort can't be negative, so this branch runs only when no counted entry had a
                // width above 0, and 128 is returned instead.
                if (nMaxWidth <= 0) return 128; else return nMaxWidth;
            }
        }


        /// <summary>
        /// 0 gives Scan_Quick; 1 and every other value give Scan_Normal.
        /// </summary>
        public  static TScan_Mode Get_Scan_Mode(int value)
        {
            switch (value)
            {
                case 0:
                    return TScan_Mode.Scan_Quick;
                case 1:
                    return TScan_Mode.Scan_Normal;
            }

            return TScan_Mode.Scan_Normal;
               
        }



    }
}
