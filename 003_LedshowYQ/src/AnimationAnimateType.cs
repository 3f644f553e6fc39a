namespace LedshowYQ
{
    /// <summary>
    /// Animation effects sent to the controller.
    /// </summary>
    public enum AnimationAnimateType
    {
        DISPLAY_SPARKLE_FALLING,
        DISPLAY_FALLING_LATERAL,
        DISPLAY_TRAIN_ATMOSPHERE,
        DISPLAY_MAX
    }
}
