namespace LedshowYQ
{
    /// <summary>
    /// Border effects (GobalData.BorderDisplayEffects): static, clockwise, counterclockwise.
    /// </summary>
    public enum DisplayEffect
    {
        DISPLAY_EFFECTS_QUICK = 62,
        DISPLAY_EFFECTS_SLOW = 63,
        DISPLAY_EFFECTS_SLEEP = 64
    }
}
