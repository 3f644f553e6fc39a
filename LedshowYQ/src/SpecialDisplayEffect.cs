namespace LedshowYQ
{
    /// <summary>
    /// The blinking border effects (GobalData.BorderDisplayEffects).
    /// </summary>
    public enum SpecialDisplayEffect
    {
        DISPLAY_EFFECTS_FLICKERQUICK = 65,
        DISPLAY_EFFECTS_FLICKERSLOW = 66,
        DISPLAY_EFFECTS_FLICKERSLEEP = 67
    }
}
