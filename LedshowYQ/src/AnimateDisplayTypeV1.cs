namespace LedshowYQ
{
    /// <summary>
    /// Animation effects of the editor (GobalData.AnimationDisplayEffects).
    /// </summary>
    public enum AnimateDisplayTypeV1
    {
        DISPLAY_SPARKLE_FALLING = 7,
        DISPLAY_FALLING_LATERAL = 9,
        DISPLAY_MAX = 14
    }
}
