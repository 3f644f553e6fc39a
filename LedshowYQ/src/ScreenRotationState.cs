/*
 * Rotation codes run clockwise from 0 to 3, one step per 90 degrees.
 */
namespace LedshowYQ
{
    /// <summary>
    /// ScreenType.screen_rotation.
    /// </summary>
    public static class ScreenRotationState
    {
        public const int CLOCKWISE_CIRCUMFERENTIAL_ANGLE0 = 0;
        public const int CLOCKWISE_CIRCUMFERENTIAL_ANGLE90 = 1;
        public const int CLOCKWISE_CIRCUMFERENTIAL_ANGLE180 = 2;
        public const int CLOCKWISE_CIRCUMFERENTIAL_ANGLE270 = 3;
    }
}
