namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Order of the receiving cards on a port, as TTxcPortInfo.Get_Rxc_Sort reads it.
    /// </summary>
    public enum TRxc_Sort
    {
        Custom = 0,
        R_B_Z = 1,
        L_B_Z = 2,
        R_T_Z = 3,
        L_T_Z = 4,
        R_B_N = 5,
        R_T_N = 6,
        L_B_N = 7,
        L_T_N = 8
    }
}
