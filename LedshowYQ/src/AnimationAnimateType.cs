namespace LedshowYQ
{
    /// <summary>
    /// Animation effects sent to the controller (13 runs at the fixed speed 1; textures from 46 on are GIFs).
    /// </summary>
    public enum AnimationAnimateType
    {
        DISPLAY_SPARKLE_FALLING,
        DISPLAY_FALLING_LATERAL,
        DISPLAY_TRAIN_ATMOSPHERE = 13,
        DISPLAY_MAX = 46
    }
}
