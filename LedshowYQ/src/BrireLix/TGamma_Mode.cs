namespace LedshowYQ.BrireLix
{
    /// <summary>
    /// Gamma mode of the display parameters.
    /// </summary>
    public enum TGamma_Mode
    {
        Gamma_Reduction = 0
    }
}
