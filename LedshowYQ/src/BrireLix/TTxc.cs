/*
 * Holds a resolution and two port rectangles with defaults; port 2 starts at Y 64, just where port
 * 1's 64-pixel-high area ends, so the two stack vertically.
 */
using System;


namespace LedshowYQ.BrireLix
{
    [Serializable]
    public class TTxc
    {
        #region 全屏测试中的

        public ushort Resolution_W = 1024;
        public ushort Resolution_H = 768;
        public ushort Port1_X = 0;
        public ushort Port1_Y = 0;
        public ushort Port1_W = 64;
        public ushort Port1_H = 64;
        public ushort Port2_X = 0;
        public ushort Port2_Y = 64;
        public ushort Port2_W = 64;
        public ushort Port2_H = 64;
        #endregion





    }
}
