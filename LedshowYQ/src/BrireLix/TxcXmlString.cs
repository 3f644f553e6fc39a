/*
 * Holds the fixed name strings for the stored screen and chip-type settings, one public static
 * field per name. Most of the texts equal the field names of TTx and TTxc, so the screen settings
 * and their stored names line up one for one. Later groups cover receiver entries, channel muxes,
 * display timing, gamma and the chip-type list. Because the fields are static but not const, each
 * read gets the field's current value.
 */
using System;


namespace LedshowYQ.BrireLix
{
   public class TxcXmlString
    {
         /// <summary>
         /// Root name for the screen settings; Root_ChipType further down is a separate root for
         /// the chip-type list.
         /// </summary>
         public static String SO_Root_Screen = "Root_Screen";

         public static String SO_Screen = "Screen";

         public static String SO_Scan_Mode = "Scan_Mode";

         public static String SO_Scan = "Scan";

         public static String SO_Conf_Num = "Conf_Num";
 
         public static String SO_Chip_ID="Chip_ID";

         public static String SO_DA = "DA";

         public static String SO_OE = "OE";

         public static String SO_Txc = "Txc";

         public static String SO_DPARA = "DPARA";

         /// <summary>
         /// These use upper-case MUX while the TTx fields are Red_Mux, Green_Mux and Blue_Mux, and
         /// XML names are case-sensitive, so the text must stay exactly as written.
         /// </summary>
         public static String SO_Red_MUX = "Red_MUX";

         public static String SO_Green_MUX = "Green_MUX";

         public static String SO_Blue_MUX = "Blue_MUX";

         /// <summary>
         /// Resolution and port rectangle names, spelled the same as the TTxc fields.
         /// </summary>
         public static String SO_Resolution_W = "Resolution_W";

         public static String SO_Resolution_H = "Resolution_H";

         public static String SO_Port1_X = "Port1_X";

         public static String SO_Port1_Y = "Port1_Y";

         public static String SO_Port1_W = "Port1_W";

         public static String SO_Port1_H = "Port1_H";

         public static String SO_Port2_X = "Port2_X";

         public static String SO_Port2_Y = "Port2_Y";

         public static String SO_Port2_W = "Port2_W";

         public static String SO_Port2_H = "Port2_H";
 
         /// <summary>
         /// Same text as the Screen.TxcInfo_Port1 and TxcInfo_Port2 members that TTx.MaxWidth
         /// reads.
         /// </summary>
         public static String SO_TxcInfo_Port1 = "TxcInfo_Port1";

         public static String SO_TxcInfo_Port2 = "TxcInfo_Port2";
         
         public static String SO_Connect = "Connect";

         public static String SO_Enabled = "Enabled";

         public static String SO_Sort = "Sort";

         public static String SO_X = "X";

         public static String SO_Y = "Y";

         public static String SO_ColCount = "ColCount";

         public static String SO_RowCount = "RowCount";

         /// <summary>
         /// Rxcs names the collection, and Rxc names a single entry inside it.
         /// </summary>
         public static String SO_Rxcs = "Rxcs";

         public static String SO_Rxc = "Rxc";

         /// <summary>
         /// Empty matches the per-entry flag that MaxWidth uses to skip unused receivers, and Width
         /// matches the value it compares.
         /// </summary>
         public static String SO_Empty = "Empty";

         public static String SO_Seted = "Seted";

         public static String SO_Width = "Width";

         public static String SO_Height = "Height";

         public static String SO_SetOrd = "SetOrd";

         public static String SO_RealOrd = "RealOrd";

         public static String SO_Rxc_ChMux = "Rxc_ChMux";

         public static String SO_Rxc_ChExpand = "Rxc_ChExpand";

         public static String SO_Normal = "Normal";

         /// <summary>
         /// Twenty-four per-channel names, Ch0_Mux through Ch23_Mux, with no gaps in the numbering.
         /// </summary>
         public static String SO_Ch0_Mux = "Ch0_Mux";

         public static String SO_Ch1_Mux = "Ch1_Mux";

         public static String SO_Ch2_Mux = "Ch2_Mux";

         public static String SO_Ch3_Mux = "Ch3_Mux";

         public static String SO_Ch4_Mux = "Ch4_Mux";

         public static String SO_Ch5_Mux = "Ch5_Mux";

         public static String SO_Ch6_Mux = "Ch6_Mux";

         public static String SO_Ch7_Mux = "Ch7_Mux";

         public static String SO_Ch8_Mux = "Ch8_Mux";

         public static String SO_Ch9_Mux = "Ch9_Mux";

         public static String SO_Ch10_Mux = "Ch10_Mux";

         public static String SO_Ch11_Mux = "Ch11_Mux";

         public static String SO_Ch12_Mux = "Ch12_Mux";

         public static String SO_Ch13_Mux = "Ch13_Mux";

         public static String SO_Ch14_Mux = "Ch14_Mux";

         public static String SO_Ch15_Mux = "Ch15_Mux";

         public static String SO_Ch16_Mux = "Ch16_Mux";

         public static String SO_Ch17_Mux = "Ch17_Mux";

         public static String SO_Ch18_Mux = "Ch18_Mux";

         public static String SO_Ch19_Mux = "Ch19_Mux";

         public static String SO_Ch20_Mux = "Ch20_Mux";

         public static String SO_Ch21_Mux = "Ch21_Mux";

         public static String SO_Ch22_Mux = "Ch22_Mux";

         public static String SO_Ch23_Mux = "Ch23_Mux";

         /// <summary>
         /// Display and timing names; Freq_L and Freq_H are separate names beside Freq, and OE_Min
         /// is separate from OEMin_Auto and OEMin_Mode.
         /// </summary>
         public static String SO_Display_Mode = "Display_Mode";

         public static String SO_Gray_Scale = "Gray_Scale";

         public static String SO_H_Forward = "H_Forward";

         public static String SO_H_En = "H_En";

         public static String SO_H_Back = "H_Back";

         public static String SO_Freq = "Freq";

         public static String SO_Freq_L = "Freq_L";

         public static String SO_Freq_H = "Freq_H";

         public static String SO_OE_Forward = "OE_Forward";

         public static String SO_OE_Min = "OE_Min";

         public static String SO_OE_Back = "OE_Back";

         /// <summary>
         /// A gamma mode name plus one name for each colour channel: R, G and B.
         /// </summary>
         public static String SO_GAMMA_Mode = "GAMMA_Mode";

         public static String SO_GAMMA_R = "GAMMA_R";

         public static String SO_GAMMA_G= "GAMMA_G";

         public static String SO_GAMMA_B = "GAMMA_B";

         public static String SO_OEMin_Auto = "OEMin_Auto";

         public static String SO_OEMin_Mode = "OEMin_Mode";

         /// <summary>
         /// Chip-type list names: the series list and its default indexes, and per-chip fields such
         /// as Chip_ID_Sub and Chip_ID_Ord, which match the TTx fields of the same name.
         /// </summary>
         public static String SO_Root_ChipType = "Root_ChipType";

         public static String SO_Series_List = "Series_List";

         public static String SO_Default_Series_Index = "Default_Series_Index";

         public static String SO_Series = "Series";

         public static String SO_Default_ChipType_Index = "Default_ChipType_Index";

         public static String SO_Series_Name = "Series_Name";

         public static String SO_Chip_ID_Sub = "Chip_ID_Sub";

         public static String SO_Chip_ID_Ord = "Chip_ID_Ord";

         public static String SO_Chip_Name = "Chip_Name";

         public static String SO_Firmware_Location = "Firmware_Location";

         public static String SO_Max_Scan = "Max_Scan";

         public static String SO_PWM = "PWM";

         /// <summary>
         /// Three on/off names for RSTable, gray and OE, followed by the PWM register, mode and
         /// form names.
         /// </summary>
         public static String SO_RSTable_Enabled = "RSTable_Enabled";

         public static String SO_Gray_Enabled = "Gray_Enabled";

         public static String SO_OE_Enabled = "OE_Enabled";

         public static String SO_Pwm_Register = "Pwm_Register";

         public static String SO_Pwm_Mode = "Pwm_Mode";

         public static String SO_Pwm_Form = "Pwm_Form";
    }
}
