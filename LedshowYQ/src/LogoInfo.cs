/*
 * Plain record of picture and logo paths, a position mode, and the logo rectangle.
 */
namespace LedshowYQ
{
    public struct LogoInfo
    {
        public string picpath;
        public string logopath;

        public int PositionMode;

        public int LogoX;
        public int LogoY;
        public int LogoW;
        public int LogoH;

    }
}
