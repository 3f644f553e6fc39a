namespace LedshowYQ
{
    /// <summary>
    /// Vertical picture effects (GobalData.DisplayEffects: continuously move up, push up).
    /// </summary>
    public enum DisplayEffects
    {
        Vertical_Effect = 44,
        Vertical_Effect_Rotary = 3
    }
}
