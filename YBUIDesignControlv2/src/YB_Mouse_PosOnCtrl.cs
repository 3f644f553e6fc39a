/*
 * Names the mouse position relative to a control's edges and corners, numbered from 0 (NONE) to 9
 * (Move).
 */
namespace YBUIDesignControl_v2
{
    //鼠标在控件边缘
    public enum YB_Mouse_PosOnCtrl
    {
        NONE = 0,
        TOP,
        RIGHT,
        BOTTOM,
        LEFT,
        TOPLEFT,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMRIGHT,
        Move
    }
}
