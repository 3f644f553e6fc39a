namespace LedshowYQ
{
    /// <summary>
    /// effect_type of UtiltsHelper.OnDisplayEffectIndexGetEffectName: 0 pictures, 1 animations, 2
    /// waves, 3 borders.
    /// </summary>
    public enum BorderOrPicture
    {
        PICTURE = 0,
        ANIMATION = 1,
        WAVE = 2,
        BORDER = 3
    }
}
