namespace LedshowYQ
{
    /// <summary>
    /// Picture unit effect codes. Editor codes follow GobalData.DisplayEffects; the upload's
    /// reversed-order branches match the older ftp/ProgramUploads.cs (4/45 and 6/47); the colourful
    /// text effects have codes of their own.
    /// </summary>
    public enum PictureDisplayType
    {
        NORMAL_DISPLAY = 0,
        DISPLAY_RANDOM = 1,
        DISPLAY_COUNT = 2,
        VERTICAL_SHIFT = 6,
        HORIZONTAL_SHIFT = 4,
        DISPLAY_SUB_PAGE_LEFT = 6,
        DISPLAY_LEFT_TIGHT = 45,
        DISPLAY_LOOP_LEFT = 47,
        BROAD_DOWN = 47,
        DISPLAY_SHUTTLE_SHOW = 55,
        DISPLAY_SHUTTLE_COVERED = 57,
        DISPLAY_SYSTEM_ALIASING = 202,
        DISPLAY_COLORFUL_UP_FILL_COLOR = 11,
        DISPLAY_COLORFUL_RIGHT_FILL_COLOR = 14,
        DISPLAY_COLORFUL_SEQUENCE = 200,
        DISPLAY_COLORFUL_FOWLING = 201
    }
}
