/*
 * Event data that carries a single Color, which the constructor stores in a public field for
 * handlers to read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace YBUIDesignControl_v2.YBColorComBox
{
    /// <summary>
    ///颜色改变事件参数
    /// </summary>
    public class ColorChangeArgs : EventArgs
    {
        public Color color;
        public ColorChangeArgs(Color color)
        {
            this.color = color;
        }
    }//ColorChangeArgs
}
