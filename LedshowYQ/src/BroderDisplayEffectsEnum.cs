namespace LedshowYQ
{
    /// <summary>
    /// Border effects of the sensor views; the flicker grades follow GobalData.BorderDisplayEffects
    /// (62..67).
    /// </summary>
    public enum BroderDisplayEffectsEnum
    {
        Flicker_grade_2 = 62,
        Flicker_grade_3 = 63,
        Flicker_grade_4 = 64,
        Flicker_off_Flicker_grade_2 = 65,
        Slimness_Flicker_grade_3 = 66,
        Blink_Flicker_grade_4 = 67
    }
}
