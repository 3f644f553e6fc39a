namespace LedshowYQ
{
    /// <summary>
    /// Picture effects of the editor that the upload sends in reverse order.
    /// </summary>
    public enum PictureBroadEffectType
    {
        BROAD_LEFT = 45,
        BROAD_DOWN = 47,
        PICTURE_BROAD_VERTICAL_TIGHT = 28,
        PICTURE_BROAD_HORIZONTAL_TIGHT = 29
    }
}
