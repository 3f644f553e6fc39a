using System;

namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Display parameters of the receiving cards (the DPARA element of the tx file). The field
    /// defaults are the ones TxcXmlTools.Get_DPARA_Info uses for a missing attribute.
    /// </summary>
    [Serializable]
    public class TRxc_DPARA
    {
        public TRxc_DisplayMode Display_Mode = TRxc_DisplayMode.Normal;
        public byte Gray_Scale = 12;
        public byte H_Forward = 8;
        public byte H_En = 23;
        public byte H_Back = 9;
        public byte Freq = 2;
        public byte Freq_L = 3;
        public byte Freq_H = 3;
        public byte OE_Forward = 9;
        public byte OE_Min = 3;
        public byte OE_Back = 0;
        public TGamma_Mode Gamma_Mode = TGamma_Mode.Gamma_Reduction;
        public byte GAMMA_R = 28;
        public byte GAMMA_G = 28;
        public byte GAMMA_B = 28;
        public bool OE_Min_Auto = true;
        public TRxc_OEMin_Mode OE_Min_Mode = TRxc_OEMin_Mode.OEMin_Recommended;

        /// <summary>
        /// The modes are kept as the numbers the file holds, so a save writes back what was read.
        /// </summary>
        public static TRxc_DisplayMode Get_Rxc_DisplayMode(int value)
        {
            return (TRxc_DisplayMode)value;
        }

        public static TGamma_Mode Get_Gamma_Mode(int value)
        {
            return (TGamma_Mode)value;
        }

        public static TRxc_OEMin_Mode Get_Rxc_OEMin_Mode(int value)
        {
            return (TRxc_OEMin_Mode)value;
        }
    }
}
