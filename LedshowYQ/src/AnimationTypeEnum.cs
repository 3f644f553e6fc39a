namespace LedshowYQ
{
    /// <summary>
    /// Kind of an animation area.
    /// </summary>
    public enum AnimationTypeEnum
    {
        ORDINARY = 0
    }
}
