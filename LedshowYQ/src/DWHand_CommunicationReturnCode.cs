namespace LedshowYQ
{
    /// <summary>
    /// Return codes of the second-generation commands (and -40, the port OnGetMainIPPort reports
    /// for several controllers in one LAN).
    /// </summary>
    public enum DWHand_CommunicationReturnCode
    {
        SecondGeneration_success = 0,
        S_GetcmdTimePwdErr = 22,
        SecondGeneration_sn_error = 100,
        SecondGeneration_device_type_error = 101,
        SecondGeneration_mult_ctrsep_error = -40
    }
}
